/*
 * Tests saving type 0, where ticked folders are copied into new PST stores written as XML files in
 * the output folder. Each test loads a source, sets its checkboxes, converts, and reads the result
 * back with Window.Store. Window.At throws when a folder name is missing or matches twice, so
 * navigating to a folder is itself an assertion. By default the result is source.pst below
 * "Personal" and "Top of Personal Folders". Other files are also checked: separate-file mode
 * writes per-folder .pst files under output/source, and size splitting adds source_1.pst.
 */
using System.IO;
using System.Linq;
using System.Xml.Linq;
using Xunit;

namespace WelneLix.Tests
{
    // Saving type 0: the ticked folders go into a new PST file.
    public class PstTests
    {
        [Fact]
        public void CopiesTickedFoldersIntoNewPst()
        {
            using (var window = new Window())
            {
                // Thirty messages, each with a 200-character body, so Big holds more than the
                // 25-item limit.
                string many = string.Concat(Enumerable.Range(1, 30).Select(i => Window.Message("Item " + i, "2026-01-01T00:00:00")));
                // One folder has no name attribute, and two folders share the name "Twin".
                window.Load(Window.Inbox +
                    "<folder name='Calendar' class='IPF.Appointment'>" + Window.Message("Lunch", "2026-06-01T12:30:00") + "</folder>" +
                    "<folder name='Drafts' class='IPF.Note'>" + Window.Message("Unsent", "2026-06-02T12:30:00") + "</folder>" +
                    "<folder name='Big' class='IPF.Note'>" + many + "</folder>" +
                    "<folder class='IPF.Note'>" + Window.Message("Nameless", "2026-06-03T12:30:00") + "</folder>" +
                    "<folder name='Twin' class='IPF.Note'>" + Window.Message("First", "2026-06-04T12:30:00") + "</folder>" +
                    "<folder name='Twin' class='IPF.Note'>" + Window.Message("Second", "2026-06-05T12:30:00") + "</folder>");

                // Inbox and Inbox\Projects are both ticked. The nameless folder is ticked through
                // "Missing in header", the name the loaded tree gives it.
                window.Convert(0, "Inbox", @"Inbox\Projects", "Calendar", "Drafts", "Big", "Missing in header", "Twin");

                XElement top = Window.At(Window.Store(Path.Combine(window.Output, "source.pst")), "Personal", "Top of Personal Folders");
                // Inbox adds no folder of its own: its items and children go to the level above.
                Assert.Equal(new[] { "Welcome", "Invoice", "Notes" }, Window.Subjects(top));
                // Projects moves up with Inbox's items, to directly under the top folder.
                Assert.Equal(new[] { "Plan" }, Window.Subjects(Window.At(top, "Projects")));
                Assert.Equal("IPF.Appointment", (string)Window.At(top, "Calendar").Attribute("class"));
                Assert.Equal(new[] { "Lunch" }, Window.Subjects(Window.At(top, "Calendar")));
                // Drafts is created, but its message is not copied.
                Assert.Empty(Window.Subjects(Window.At(top, "Drafts")));
                // The trial build copies at most 25 items of a folder.
                Assert.Equal(25, Window.Subjects(Window.At(top, "Big")).Length);
                // The progress list reports copied against total items for Big, 25 of 30.
                Assert.Contains("CountOfTotalItems :25/30", window.Main.listBox_progress.Items.Cast<string>());
                // A folder with no name is shown, chosen and written under the walk's name for it.
                Assert.Equal(new[] { "Nameless" }, Window.Subjects(Window.At(top, "Missing in header")));
                // Folders of the same name are each copied with their own items.
                Assert.Equal(new[] { "First", "Second" }, top.Elements("folder").Where(folder => (string)folder.Attribute("name") == "Twin").SelectMany(Window.Subjects));
            }
        }

        [Fact]
        public void ExcludedDefaultFoldersAndSkippedEmptyFoldersAddNoFolder()
        {
            using (var window = new Window())
            {
                window.Load(Window.Inbox + "<folder name='Empty' class='IPF.Note'/>");
                // With both boxes set, the top folder is expected to hold Projects alone: no Inbox
                // folder, and nothing for the ticked but empty "Empty".
                window.Main.checkBox_excludeDefaultFolders.Checked = true;
                window.Main.checkBox_applyFilters.Checked = true;

                window.Convert(0, @"Inbox\Projects", "Empty");

                XElement top = Window.At(Window.Store(Path.Combine(window.Output, "source.pst")), "Personal", "Top of Personal Folders");
                Assert.Equal(new[] { "Projects" }, top.Elements("folder").Select(folder => (string)folder.Attribute("name")));
                Assert.Equal(new[] { "Plan" }, Window.Subjects(Window.At(top, "Projects")));
            }
        }

        [Fact]
        public void KeepFolderHierarchyDropsThePathUpToTheTopFolderMarker()
        {
            using (var window = new Window())
            {
                window.Load(Window.Inbox);
                // Only this box is set, without separate files.
                window.Main.checkBox_keepFolderHierarchy.Checked = true;

                window.Convert(0, @"Inbox\Projects");

                XElement root = Window.Store(Path.Combine(window.Output, "source.pst"));
                // The store root holds Inbox directly, with Projects below it. The "Personal" and
                // "Top of Personal Folders" levels are dropped, while Inbox is kept as a level.
                Assert.Equal(new[] { "Plan" }, Window.Subjects(Window.At(root, "Inbox", "Projects")));
            }
        }

        [Fact]
        public void SeparatePstPerFolderNumbersAClash()
        {
            using (var window = new Window())
            {
                window.Load(Window.Inbox);
                // Separate files go under output/source, mirroring the source path down to the
                // ticked folder's parent.
                string folder = Path.Combine(window.Output, "source", "Personal", "Top of Personal Folders", "Inbox");
                Directory.CreateDirectory(folder);
                // A file already sits where Projects.pst would be written.
                File.WriteAllText(Path.Combine(folder, "Projects.pst"), "kept");
                window.Main.checkBox_separatePst.Checked = true;

                window.Convert(0, @"Inbox\Projects");

                // The existing file must not be overwritten.
                Assert.Equal("kept", File.ReadAllText(Path.Combine(folder, "Projects.pst")));
                // The clash is resolved by adding "_1". The new store is named after the folder
                // and holds that folder directly.
                XElement projects = Window.Store(Path.Combine(folder, "Projects_1.pst"));
                Assert.Equal("Projects", (string)projects.Attribute("name"));
                Assert.Equal(new[] { "Plan" }, Window.Subjects(Window.At(projects, "Projects")));
            }
        }

        [Fact]
        public void SeparatePstPerFolderKeepsTheHierarchyInEachFile()
        {
            using (var window = new Window())
            {
                window.Load(Window.Inbox + "<folder name='Archive' class='IPF.Note'>" + Window.Message("Old", "2026-01-01T00:00:00") + "</folder>");
                window.Main.checkBox_separatePst.Checked = true;
                // Separate files combined with a kept hierarchy.
                window.Main.checkBox_keepFolderHierarchy.Checked = true;

                window.Convert(0, @"Inbox\Projects", "Archive");

                string folder = Path.Combine(window.Output, "source", "Personal", "Top of Personal Folders");
                // Projects.pst is placed in the Inbox directory, and inside it Inbox is kept above
                // Projects. Archive.pst holds Archive at its root.
                Assert.Equal(new[] { "Plan" }, Window.Subjects(Window.At(Window.Store(Path.Combine(folder, "Inbox", "Projects.pst")), "Inbox", "Projects")));
                Assert.Equal(new[] { "Old" }, Window.Subjects(Window.At(Window.Store(Path.Combine(folder, "Archive.pst")), "Archive")));
            }
        }

        [Fact]
        public void SplitBySizeContinuesInTheNextFile()
        {
            using (var window = new Window())
            {
                // Five messages, each with a 200-character body, go into folder A.
                string messages = string.Concat(Enumerable.Range(1, 5).Select(i => Window.Message("A" + i, "2026-01-01T00:00:00")));
                window.Load("<folder name='A' class='IPF.Note'>" + messages + "</folder>" +
                    "<folder name='B' class='IPF.Contact'>" + Window.Message("B1", "2026-01-01T00:00:00") + "</folder>" +
                    "<folder name='C' class='IPF.Note'>" + Window.Message("C1", "2026-01-01T00:00:00") + "</folder>");
                window.Main.checkBox_splitBySize.Checked = true;
                // With the split size set to 1, A's five items are expected to stay together in
                // the first file. The switch to a new file is seen between folders, not inside A.
                window.Main.numericUpDown_splitSize.Value = 1;

                window.Convert(0, "A", "B", "C");

                XElement first = Window.Store(Path.Combine(window.Output, "source.pst"));
                Assert.Equal(5, Window.Subjects(Window.At(first, "Personal", "Top of Personal Folders", "A")).Length);
                // B is created in the first file without items, and its item moves to the next
                // file.
                Assert.Empty(Window.Subjects(Window.At(first, "Personal", "Top of Personal Folders", "B")));
                XElement next = Window.Store(Path.Combine(window.Output, "source_1.pst"));
                // The continuation file keeps the source's store name and the Personal and top
                // folder path.
                Assert.Equal("source", (string)next.Attribute("name"));
                XElement b = Window.At(next, "Personal", "Top of Personal Folders", "B");
                // B keeps its contact class in the continuation file.
                Assert.Equal("IPF.Contact", (string)b.Attribute("class"));
                Assert.Equal(new[] { "B1" }, Window.Subjects(b));
                // A later folder's items follow into the newest file, under the folders it already holds.
                Assert.Equal(new[] { "C1" }, Window.Subjects(Window.At(next, "Personal", "Top of Personal Folders", "C")));
            }
        }
    }
}
