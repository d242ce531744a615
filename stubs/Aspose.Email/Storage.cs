// Stand-in for Aspose.Email's PST storage (the real library needs a paid licence and no registry
// serves it). A store is one XML file: a <store name="..."> root, which is the root folder,
// holds nested <folder name="..." class="..."> elements, and a folder's <message subject="..."
// from="..." delivery="..." read="..."> elements are its items. Every change is written back to
// the file at once, so its size on disk is real.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml;
using System.Xml.Linq;
using Aspose.Email.Mapi;

namespace Aspose.Email.Storage.Pst
{
    public enum FileFormatVersion
    {
        Unicode
    }

    public class PersonalStorage : IDisposable
    {
        private readonly string path;
        private readonly XDocument document;
        private bool isDisposed;

        private PersonalStorage(string path, XDocument document)
        {
            this.path = path;
            this.document = document;
        }

        public FolderInfo RootFolder
        {
            get { return new FolderInfo(this, document.Root); }
        }

        // The store's display name is its root folder's.
        public FolderInfo Store
        {
            get { return RootFolder; }
        }

        public static PersonalStorage Create(string path, FileFormatVersion version)
        {
            // The version argument is ignored: the store is always the XML file, where the library
            // would write a Unicode PST.
            var storage = new PersonalStorage(path, new XDocument(new XElement("store", new XAttribute("name", Path.GetFileNameWithoutExtension(path)))));
            storage.Save();
            return storage;
        }

        public static PersonalStorage FromFile(string path)
        {
            XDocument document;
            try
            {
                document = XDocument.Load(path);
            }
            catch (XmlException)
            {
                document = null;
            }
            if (document == null || document.Root.Name != "store")
            {
                throw new InvalidDataException("Unsupported PST format");
            }
            return new PersonalStorage(path, document);
        }

        public MapiMessage ExtractMessage(MessageInfo messageInfo)
        {
            return new MapiMessage(new XElement(messageInfo.Element));
        }

        public void Dispose()
        {
            // Dispose only marks the store disposed, so that a later Save throws; the library also
            // releases the open PST file, but this stub never holds its file open between loads
            // and saves.
            isDisposed = true;
        }

        internal void Save()
        {
            if (isDisposed)
            {
                throw new ObjectDisposedException(path);
            }
            document.Save(path);
        }
    }

    public class FolderInfo
    {
        private readonly PersonalStorage storage;
        internal readonly XElement Element;

        internal FolderInfo(PersonalStorage storage, XElement element)
        {
            this.storage = storage;
            Element = element;
        }

        public string DisplayName
        {
            get { return (string)Element.Attribute("name") ?? string.Empty; }
        }

        public string ContainerClass
        {
            get { return (string)Element.Attribute("class") ?? string.Empty; }
        }

        public int ContentCount
        {
            get { return Element.Elements("message").Count(); }
        }

        public bool HasSubFolders
        {
            get { return Element.Elements("folder").Any(); }
        }

        public void ChangeDisplayName(string name)
        {
            Element.SetAttributeValue("name", name);
            storage.Save();
        }

        public FolderInfo GetSubFolder(string name)
        {
            return GetSubFolders().FirstOrDefault(folder => folder.DisplayName == name);
        }

        public List<FolderInfo> GetSubFolders()
        {
            return Element.Elements("folder").Select(folder => new FolderInfo(storage, folder)).ToList();
        }

        public FolderInfo AddSubFolder(string name)
        {
            return AddSubFolder(name, "IPF.Note");
        }

        public FolderInfo AddSubFolder(string name, string containerClass)
        {
            var folder = new XElement("folder", new XAttribute("name", name), new XAttribute("class", containerClass));
            Element.Add(folder);
            storage.Save();
            return new FolderInfo(storage, folder);
        }

        public MessageInfoCollection GetContents(int startIndex, int count)
        {
            return new MessageInfoCollection(Element.Elements("message").Skip(startIndex).Take(count));
        }

        public MessageInfoCollection GetContents(bool allEntries)
        {
            return GetContents(0, int.MaxValue);
        }

        public void AddMessage(MapiMessage message)
        {
            Element.Add(new XElement(message.Element));
            storage.Save();
        }
    }

    public class MessageInfo
    {
        internal readonly XElement Element;

        internal MessageInfo(XElement element)
        {
            Element = element;
        }
    }

    public class MessageInfoCollection : List<MessageInfo>
    {
        internal MessageInfoCollection(IEnumerable<XElement> messages)
            : base(messages.Select(message => new MessageInfo(message)))
        {
        }
    }
}
