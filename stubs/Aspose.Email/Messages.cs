// Stand-in for Aspose.Email's message types (the real library needs a paid licence and no
// registry serves it). A message is the <message> element of a store file (see Storage.cs);
// saved on its own, it is that element alone in a file.
using System;
using System.IO;
using System.Text;
using System.Xml.Linq;
using Aspose.Email.Mime;

namespace Aspose.Email
{
    public class MailConversionOptions
    {
        public bool ConvertAsTnef { get; set; }
    }

    public class MsgLoadOptions
    {
        public Encoding PrefferedTextEncoding { get; set; }

        public bool PreserveTnefAttachments { get; set; }
    }

    public class SaveOptions
    {
        public static readonly SaveOptions DefaultMsgUnicode = new SaveOptions();
    }
}

namespace Aspose.Email.Mapi
{
    [Flags]
    public enum MapiMessageFlags
    {
        MSGFLAG_READ = 1
    }

    public class MapiMessage
    {
        internal readonly XElement Element;

        internal MapiMessage(XElement element)
        {
            Element = element;
        }

        public MapiMessageFlags Flags
        {
            get { return (bool?)Element.Attribute("read") == true ? MapiMessageFlags.MSGFLAG_READ : 0; }
        }

        public string Subject
        {
            get { return (string)Element.Attribute("subject") ?? string.Empty; }
        }

        // A message without a delivery time throws here, as a missing property does.
        public DateTime DeliveryTime
        {
            get { return (DateTime)Element.Attribute("delivery"); }
        }

        public MailMessage ToMailMessage(MailConversionOptions options)
        {
            return new MailMessage(this);
        }

        public void Save(string path, SaveOptions options)
        {
            Element.Save(path);
        }
    }
}

namespace Aspose.Email.Mime
{
    public class MailMessage
    {
        private readonly Mapi.MapiMessage message;

        internal MailMessage(Mapi.MapiMessage message)
        {
            this.message = message;
        }

        public string Subject
        {
            get { return message.Subject; }
        }

        public string From
        {
            get { return (string)message.Element.Attribute("from") ?? string.Empty; }
        }

        public DateTime Date
        {
            get { return message.DeliveryTime; }
        }

        public static MailMessage Load(string path, MsgLoadOptions options)
        {
            using (var reader = new StreamReader(path, options.PrefferedTextEncoding ?? Encoding.UTF8))
            {
                return new MailMessage(new Mapi.MapiMessage(XElement.Load(reader)));
            }
        }
    }
}
