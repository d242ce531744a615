/*
 * Tests the saving types that write the ticked folders into a mailbox store named in
 * textBox_mailbox, reading the store back as XML afterwards. Well-known folders are found by their
 * id attribute (msgfolderroot, inbox, calendar) rather than by name, so the same checks work for a
 * store with localised names. When the mailbox file does not exist yet, it is expected to be
 * created with English names. When it is not a readable store, the folders are expected to go to
 * .ics files in the output tree and the file is expected to stay as it was.
 */
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Xml.Linq;
using Xunit;

namespace WelneLix.Tests
{
    // Saving types 11, 15 and 24: the ticked folders are recreated in a mailbox, here a
    // mailbox file.
    public class MailboxTests
    {
        /// <summary>
        /// Inbox with its Projects child, plus an empty Calendar.
        /// </summary>
        private const string Folders = Window.Inbox + "<folder name='Calendar' class='IPF.Appointment'/>";

        /// <summary>
        /// Searches the whole tree, the store element included. Single throws when the id is
        /// missing or appears twice, which fails the test.
        /// </summary>
        private static XElement Folder(XElement mailbox, string id)
        {
            return mailbox.DescendantsAndSelf().Single(element => (string)element.Attribute("id") == id);
        }

        [Fact]
        public void RecreatesTickedFoldersUnderTheSourceNameInTheMailbox()
        {
            using (var window = new Window())
            {
                window.Load(Folders);
                string mailbox = Path.Combine(window.Folder, "mailbox.pst");
                window.Main.textBox_mailbox.Text = mailbox;

                // The test never writes the mailbox file, so the conversion itself has to create
                // it.
                window.Convert(11, @"Inbox\Projects", "Calendar");

                XElement store = Window.Store(mailbox);
                Assert.Equal("Top of Information Store", (string)Folder(store, "msgfolderroot").Attribute("name"));
                Assert.Equal("Inbox", (string)Folder(store, "inbox").Attribute("name"));
                // At throws on any missing level, so this call alone asserts the path. A folder
                // named after the source file, "source", is expected under the root with the
                // ticked hierarchy below it.
                Window.At(Folder(store, "msgfolderroot"), "source", "Inbox", "Projects");
                // At compares each argument with a whole name attribute. The calendar folder is
                // therefore expected to hold one folder literally named "source/Calendar".
                XElement calendar = Window.At(Folder(store, "calendar"), "source/Calendar");
                Assert.Equal("IPF.Appointment", (string)calendar.Attribute("class"));
            }
        }

        [Fact]
        public void RemoveTopFolderMapsOntoTheMailboxsLocalisedFolders()
        {
            using (var window = new Window())
            {
                // The source folder names match the localised names of the mailbox's inbox and
                // calendar.
                window.Load("<folder name='Posteingang' class='IPF.Note'><folder name='Projekte' class='IPF.Note'/></folder>" +
                    "<folder name='Kalender' class='IPF.Appointment'><folder name='Team' class='IPF.Appointment'/></folder>");
                string mailbox = Path.Combine(window.Folder, "mailbox.pst");
                string[][] names =
                {
                    new[] { "inbox", "Posteingang" }, new[] { "deleteditems", "Gelöschte Elemente" }, new[] { "drafts", "Entwürfe" },
                    new[] { "sentitems", "Gesendete Elemente" }, new[] { "outbox", "Postausgang" }, new[] { "calendar", "Kalender" },
                    new[] { "contacts", "Kontakte" },
                };
                // Writes the mailbox beforehand: a root with a msgfolderroot folder holding each
                // well-known folder under a German name and its lookup id.
                new XElement("store", new XAttribute("name", "Postfach"), new XAttribute("id", "root"),
                    new XElement("folder", new XAttribute("name", "Oberste Ebene"), new XAttribute("id", "msgfolderroot"),
                        names.Select(name => new XElement("folder", new XAttribute("name", name[1]), new XAttribute("id", name[0]))))).Save(mailbox);
                window.Main.textBox_mailbox.Text = mailbox;
                window.Main.checkBox_removeTopFolder.Checked = true;
                // With the top folder removed, no "source" level is expected. Each ticked child
                // should land directly in the mailbox folder whose localised name matches its
                // source parent.
                window.Main.checkbox_createFolderAsDisplayName.Checked = true;

                window.Convert(24, @"Posteingang\Projekte", @"Kalender\Team");

                XElement store = Window.Store(mailbox);
                Window.At(Folder(store, "inbox"), "Projekte");
                // Team must keep its appointment class in the mailbox calendar.
                Assert.Equal("IPF.Appointment", (string)Window.At(Folder(store, "calendar"), "Team").Attribute("class"));
            }
        }

        [Fact]
        public void DisplayNameDropsDateStampsFromFolderNames()
        {
            using (var window = new Window())
            {
                // Two date stamp forms: "-" separated after a space, and "." separated with a time
                // after an underscore.
                window.Load("<folder name='Archive 2024-01-05' class='IPF.Note'><folder name='Old_05.01.2024 10-30' class='IPF.Note'/></folder>");
                string mailbox = Path.Combine(window.Folder, "mailbox.pst");
                window.Main.textBox_mailbox.Text = mailbox;
                window.Main.checkbox_createFolderAsDisplayName.Checked = true;

                window.Convert(15, @"Archive 2024-01-05\Old_05.01.2024 10-30");

                // Display names are expected to be "Archive" and "Old", with the trailing stamp
                // and its separator removed.
                Window.At(Folder(Window.Store(mailbox), "msgfolderroot"), "source", "Archive", "Old");
            }
        }

        [Fact]
        public void RefusedFolderIsWrittenAsAnIcsFile()
        {
            using (var window = new Window())
            {
                window.Load(Folders + "<folder name='Bulk' class='IPF.Note'>" + string.Concat(Enumerable.Range(1, 30).Select(i => Window.Message("Item " + i, "2026-01-01T00:00:00"))) + "</folder>");
                string mailbox = Path.Combine(window.Folder, "mailbox.pst");
                // This content cannot be read as a store, which makes the mailbox refuse the
                // folders.
                File.WriteAllText(mailbox, "not a store");
                window.Main.textBox_mailbox.Text = mailbox;

                window.Convert(15, @"Inbox\Projects", "Bulk");

                string ics = File.ReadAllText(Path.Combine(window.Output, "Personal", "Top of Personal Folders", "Inbox", "Projects", "Projects.ics"));
                // The Plan message is expected as one VEVENT whose SUMMARY is the subject and
                // whose DTSTART is the delivery time in compact form, with CRLF line ends.
                Assert.Contains("BEGIN:VEVENT\r\nSUMMARY:Plan\r\nDTSTART:20260402T091500\r\nEND:VEVENT", ics);
                // The refused mailbox file must be left untouched.
                Assert.Equal("not a store", File.ReadAllText(mailbox));
                // The trial build writes at most 25 items of a folder.
                string bulk = File.ReadAllText(Path.Combine(window.Output, "Personal", "Top of Personal Folders", "Bulk", "Bulk.ics"));
                // Bulk was loaded with 30 items.
                Assert.Equal(25, Regex.Matches(bulk, "BEGIN:VEVENT").Count);
            }
        }
    }
}
