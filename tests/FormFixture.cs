using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using NUnit.Framework;

namespace TestCodeGen.Tests
{
    /// <summary>
    /// Base of the tests: a shown Form1 whose private handlers and controls are reached through
    /// reflection, the libraries that the test project builds into data/, and answers to the
    /// modal dialogs that the handlers open.
    /// </summary>
    public abstract class FormFixture
    {
        protected Form1 form;
        protected List<string> dialogs = new List<string>();

        [SetUp]
        public void ShowForm()
        {
            dialogs.Clear();
            form = new Form1();
            using (AnswerDialogs(null))
            {
                form.Show();
                Application.DoEvents();
            }
        }

        [TearDown]
        public void CloseForms()
        {
            List<Form> open = new List<Form>();
            foreach (Form f in Application.OpenForms)
                open.Add(f);
            foreach (Form f in open)
                f.Dispose();
            // The jobs write beside the program, which under nunit-console is the console's folder.
            foreach (string name in new string[] { "Shop.Orders.Order", "Shop.Orders.Basket", "Label", "Shop.Orders_NU.Order_Fixture", "Smoke_Fixture" })
                if (Directory.Exists(ClassFolder(name)))
                    Directory.Delete(ClassFolder(name), true);
            File.Delete(Path.Combine(Application.StartupPath, "Dump_Shop.xml"));
        }

        protected static string Data(string name)
        {
            return Path.Combine(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "data"), name);
        }

        protected static string ClassFolder(string className)
        {
            return Path.Combine(Application.StartupPath, className);
        }

        protected T Get<T>(string field)
        {
            return (T)typeof(Form1).GetField(field, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
        }

        protected TreeView Left { get { return Get<TreeView>("treeView1"); } }
        protected TreeView Right { get { return Get<TreeView>("treeView2"); } }
        protected ListBox Messages { get { return Get<ListBox>("listBox1"); } }

        protected List<string> Lines()
        {
            List<string> lines = new List<string>();
            foreach (object line in Messages.Items)
                lines.Add(line.ToString());
            return lines;
        }

        /// <summary>Runs a private event handler of Form1.</summary>
        protected void Handle(string handler, object sender, EventArgs e)
        {
            typeof(Form1).GetMethod(handler, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, new object[] { sender, e });
        }

        /// <summary>Runs a handler of Form1 as a click on its menu item does.</summary>
        protected void Click(string handler)
        {
            Handle(handler, null, EventArgs.Empty);
        }

        /// <summary>"Load .NET Assembly" with the library picked in its file dialog.</summary>
        protected void Load(string library)
        {
            using (AnswerDialogs(library))
                Click("menu_LoadAssembly_Click");
        }

        /// <summary>Drops a node on the right tree, as the drag from the left tree ends.</summary>
        protected void Drop(TreeNode node)
        {
            Handle("treeView_DragDrop", Right, new DragEventArgs(new DataObject(node), 0, 0, 0, DragDropEffects.Move, DragDropEffects.Move));
        }

        protected static TreeNode Find(TreeView tree, string name)
        {
            return tree.Nodes.Find(name, true)[0];
        }

        protected Timer AnswerDialogs(string fileName)
        {
            return AnswerDialogs(fileName, false);
        }

        /// <summary>
        /// Until disposed, answers each modal dialog: a file dialog gets fileName, and the default
        /// button (or, with cancel, the Cancel button) is pressed. The dialogs' titles are kept in dialogs.
        /// </summary>
        protected Timer AnswerDialogs(string fileName, bool cancel)
        {
            Timer timer = new Timer();
            timer.Interval = 100;
            timer.Tick += delegate
            {
                foreach (Form dialog in Application.OpenForms)
                    if (dialog.Modal)
                    {
                        foreach (Control c in dialog.Controls)
                            if (c.GetType() == typeof(ComboBox) && ((ComboBox)c).DropDownStyle == ComboBoxStyle.DropDown)
                                c.Text = fileName;
                        dialogs.Add(dialog.Text);
                        ((Button)(cancel ? dialog.CancelButton : dialog.AcceptButton)).PerformClick();
                        return;
                    }
            };
            timer.Start();
            return timer;
        }
    }
}
