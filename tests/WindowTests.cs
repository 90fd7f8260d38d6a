/*
 * Checks the main window outside generation: its start-up state, the two legend menus, dropping
 * onto the right tree, ticking, and the two message-list menus. Each test starts from the fresh
 * form that FormFixture's SetUp shows, and most load Shop.dll first.
 */
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using NUnit.Framework;

namespace TestCodeGen.Tests
{
    [TestFixture]
    public class WindowTests : FormFixture
    {
        [Test]
        public void StartShowsBothTreesAndTheMessageList()
        {
            // SetUp answers any dialog raised while the form is shown, so an empty list means none
            // came up during start-up.
            Assert.IsEmpty(dialogs, "Load found NUnit under NUnitFrameworkInstall");
            Assert.IsTrue(form.Visible);
            Assert.IsTrue(Left.Visible && Right.Visible && Messages.Visible);
        }

        [Test]
        public void LegendOfBothMenusListsTheSevenIcons()
        {
            foreach (string handler in new string[] { "menu_LegendSX_Click", "menu_LegendDX_Click" })
            {
                Click(handler);
                // Click returns with the legend still open, so it is shown modeless and is taken
                // as the newest entry of OpenForms.
                Form3 legend = (Form3)Application.OpenForms[Application.OpenForms.Count - 1];
                Assert.AreEqual("Legend", legend.Text);
                List<string> keys = new List<string>();
                foreach (ListViewItem entry in ((ListView)legend.Controls[0]).Items)
                {
                    // A key missing from the image list would leave the item without an icon.
                    Assert.IsTrue(entry.ImageList.Images.ContainsKey(entry.ImageKey));
                    keys.Add(entry.ImageKey);
                }
                CollectionAssert.AreEqual(new string[] { "ico2359.ico", "class.ico", "method.ico", "property.ico", "param.ico", "field.ico", "nu.ico" }, keys);
                legend.Close();
                // Closing the legend must leave the main window shown.
                Assert.IsTrue(form.Visible);
            }
        }

        [Test]
        public void DropTakesOnlyAClassAndMakesItsFolder()
        {
            Load(Data("Shop.dll"));
            TreeNode order = Find(Left, "Shop.Orders.Order");
            // A made-up nested class node is added under Order to check that the drop copies the
            // class without its class-typed children.
            TreeNode nested = new TreeNode("Line");
            nested.ImageKey = "class.ico";
            order.Nodes.Add(nested);

            Drop(order);
            TreeNode dropped = Right.Nodes[0].Nodes[0];
            Assert.AreEqual("Shop.Orders.Order", dropped.Name);
            Assert.AreEqual(order.Nodes.Count - 1, dropped.Nodes.Count, "nested class stripped");
            // The left tree keeps the nested node, so the drop strips only its copy.
            Assert.IsTrue(order.Nodes.Contains(nested));
            Assert.IsTrue(Directory.Exists(ClassFolder("Shop.Orders.Order")));

            // Dropping a method node is refused: the right tree keeps the earlier class and the
            // message list holds only the refusal.
            Drop(Find(Left, "Count"));
            Assert.AreSame(dropped, Right.Nodes[0].Nodes[0]);
            CollectionAssert.AreEqual(new string[] { "You can drag and drop only Class node." }, Lines());
        }

        [Test]
        public void TickingANodeTicksItsWholeSubtree()
        {
            Load(Data("Shop.dll"));
            Drop(Find(Left, "Shop.Orders.Order"));
            TreeNode order = Right.Nodes[0].Nodes[0];

            order.Checked = true;
            // These nodes sit two levels below the class, so the tick must spread through the
            // whole subtree, both when set and when cleared.
            Assert.IsTrue(order.Nodes["Place"].Nodes[1].Checked && order.Nodes["Ship"].Nodes[0].Checked);
            order.Checked = false;
            Assert.IsFalse(order.Nodes["Place"].Nodes[1].Checked || order.Nodes["Ship"].Nodes[0].Checked);
        }

        [Test]
        public void CleanAllEmptiesTheRightTree()
        {
            Load(Data("Shop.dll"));
            Drop(Find(Left, "Shop.Orders.Order"));
            Click("menu_CleanAll_Click");
            Assert.AreEqual(0, Right.Nodes.Count);
        }

        [Test]
        public void MessageListDumpsItsLinesThenCleansThem()
        {
            string log = Path.GetTempFileName();
            // Deleting the temp file gives the save dialog a new name; the dump must write each
            // line followed by a newline.
            File.Delete(log);
            Load(Data("Shop.dll"));
            List<string> lines = Lines();
            using (AnswerDialogs(log))
                Click("dumpToolStripMenuItem_Click");
            Assert.AreEqual(string.Join("\n", lines.ToArray()) + "\n", File.ReadAllText(log));
            File.Delete(log);

            // Cleaning empties the message list but leaves the trees as they are.
            Click("cleanAllToolStripMenuItem1_Click");
            Assert.AreEqual(0, Messages.Items.Count);
        }
    }
}
