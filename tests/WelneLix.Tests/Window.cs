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

        public Window()
        {
            Directory.CreateDirectory(Folder);
            Main.textBox1.Text = Output;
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

        public static string Message(string subject, string delivery, string from = "ann@example.com")
        {
            return "<message subject='" + subject + "' from='" + from + "' delivery='" + delivery + "' read='true'>" + new string('x', 200) + "</message>";
        }

        // Ticks the folders given by their paths under "Top of Personal Folders", then converts.
        public void Convert(int savingType, params string[] folders)
        {
            foreach (string folder in folders)
            {
                Node(Main.treeView1.Nodes, @"Personal\Top of Personal Folders\" + folder).Checked = true;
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
