/*
 * Checks how menu_LoadAssembly fills the left tree from Shop.dll, where expansion stops for types
 * that lead back to themselves, that a cancelled or invalid file leaves the tree empty, and what
 * menu_DumpDllInfo writes. Column reads one level of a node's children so their order can be
 * compared.
 */
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using NUnit.Framework;

namespace TestCodeGen.Tests
{
    [TestFixture]
    public class LoadTests : FormFixture
    {
        /// <summary>
        /// Returns the children of node in tree order: their image keys when keys is true,
        /// otherwise their names.
        /// </summary>
        static string[] Column(TreeNode node, bool keys)
        {
            List<string> column = new List<string>();
            foreach (TreeNode child in node.Nodes)
                column.Add(keys ? child.ImageKey : child.Name);
            return column.ToArray();
        }

        [Test]
        public void LoadShowsReturnThenParametersAndEveryProperty()
        {
            Load(Data("Shop.dll"));
            TreeNode order = Find(Left, "Shop.Orders.Order");

            CollectionAssert.AreEqual(new string[] { "Count", "Place", "Ship", "Name" }, Column(order, false));
            CollectionAssert.AreEqual(new string[] { "method.ico", "method.ico", "property.ico", "property.ico" }, Column(order, true));
            // Under a method the return-value node comes first, then one node per parameter, so
            // Place has three children with qty at index 2.
            CollectionAssert.AreEqual(new string[] { "return", "a" }, Column(order.Nodes["Count"], false));
            CollectionAssert.AreEqual(new string[] { "field.ico", "param.ico", "param.ico" }, Column(order.Nodes["Place"], true));
            Assert.AreEqual("qty", order.Nodes["Place"].Nodes[2].Name);
            // Class-typed members expand into that type's members: Note returns Label, whose Text
            // property shows under it.
            Assert.IsNotNull(Find(Left, "Shop.Orders.Basket").Nodes["Note"].Nodes["Label"].Nodes["Text"], "a type of the global namespace");
            Assert.AreEqual("STEP 2: Drag and drop Class from left side to right side.", Messages.Items[Messages.Items.Count - 1]);
        }

        [Test]
        public void TypesThatReachThemselvesEnd()
        {
            Load(Data("Shop.dll"));
            TreeNode node = Find(Left, "Shop.Orders.Node");
            // Next and the static Current are both of type Node, so neither is expanded; expanding
            // them would recurse without end.
            Assert.AreEqual(0, node.Nodes["Next"].Nodes.Count);
            Assert.AreEqual(0, node.Nodes["Current"].Nodes.Count);
            // Address.Owner is an Order, whose Ship is an Address again.
            TreeNode owner = Find(Left, "Shop.Orders.Address").Nodes["Owner"];
            // The loop through Order back to Address is cut here: the node carries Address as its
            // tooltip and gets no children.
            Assert.AreEqual("Shop.Orders.Address", owner.Nodes[0].ToolTipText);
            Assert.AreEqual(0, owner.Nodes[0].Nodes.Count);
        }

        [Test]
        public void ACancelOrAFileThatIsNotAnAssemblyLoadsNothing()
        {
            // The file dialog is closed with its Cancel button.
            using (AnswerDialogs(null, true))
                Click("menu_LoadAssembly_Click");
            CollectionAssert.AreEqual(new string[] { "Load Assembly cancel by user.", "" }, Lines(), "no STEP 2 hint");

            // An empty temp file is not an assembly; loading it must raise an Error dialog, log
            // Invalid Image and add no node.
            string notAssembly = Path.GetTempFileName();
            Load(notAssembly);
            File.Delete(notAssembly);

            CollectionAssert.Contains(dialogs, "Error");
            CollectionAssert.Contains(Lines(), "Invalid Image");
            Assert.AreEqual(0, Left.Nodes.Count);
        }

        [Test]
        public void DumpDllInfoWritesTheLibraryMembers()
        {
            using (AnswerDialogs(null))
                Click("menu_DumpDllInfo_Click");
            // Before any load the dump only raises an Information dialog and writes nothing.
            CollectionAssert.AreEqual(new string[] { "Information" }, dialogs, "Load an Assembly before.");

            Load(Data("Shop.dll"));
            Click("menu_DumpDllInfo_Click");
            // The dump is written beside the program as Dump_ plus the library name with .xml, and
            // TearDown deletes it.
            string xml = File.ReadAllText(Path.Combine(Application.StartupPath, "Dump_Shop.xml"));
            StringAssert.Contains("<Class name=\"Order\" namespace=\"Shop.Orders\">", xml);
            StringAssert.Contains("<Method_Public name=\"System.String Place(Shop.Orders.Address, Int32)\" />", xml);
            StringAssert.Contains("<Property_CanRead name=\"Shop.Orders.Address Ship\" />", xml);
            StringAssert.Contains("<Field_Public name=\"Street\" />", xml);
        }
    }
}
