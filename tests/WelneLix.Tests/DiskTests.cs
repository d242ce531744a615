/*
 * Runs MainWindow through the Window helper on a small source store and checks what the disk
 * saving types write, and what the filter checkboxes let through. Each test loads Folders, sets
 * its checkboxes, and then calls Convert with a saving type and the folder paths to tick. Convert
 * clicks the convert button itself, so every setting has to be in place before that call.
 * Directory-writing types are checked by file paths under Top(window). Type 0 is checked by
 * reading the written source.pst back as XML.
 */
using System;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using Xunit;

namespace WelneLix.Tests
{
    // The disk saving types, and the filters (checkBox_applyFilters) that every type goes through.
    public class DiskTests
    {
        /// <summary>
        /// Sent Items is empty and never ticked. "Q1: plans" has a colon that a directory name has
        /// to lose. Calendar and Contacts carry non-note classes for the folder kind boxes.
        /// </summary>
        private const string Folders =
            Window.Inbox +
            "<folder name='Sent Items' class='IPF.Note'/>" +
            "<folder name='Q1: plans' class='IPF.Note'><message subject='Q1' from='ann@example.com' delivery='2026-01-07T10:00:00' read='true'>q</message></folder>" +
            "<folder name='Calendar' class='IPF.Appointment'><message subject='Lunch' from='me@example.com' delivery='2026-06-01T12:30:00' read='true'>l</message></folder>" +
            "<folder name='Contacts' class='IPF.Contact'><message subject='Ann' from='ann@example.com' delivery='2026-01-02T09:00:00' read='true'>a</message></folder>";

        /// <summary>
        /// Disk types are expected to recreate the source's root and top folder names as
        /// directories below the output folder.
        /// </summary>
        private static string Top(Window window)
        {
            return Path.Combine(window.Output, "Personal", "Top of Personal Folders");
        }

        [Fact]
        public void MboxTypeWritesAFolderTreeWithAnMboxFileEach()
        {
            using (var window = new Window())
            {
                window.Load(Folders);

                // Inbox and its child are ticked separately. Each one is expected to get its own
                // directory holding an .mbox named after the folder. The colon in "Q1: plans" is
                // expected to become an underscore, giving "Q1_ plans".
                window.Convert(4, "Inbox", @"Inbox\Projects", "Q1: plans");

                Assert.True(File.Exists(Path.Combine(Top(window), "Inbox", "Inbox.mbox")));
                Assert.True(File.Exists(Path.Combine(Top(window), "Inbox", "Projects", "Projects.mbox")));
                Assert.True(File.Exists(Path.Combine(Top(window), "Q1_ plans", "Q1_ plans.mbox")));
                // Sent Items was never ticked, so no directory may appear for it.
                Assert.False(Directory.Exists(Path.Combine(Top(window), "Sent Items")));
            }
        }

        [Fact]
        public void OpimTypeMakesDirectoriesAndMboxEntriesButNoContactFolder()
        {
            using (var window = new Window())
            {
                window.Load(Folders);
                window.Main.checkBox_keepDefaultFolders.Checked = true;

                window.Convert(22, @"Inbox\Projects", "Contacts");

                // With default folders kept, Inbox adds no level.
                Assert.True(File.Exists(Path.Combine(Top(window), "Projects", "Projects.mbox")));
                Assert.False(Directory.Exists(Path.Combine(Top(window), "Inbox")));
                // Contacts is ticked, yet this type is expected to write nothing for a contact
                // folder.
                Assert.False(Directory.Exists(Path.Combine(Top(window), "Contacts")));
            }
        }

        [Fact]
        public void DateWindowCopiesOnlyItemsOfThoseWholeDays()
        {
            using (var window = new Window())
            {
                window.Load(Folders);
                window.Main.checkBox_applyFilters.Checked = true;
                window.Main.checkBox_dateFilter.Checked = true;
                // Neither bound is at midnight: the start is at noon and the end at 09:00.
                window.Main.dateTimePicker_from.Value = new DateTime(2026, 2, 11, 12, 0, 0);
                window.Main.dateTimePicker_to.Value = new DateTime(2026, 3, 20, 9, 0, 0);

                // Invoice (08:30, before the noon start) and Notes (16:45, after the 09:00 end)
                // are both kept, while the earlier Welcome is dropped. This shows that whole days
                // are compared rather than exact times.
                window.Convert(0, "Inbox");

                // Inbox's own items land directly in the top folder, so Subjects(top) lists the
                // Inbox items that passed.
                XElement top = Window.At(Window.Store(Path.Combine(window.Output, "source.pst")), "Personal", "Top of Personal Folders");
                Assert.Equal(new[] { "Invoice", "Notes" }, Window.Subjects(top));
            }
        }

        [Fact]
        public void FolderKindBoxesLetOnlyTheirOwnKindThrough()
        {
            using (var window = new Window())
            {
                window.Load(Folders);
                window.Main.checkBox_applyFilters.Checked = true;
                // Only the contact box is ticked among the kind boxes.
                window.Main.checkdefault_contact.Checked = true;

                // Contacts keeps its item. Calendar is still written, but with no items. Inbox's
                // note items at the top are dropped.
                window.Convert(0, "Inbox", "Calendar", "Contacts");

                XElement top = Window.At(Window.Store(Path.Combine(window.Output, "source.pst")), "Personal", "Top of Personal Folders");
                Assert.Equal(new[] { "Ann" }, Window.Subjects(Window.At(top, "Contacts")));
                Assert.Empty(Window.Subjects(Window.At(top, "Calendar")));
                Assert.Empty(Window.Subjects(top));
            }
        }

        [Fact]
        public void CountTypeReportsTheItemsTheFilterTextLeavesOut()
        {
            using (var window = new Window())
            {
                window.Load(Folders);
                window.Main.checkBox_applyFilters.Checked = true;
                window.Main.checkBox_FilterSubstringTextbox.Checked = true;
                // The text is lowercase while the subject is "Invoice".
                window.Main.textBox_filter.Text = "invoice";

                window.Convert(26, "Inbox");

                // The expected 2 counts Welcome and Notes, which leave out the text. That holds
                // only if "invoice" matches "Invoice" and only Inbox's own three items are
                // counted.
                Assert.Contains("EntityNotExits :2", window.Main.listBox_progress.Items.Cast<string>());
            }
        }
    }
}
