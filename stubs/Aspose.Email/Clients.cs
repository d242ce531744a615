// Stand-in for Aspose.Email's mail clients (the real library needs a paid licence and no registry
// serves it). No Exchange server can run here: the mailbox is a store file on this machine (see
// Storage.cs), read at each request as a server answers it, and its well-known folders carry
// their EWS distinguished ids (id="inbox", ...), so a mailbox file may hold localised names.
using System.IO;
using System.Linq;
using System.Xml.Linq;
using Aspose.Email.Clients.Exchange;
using Aspose.Email.Storage.Pst;

namespace Aspose.Email.Clients
{
    internal static class MailboxServer
    {
        private static readonly string[][] WellKnownFolders =
        {
            new[] { "Inbox", "IPF.Note", "inbox" },
            new[] { "Deleted Items", "IPF.Note", "deleteditems" },
            new[] { "Drafts", "IPF.Note", "drafts" },
            new[] { "Sent Items", "IPF.Note", "sentitems" },
            new[] { "Outbox", "IPF.Note", "outbox" },
            new[] { "Journal", "IPF.Journal", "journal" },
            new[] { "Calendar", "IPF.Appointment", "calendar" },
            new[] { "Contacts", "IPF.Contact", "contacts" },
            new[] { "Notes", "IPF.StickyNote", "notes" },
            new[] { "Tasks", "IPF.Task", "tasks" },
        };

        public static void CreateWhenMissing(string mailboxPath)
        {
            if (File.Exists(mailboxPath))
            {
                return;
            }
            new XElement("store", new XAttribute("name", Path.GetFileNameWithoutExtension(mailboxPath)), new XAttribute("id", "root"),
                new XElement("folder", new XAttribute("name", "Top of Information Store"), new XAttribute("class", "IPF.Note"), new XAttribute("id", "msgfolderroot"),
                    WellKnownFolders.Select(folder => new XElement("folder", new XAttribute("name", folder[0]), new XAttribute("class", folder[1]), new XAttribute("id", folder[2])))))
                .Save(mailboxPath);
        }

        public static FolderInfo FindFolder(PersonalStorage mailbox, string folderUri)
        {
            XElement folder = mailbox.RootFolder.Element.DescendantsAndSelf().First(element => (string)element.Attribute("id") == folderUri);
            return new FolderInfo(mailbox, folder);
        }

        public static ExchangeFolderInfo ToExchangeFolderInfo(FolderInfo folder)
        {
            return folder == null ? null : new ExchangeFolderInfo { DisplayName = folder.DisplayName };
        }
    }
}

namespace Aspose.Email.Clients.Imap
{
    // Only passed along by its callers: nothing connects to an IMAP server here.
    public class ImapClient
    {
    }
}

namespace Aspose.Email.Clients.Exchange
{
    public enum ExchangeFolderType
    {
        Appointment,
        Contact
    }

    public class ExchangeFolderInfo
    {
        /// <summary>
        /// Only the display name is set here; the library's ExchangeFolderInfo also carries the
        /// folder's Uri and further properties.
        /// </summary>
        public string DisplayName { get; internal set; }
    }

    // A folder URI is the distinguished id of a well-known folder.
    public class ExchangeMailboxInfo
    {
        public string RootUri { get { return "root"; } }
        public string InboxUri { get { return "inbox"; } }
        public string DeletedItemsUri { get { return "deleteditems"; } }
        public string DraftsUri { get { return "drafts"; } }
        public string SentItemsUri { get { return "sentitems"; } }
        public string OutboxUri { get { return "outbox"; } }
        public string JournalUri { get { return "journal"; } }
        public string CalendarUri { get { return "calendar"; } }
        public string ContactsUri { get { return "contacts"; } }
        public string NotesUri { get { return "notes"; } }
        public string TasksUri { get { return "tasks"; } }
    }
}

namespace Aspose.Email.Clients.Exchange.WebService
{
    public class EWSClient
    {
        private readonly string mailboxPath;

        private EWSClient(string mailboxPath)
        {
            this.mailboxPath = mailboxPath;
            UseSlashAsFolderSeparator = true;
        }

        // On, '/' nests the folders of a path; off, the whole path is one folder's name.
        public bool UseSlashAsFolderSeparator { get; set; }

        public static EWSClient GetEWSClient(string mailboxPath)
        {
            // The library's GetEWSClient connects to a server URI with credentials; here the
            // argument is a local file path, and a missing store file is first created holding the
            // well-known folders.
            MailboxServer.CreateWhenMissing(mailboxPath);
            return new EWSClient(mailboxPath);
        }

        public ExchangeMailboxInfo GetMailboxInfo()
        {
            return new ExchangeMailboxInfo();
        }

        public ExchangeFolderInfo GetFolderInfo(string folderUri)
        {
            using (PersonalStorage mailbox = PersonalStorage.FromFile(mailboxPath))
            {
                return MailboxServer.ToExchangeFolderInfo(MailboxServer.FindFolder(mailbox, folderUri));
            }
        }

        public bool FolderExists(string parentFolderUri, string folderPath, out ExchangeFolderInfo folderInfo)
        {
            using (PersonalStorage mailbox = PersonalStorage.FromFile(mailboxPath))
            {
                FolderInfo folder = MailboxServer.FindFolder(mailbox, parentFolderUri);
                foreach (string name in SplitPath(folderPath))
                {
                    folder = folder == null ? null : folder.GetSubFolder(name);
                }
                folderInfo = MailboxServer.ToExchangeFolderInfo(folder);
                return folderInfo != null;
            }
        }

        public ExchangeFolderInfo CreateFolder(string parentFolderUri, string folderPath)
        {
            return CreateFolder(parentFolderUri, folderPath, "IPF.Note");
        }

        public ExchangeFolderInfo CreateFolder(string parentFolderUri, string folderPath, ExchangeFolderType folderType)
        {
            return CreateFolder(parentFolderUri, folderPath, folderType == ExchangeFolderType.Appointment ? "IPF.Appointment" : "IPF.Contact");
        }

        // Missing folders on the way are created; the class goes to the last one.
        private ExchangeFolderInfo CreateFolder(string parentFolderUri, string folderPath, string containerClass)
        {
            using (PersonalStorage mailbox = PersonalStorage.FromFile(mailboxPath))
            {
                FolderInfo folder = MailboxServer.FindFolder(mailbox, parentFolderUri);
                string[] names = SplitPath(folderPath);
                for (int i = 0; i < names.Length; i++)
                {
                    folder = folder.GetSubFolder(names[i]) ?? folder.AddSubFolder(names[i], i == names.Length - 1 ? containerClass : "IPF.Note");
                }
                return MailboxServer.ToExchangeFolderInfo(folder);
            }
        }

        private string[] SplitPath(string folderPath)
        {
            return UseSlashAsFolderSeparator ? folderPath.Split('/') : new[] { folderPath };
        }
    }
}
