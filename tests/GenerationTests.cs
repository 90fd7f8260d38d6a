/*
 * Drives Form1's generation handlers end to end on the Shop and ShopTests libraries and checks the
 * files written into each class's folder beside the program. Each test loads a library, drops a
 * class onto the right tree, ticks nodes there, then clicks a menu handler. createTestTemplate
 * writes NUnit code with a VS project, while menu_CreateTestFiles writes an ASP.NET page and is
 * expected to accept only a compiled test fixture. The fixture's TearDown deletes these folders
 * afterwards.
 */
using System.Configuration;
using System.IO;
using System.Windows.Forms;
using NUnit.Framework;

namespace TestCodeGen.Tests
{
    [TestFixture]
    public class GenerationTests : FormFixture
    {
        [Test]
        public void TestCodeAndVSProjectForTheTickedMembers()
        {
            Load(Data("Shop.dll"));
            Drop(Find(Left, "Shop.Orders.Order"));
            // The dropped class is expected one level below the right tree's first root node.
            TreeNode order = Right.Nodes[0].Nodes[0];
            // Ticking the class ticks its whole subtree, so Name is unticked afterwards to leave
            // just that member out; the checks below expect no Name_TC.
            order.Checked = true;
            order.Nodes["Name"].Checked = false;

            Click("createTestTemplateToolStripMenuItem_Click");

            string folder = ClassFolder("Shop.Orders.Order");
            string code = File.ReadAllText(Path.Combine(folder, "NUnitTest_Shop.Orders.Order.cs"));
            StringAssert.Contains("using Shop.Orders;", code);
            // The generated test namespace is the class's namespace with _NU appended.
            StringAssert.Contains("namespace Shop.Orders_NU", code);
            foreach (string member in new string[] { "Count", "Place", "Ship" })
                StringAssert.Contains("public void " + member + "_TC()", code);
            // Place takes an Address and then an int, and the int must still get its own
            // declaration with a zero default after the class-typed one.
            StringAssert.Contains("System.Int32 qty = 0;", code, "the parameter after a class-typed one");
            StringAssert.DoesNotContain("Name_TC", code);
            Assert.IsTrue(File.Exists(Path.Combine(folder, "NUnitTest_Shop.Orders.Order.csproj")));
            Assert.IsTrue(File.Exists(Path.Combine(folder, "Properties/AssemblyInfo.cs")));
            Assert.IsTrue(File.Exists(Path.Combine(folder, "bin/Debug/NUnitTest_Shop.Orders.Order.nunit")));
            Assert.IsTrue(File.Exists(Path.Combine(folder, "bin/Debug/nunit.framework.dll")));
            string user = File.ReadAllText(Path.Combine(folder, "NUnitTest_Shop.Orders.Order.csproj.user"));
            // The start program is the NUnitFrameworkInstall app setting followed by
            // bin\nunit.exe, so the test reads the same config value instead of a fixed path.
            StringAssert.Contains("<StartProgram>" + ConfigurationManager.AppSettings["NUnitFrameworkInstall"] + "bin\\nunit.exe</StartProgram>", user);
            // The STEP 6 hint is expected third from last in the message list, not last.
            StringAssert.StartsWith("STEP 6", Lines()[Lines().Count - 3]);
        }

        [Test]
        public void TestCodeForOverloadsAndTypesWithoutANodeOrANew()
        {
            Load(Data("Shop.dll"));
            Drop(Find(Left, "Shop.Orders.Basket"));
            // Ticking Basket ticks every member under it, overloads and both indexers included.
            Right.Nodes[0].Nodes[0].Checked = true;

            Click("createTestTemplateToolStripMenuItem_Click");

            string code = File.ReadAllText(Path.Combine(ClassFolder("Shop.Orders.Basket"), "NUnitTest_Shop.Orders.Basket.cs"));
            foreach (string line in new string[] {
                "System.Int32 qty = 0;", "System.String code = String.Empty;", // each overload of Add
                "System.Collections.ArrayList ret = ", // a collection that is not generic
                "System.IDisposable card;", // an interface is declared, not created
                "Label ret = ", // a type of the global namespace
                "System.String kind = String.Empty;", "Is.EqualTo(\"T\")", // a generic return has no node
                "System.Int32 ret = myClToTest.Item;" }) // of two indexers, the one ticked
                StringAssert.Contains(line, code);

            // Label is dropped without ticking anything, and its code file is still expected to be
            // written into its own folder.
            Drop(Find(Left, "Label"));
            Click("createTestTemplateToolStripMenuItem_Click");
            code = File.ReadAllText(Path.Combine(ClassFolder("Label"), "NUnitTest_Label.cs"));
            StringAssert.DoesNotContain("using ;", code, "a class of the global namespace");
        }

        [Test]
        public void GuiProjectAndWebPageOnlyForAFixture()
        {
            // ShopTests.dll holds compiled fixtures, one of them in the global namespace.
            Load(Data("ShopTests.dll"));
            Drop(Find(Left, "Shop.Orders_NU.Order_Fixture"));
            TreeNode fixture = Right.Nodes[0].Nodes[0];
            // Only two of the three tests are ticked, so the page must get a button and a text box
            // for each of them and nothing for Name_TC.
            fixture.Nodes["Count_TC"].Checked = true;
            fixture.Nodes["Place_TC"].Checked = true;

            Click("menu_CreateTestFiles_Click");

            string folder = ClassFolder("Shop.Orders_NU.Order_Fixture");
            string page = File.ReadAllText(Path.Combine(folder, "Default.aspx"));
            string vb = File.ReadAllText(Path.Combine(folder, "Default.aspx.vb"));
            foreach (string test in new string[] { "Count_TC", "Place_TC" })
            {
                StringAssert.Contains("ID=\"Button_" + test + "\"", page);
                StringAssert.Contains("ID=\"TextBox_" + test + "\"", page);
                StringAssert.Contains("Handles Button_" + test + ".Click", vb);
            }
            StringAssert.DoesNotContain("Name_TC", page);
            StringAssert.Contains("Dim clToTest As New Shop.Orders_NU.Order_Fixture()", vb);
            // Besides the page, the folder must hold Shop.dll and a ShopTests.nunit project naming
            // ShopTests.dll by a bare relative path.
            Assert.IsTrue(File.Exists(Path.Combine(folder, "Shop.dll")));
            StringAssert.Contains("<assembly path=\"ShopTests.dll\" />", File.ReadAllText(Path.Combine(folder, "ShopTests.nunit")));
            // The test machine is expected to lack IIS, so the handler logs that and still ends
            // with the folder hint.
            CollectionAssert.Contains(Lines(), "IIS not found!");
            Assert.AreEqual("Open Test Files Folder.", Lines()[Lines().Count - 1]);

            // Smoke_Fixture has no namespace, so the page code must create it by its bare name.
            Drop(Find(Left, "Smoke_Fixture"));
            Right.Nodes[0].Nodes[0].Checked = true;
            Click("menu_CreateTestFiles_Click");
            StringAssert.Contains("Dim clToTest As New Smoke_Fixture()", File.ReadAllText(Path.Combine(ClassFolder("Smoke_Fixture"), "Default.aspx.vb")));

            // Order is a plain class, not a fixture, so generation must be refused: the message
            // list then holds just the refusal and the class folder stays without files.
            Load(Data("Shop.dll"));
            Drop(Find(Left, "Shop.Orders.Order"));
            Click("menu_CreateTestFiles_Click");
            CollectionAssert.AreEqual(new string[] { "Cannot select this item for class library." }, Lines());
            Assert.IsEmpty(Directory.GetFiles(ClassFolder("Shop.Orders.Order")));
        }
    }
}
