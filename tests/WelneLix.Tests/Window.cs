using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Linq;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace WelneLix.Tests
{
    /// <summary>
    /// Drives MainWindow as a user does: a source store written by the test, Load, ticked
    /// folders, a saving type, Convert. Everything lives in a new temporary folder.
    /// </summary>
    internal sealed class Window : IDisposable
    {
        public readonly string Folder = Path.Combine(Path.GetTempPath(), "WelneLix.Tests", Guid.NewGuid().ToString("N"));
        public readonly MainWindow Main = new MainWindow();

        public const string Inbox =
            "<folder name='Inbox' class='IPF.Note'>" +
            "<message subject='Welcome' from='ann@example.com' delivery='2026-01-05T10:00:00' read='true'>hi</message>" +
            "<message subject='Invoice' from='bill@example.com' delivery='2026-02-11T08:30:00' read='false'>due</message>" +
            "<message subject='Notes' from='ben@example.com' delivery='2026-03-20T16:45:00' read='true'>see</message>" +
            "<folder name='Projects' class='IPF.Note'>" +
            "<message subject='Plan' from='cat@example.com' delivery='2026-04-02T09:15:00' read='true'>plan</message>" +
            "</folder></folder>";

        public Window()
        {
            Directory.CreateDirectory(Folder);
            Main.textBox_destination.Text = Output;
            Main.Show();
        }

        public string Output
        {
            get { return Path.Combine(Folder, "out"); }
        }

        // The source store "source.pst": a root "Personal" holding "Top of Personal Folders",
        // which holds the given folders.
        public void Load(string folders)
        {
            string path = Path.Combine(Folder, "source.pst");
            File.WriteAllText(path, "<store name='Personal'><folder name='Top of Personal Folders' class='IPF.Note'>" + folders + "</folder></store>");
            Main.textBox_source.Text = path;
            Main.button_load.PerformClick();
        }

        // A message with a 200-character body.
        public static string Message(string subject, string delivery)
        {
            return "<message subject='" + subject + "' from='ann@example.com' delivery='" + delivery + "' read='true'>" + new string('x', 200) + "</message>";
        }

        // Ticks the folders given by their paths under "Top of Personal Folders", then converts.
        public void Convert(int savingType, params string[] folders)
        {
            foreach (string folder in folders)
            {
                Node(Main.treeView_folders.Nodes, @"Personal\Top of Personal Folders\" + folder).Checked = true;
            }
            Main.comboBox_savingType.SelectedItem = Main.comboBox_savingType.Items.Cast<string>().Single(item => item.StartsWith(savingType + " - "));
            Main.button_convert.PerformClick();
        }

        private static TreeNode Node(TreeNodeCollection nodes, string path)
        {
            return nodes.Cast<TreeNode>().Select(node => node.FullPath == path ? node : Node(node.Nodes, path)).FirstOrDefault(node => node != null);
        }

        public static XElement Store(string path)
        {
            return XElement.Load(path);
        }

        // The folder at a path of names below an element.
        public static XElement At(XElement element, params string[] names)
        {
            foreach (string name in names)
            {
                element = element.Elements("folder").Single(folder => (string)folder.Attribute("name") == name);
            }
            return element;
        }

        public static string[] Subjects(XElement folder)
        {
            return folder.Elements("message").Select(message => (string)message.Attribute("subject")).ToArray();
        }

        public void Dispose()
        {
            Main.Dispose();
            Directory.Delete(Folder, true);
        }
    }
}
