/*
 * Drives a two-tree Windows Forms workflow that builds NUnit test material from a .NET assembly.
 * Actions.LoadAssembly fills the left tree. A class node dragged to the right tree is copied,
 * without nested classes, under a new root whose Tag holds the assembly path. The two right-side
 * menu commands load that assembly again and match the checked member nodes to reflection members.
 * They then hand these to Actions, which writes files into a folder named after the class under
 * the start-up path: test source with a Visual Studio project, or an NUnit project, a web page and
 * copied dlls. Each step reports its progress through Panel into the bottom list box.
 */
using System;
using System.Text;
using System.IO;
using System.Configuration;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using System.Reflection;
using System.Diagnostics;
using System.Collections.Specialized;

namespace TestCodeGen
{
	/// <summary>
	/// Main window: the left tree holds the loaded assembly, the right tree holds the one class
	/// picked for generation, and a log list sits below both.
	/// </summary>
	public class Form1 : System.Windows.Forms.Form
	{
		/// <summary>
		/// Container for the context menus, image list and tool tip; Dispose releases it.
		/// </summary>
		private System.ComponentModel.IContainer components;
		/// <summary>
		/// Left tree; its single root's Tag is the loaded assembly's path, which the dump and drop
		/// handlers read.
		/// </summary>
		private System.Windows.Forms.TreeView treeView1;
		/// <summary>
		/// Its keys ("class.ico", "method.ico", "property.ico", "nu.ico", ...) also act as node
		/// kinds: every handler tells classes from members by comparing ImageKey with these
		/// strings.
		/// </summary>
		private System.Windows.Forms.ImageList imageList1;
		/// <summary>
		/// Right tree with check boxes; it holds one root for the assembly, and that root holds the
		/// dropped class, whose checked member nodes choose what gets generated.
		/// </summary>
		private System.Windows.Forms.TreeView treeView2;
		private System.Windows.Forms.SplitContainer splitContainer1;
		private System.Windows.Forms.ContextMenuStrip contextMenuSX;
		private System.Windows.Forms.ToolStripMenuItem menu_LoadAssembly;
		private System.Windows.Forms.ContextMenuStrip contextMenuDX;
		/// <summary>
		/// Progress log; Panel appends to it and the Dump menu saves its lines to a text file.
		/// </summary>
		private System.Windows.Forms.ListBox listBox1;
		private System.Windows.Forms.ContextMenuStrip contextMenuBottom;
		private System.Windows.Forms.ToolTip toolTip1;
		private System.Windows.Forms.ToolStripMenuItem menu_LegendSX;
		private System.Windows.Forms.ToolStripMenuItem menu_LegendDX;
        private ToolStripMenuItem menu_CreateTestFiles;
        private FolderBrowserDialog folderBrowserDialog1;
        private ToolStripMenuItem menu_DumpDllInfo;
        private SplitContainer splitContainer2;
        private ToolStripMenuItem menu_CleanAll;
        private ToolStripMenuItem dumpToolStripMenuItem;
        private ToolStripMenuItem createTestTemplateToolStripMenuItem;

        //Check NUnit installed
        private void Form1_Load(object sender, EventArgs e)
        {
            // The install folder comes from the application configuration file and must end with a
            // backslash, because the dll's relative path is simply appended to it.
            NameValueCollection appSettings = ConfigurationManager.AppSettings;

            String NUnitPath = appSettings["NUnitFrameworkInstall"];
            NUnitPath += @"bin\nunit.framework.dll";

            // If the setting is missing, null plus the string leaves only the relative path
            // "bin\nunit.framework.dll", which File.Exists checks against the current directory.
            if (!File.Exists(NUnitPath))
            {
                MessageBox.Show("NUnit Framework not installed.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);

                this.Close();
            }
        }
        

		public Form1()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

            // Sets only the UI thread's culture, so number and date text produced on this thread
            // follows Italian formatting.
            Thread.CurrentThread.CurrentCulture = System.Globalization.CultureInfo.CreateSpecificCulture("it-IT");
		}
		
		private void menu_LoadAssembly_Click(object sender, EventArgs e)
		{
			// Actions.LoadAssembly fills treeView1 itself and returns its messages joined with
			// ';'.
			string results = Actions.LoadAssembly(treeView1);

            this.listBox1.Items.Clear();
            string[] msg = results.Split(';');
            bool step2 = false;
            foreach (string s in msg)
            {
                this.Panel(Color.Lime, s);

                // The next-step hint appears only if at least one message is neither empty nor the
                // cancel text. For example, "Load Assembly cancel by user.;" splits into that text
                // and "", so no hint is shown.
                if (s != "Load Assembly cancel by user." && s != "")
                    step2 = true;
            }
            
            if(step2)
                this.Panel(Color.Lime, "STEP 2: Drag and drop Class from left side to right side.");

            // Only the root is expanded, so the class nodes beneath it are visible and ready to
            // drag.
            if(this.treeView1.Nodes.Count != 0)
                this.treeView1.Nodes[0].Expand();
		}

        private void menu_DumpDllInfo_Click(object sender, EventArgs e)
        {
            if (this.treeView1.Nodes.Count == 0)
                MessageBox.Show("Load an Assembly before.", "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
            else
            { //DUMP
                // The root's Tag holds the full path of the assembly that was loaded.
                String dumpTarget = this.treeView1.Nodes[0].Tag.ToString();

                string xmlPath = Actions.AssemblyMembersInfoToXML(dumpTarget);
                
                this.listBox1.Items.Clear();
                listBox1.ForeColor = Color.Lime;
                this.Panel(Color.Lime,"Dump file done: " + xmlPath);

                // An empty path means no file was written; the message above is still logged, but
                // nothing is opened.
                if(xmlPath !="")
                    this.OpenInDesktop(xmlPath);
            }
        }

        //Legend - Left side
        private void menu_LegendSX_Click(object sender, EventArgs e)
        {
            // Each click opens a new, modeless legend window.
            Form3 f3 = new Form3();
            f3.Show();
        }

        //DRAG AND DROP from TreeView 1 to TreeView2
        private void treeView_ItemDrag(object sender, ItemDragEventArgs e)
		{
            //sender = TreeView1 or TreeView2
			DoDragDrop(e.Item, DragDropEffects.Move);
		}

        // Set the target drop effect to the effect specified in the ItemDrag event handler.
        private void treeView_DragEnter(object sender, DragEventArgs e)
		{
				// Every drag over either tree is accepted as a move; the drop handler decides what
				// is actually allowed.
				e.Effect = DragDropEffects.Move;
        }

        // Handle the dropped node on the DragDrop event.
        private void treeView_DragDrop(object sender, DragEventArgs e)
		{
			// Retrieve the node that was dragged.
			if (e.Data.GetDataPresent("System.Windows.Forms.TreeNode",false))
			{
				// Both trees share this handler, so a node dropped on either tree ends up in
				// treeView2.
				TreeNode draggedNode = (TreeNode)e.Data.GetData("System.Windows.Forms.TreeNode");

                //check node selected
                if (draggedNode.ImageKey == "class.ico")
                { //Class Item
                    // Works on a copy with nested classes stripped, so the left tree keeps its
                    // nodes unchanged.
                    TreeNode ClassItemNode = CallRemoveClassesFromTargetTestNode(draggedNode);

                    // Clears treeView2 and gives it a new root built from the left root's path. A
                    // loaded assembly in treeView1 is therefore required, and each drop replaces
                    // the class dropped before it.
                    this.CreateRootNode(this.treeView1.Nodes[0].Tag.ToString());

                    TreeNode ItemNodeTarget = this.treeView2.Nodes[0];

                    // The copy belongs to no tree, so in practice the class is added when the new
                    // root is still empty. It is cloned once more so the copy from the previous
                    // step is never shared.
                    if ((ItemNodeTarget.TreeView != ClassItemNode.TreeView) && (ItemNodeTarget.Nodes.Count == 0))
                    {
                        ItemNodeTarget.Nodes.Add((TreeNode)ClassItemNode.Clone());
                    
                        ItemNodeTarget.ExpandAll();

                        //Create Dir for menu TestCodeGeneretion - Write file TestClassName.cs
                        // The folder, named after the full class name, sits under the application
                        // start-up path, and CreateDirectory does nothing if it already exists.
                        System.IO.Directory.CreateDirectory(Application.StartupPath + @"\" + ItemNodeTarget.Nodes[0].Name);
                    }

                    listBox1.Items.Clear();
                    listBox1.ForeColor = Color.Lime;
                    this.Panel(Color.Lime, "Class dragged !");
                    this.Panel(Color.Lime, "STEP 3: Check class members nodes wanted.");
                    this.Panel(Color.Lime, "STEP 4: Right click on right side and select action needed(*) from context menù.");
                    this.Panel(Color.Lime, "(*)");
                    this.Panel(Color.Lime, "-First option:");
                    this.Panel(Color.Lime, "If you load .NET Assembly with members to test, you can create NUnit source code on VS project,");
                    this.Panel(Color.Lime, "after that you can valorize a variables and compile the project generating NUnit assembly.");
                    this.Panel(Color.Lime, "-Second option:");
                    this.Panel(Color.Lime, "If you load NUnit assembly, you can create NUnit project for run test cases with NUnit GUI (windows application)");
                    this.Panel(Color.Lime, "and create a Web application test client for run the same test cases from a different enviroment.");
                }
                else
                {
                    listBox1.Items.Clear();
                    listBox1.ForeColor = Color.Lime;
                    this.Panel(Color.Lime, "You can drag and drop only Class node.");
                }
			}
		}

        //TreeNode for treeview2
        private void CreateRootNode(String asmTargetName)
        {
            // An empty path leaves treeView2 as it is.
            if (asmTargetName == String.Empty)
                    return;

            FileInfo fInfo = new FileInfo(asmTargetName);

            if (fInfo == null)
                return;

            TreeNode node = new TreeNode(fInfo.Name);
            // The later generation commands read this Tag and pass it to Assembly.LoadFrom.
            node.Tag = fInfo.FullName;
            node.ToolTipText = fInfo.FullName;
            node.ImageKey = "ico2359.ico";
            node.SelectedImageKey = "ico2359.ico";

            // Clearing first keeps the rule that treeView2 holds exactly one root.
            this.treeView2.Nodes.Clear();
            this.treeView2.Nodes.Add(node);
        }
       //Call recursive method to remove nested classes from class item
       private TreeNode CallRemoveClassesFromTargetTestNode(TreeNode Node)
        {
            // Clone copies the whole subtree, so the removals below never touch the dragged node.
            TreeNode newNode = (TreeNode)Node.Clone();

            this.RemoveClassesFromTargetTestNode(newNode);

            return newNode;
        }

       //Recursive Function that remove nested classes from class item
       private void RemoveClassesFromTargetTestNode(TreeNode Node)
        {
            // Walks backwards so that removing a child does not shift the children still to be
            // visited. For children [method, class, property], index 2 is visited first, then the
            // class at index 1 is removed, then index 0 is visited.
            for (int i = Node.Nodes.Count - 1; i >= 0; i--)
            {
                TreeNode current = Node.Nodes[i];

                // A removed class node takes its whole subtree with it, so nothing beneath it is
                // searched.
                if (current.ImageKey == "class.ico")
                {
                    Node.Nodes.Remove(current);
                }
                else
                {
                    if (current.Nodes.Count != 0)
                        this.RemoveClassesFromTargetTestNode(current);
                }
            }
        }

       //Nodes selected for target dll
        private void treeView2_AfterCheck(object sender, TreeViewEventArgs e)
        {
            // Setting a child's Checked raises AfterCheck for that child as well, so one click
            // spreads through the entire subtree below the clicked node.
            if (e.Node.Checked)
            {
                foreach (TreeNode node in e.Node.Nodes)
                {
                    node.Checked = true;
                }
            }
            else
            {
                foreach (TreeNode node in e.Node.Nodes)
                {
                    node.Checked = false;
                }
            }
        }

        //After NUnit TestCode generation you can extend your treeview2 with NUnit targeted dll
        private void menu_CleanAll_Click(object sender, EventArgs e)
        {
            // Once the tree is empty, both generation commands stop with the drag-and-drop hint.
            this.treeView2.Nodes.Clear();
        }



        //Legend - Right Side
        private void menu_LegendDX_Click(object sender, EventArgs e)
        {
            Form3 f3 = new Form3();
            f3.Show();
        } 

        #region "LABEL PROGRESS" string message on Forms

        //---------- NUNIT and WEBAPP TEST FILES GENERATION ----------
        //Create NUnit test source file and Visual Studio project
        private void createTestTemplateToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Makes the test source and Visual Studio project for each class that is not a test
            // fixture. The ToolTipText "TestFixtureAttribute" marks classes that come from an
            // NUnit assembly.
            this.listBox1.Items.Clear();

            if (this.treeView2.Nodes.Count == 0)
            {
                this.Panel(Color.Lime, "Drag and drop class node from left side to rigth side.");
                return;
            }

            // The assembly is loaded from the path kept in the root's Tag by CreateRootNode.
            System.Reflection.Assembly asm = Assembly.LoadFrom(this.treeView2.Nodes[0].Tag.ToString()); 


            foreach (TreeNode classNode in this.treeView2.Nodes[0].Nodes)
            {
                if (classNode.ImageKey == "class.ico" && classNode.ToolTipText != "TestFixtureAttribute")
                {
                    string fileAndPath = classNode.Tag.ToString();
                    string className = classNode.Name;
                    //Test Files Folder
                    string fileTargetPath = Application.StartupPath + @"\" + classNode.Name;

                    // An empty string means the class folder was emptied; any other text is an
                    // error, and the whole command stops.
                    string msgError = Actions.DeleteAllContentsFolderTarget(fileTargetPath);

                    if (msgError != "")
                    {
                        this.Panel(Color.Lime, msgError);
                        return;
                    }


                    // The node Name is the full type name, so GetType can find the type in the
                    // loaded assembly.
                    Type t = asm.GetType(className);

                    StringBuilder contentItemCS = new StringBuilder();
                    Actions.CSHeader(contentItemCS, className);

                    //MEMBERS SELECTED

                    foreach (TreeNode memberNode in classNode.Nodes)
                    {
                        //method selected?
                        if (memberNode.ImageKey == "method.ico" && memberNode.Checked)
                        {
                            // Overloads share the name: the one taken has the return node (when
                            // its type has a full name) and then its parameter types in the
                            // tooltips of the node's children.
                            MethodInfo mi = null;
                            // Only public instance methods declared on this type itself are
                            // considered. If several methods match, the last one wins, and mi
                            // stays null when none does.
                            foreach (MethodInfo m in t.GetMethods(BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public))
                            {
                                // c counts the child nodes the signature accounts for; it starts
                                // at 1 for the return node. Take int Foo(int a, string b):
                                // Nodes[1] and Nodes[2] must have the tooltips "System.Int32" and
                                // "System.String", and c ends at 3, which must equal Nodes.Count.
                                int c = m.ReturnType.FullName != null ? 1 : 0;
                                bool same = m.Name == memberNode.Name;
                                // Parameters typed by a generic type parameter have no FullName,
                                // so they are left out of the comparison.
                                foreach (ParameterInfo p in m.GetParameters())
                                    if (p.ParameterType.FullName != null)
                                        same = same && c < memberNode.Nodes.Count && memberNode.Nodes[c++].ToolTipText == p.ParameterType.FullName;
                                if (same && c == memberNode.Nodes.Count)
                                    mi = m;
                            }
                            // "myClToTest" is the variable name used for the instance under test
                            // in the generated code.
                            Actions.CSMemberBody(contentItemCS, mi, "myClToTest", memberNode);
                        }
                        //property selected?
                        if (memberNode.ImageKey == "property.ico" && memberNode.Checked)
                        {
                            // Indexers share the name Item, so the type in the tooltip is matched too.
                            PropertyInfo pi = Array.Find(t.GetProperties(), delegate(PropertyInfo p) { return p.Name == memberNode.Name && p.PropertyType.FullName == memberNode.ToolTipText; });

                            // pi is null when no property matches both the name and the type.
                            Actions.CSMemberBody(contentItemCS, pi, "myClToTest", memberNode);
                        }
                    }
                    //TARGET TESTCODE CLOSE 
                    Actions.CSFooter(contentItemCS, fileTargetPath, className);

                    this.Panel(Color.Lime, "Created NUnitTest_.cs.");


                    //PROJECT CREATION TO BE COMPILED FOR NUNIT TEST DLL
                    msgError = Actions.CreateVSProject(className, fileAndPath);


                    // Only this exact success text counts as success; any other text is shown in
                    // red as an error.
                    if (msgError == "Visual Studio project created.")
                    {
                        //Open VS project
                        try
                        {
                            // Opens the new project in the program associated with .csproj files;
                            // a failure is only logged.
                            Process.Start(fileTargetPath + @"\NUnitTest_" + className + ".csproj");
                        }
                        catch (Exception err)
                        {
                            this.Panel(Color.Red, err.Message);
                        }

                        this.Panel(Color.Lime, "STEP 5: Edit and build Visual Studio project.");
                        this.Panel(Color.Lime, "STEP 6: Reload NUnit test cases assembly on right side,");
                        this.Panel(Color.Lime, "drag it in rigth side, and select second option from contex menù");
                        this.Panel(Color.Lime, "in order to generate NUnit GUI project file and test client Web Application.");
                    }
                    else
                        this.Panel(Color.Red, msgError);
                }
                else if (classNode.ImageKey == "class.ico" && classNode.ToolTipText == "TestFixtureAttribute")
                {
                    // Reaching a fixture class stops the whole loop, so classes listed after it
                    // are not processed.
                    this.Panel(Color.Lime, "Cannot select this item for test case assembly.");
                    return;
                }
            }
        }


        //---------- NUNIT PROJECT and WebApplication GENERATION ----------
        private void menu_CreateTestFiles_Click(object sender, EventArgs e)
        {
            // The reverse of the command above: it handles only classes marked as test fixtures,
            // meaning an NUnit test assembly was loaded.
            this.listBox1.Items.Clear();

            if (this.treeView2.Nodes.Count == 0)
            {
                this.Panel(Color.Lime, "Drag and drop class node from left side to rigth side.");
                return;
            }
           

            System.Reflection.Assembly asm = Assembly.LoadFrom(this.treeView2.Nodes[0].Tag.ToString()); 

            //Check all Class of yours Item
            foreach (TreeNode itemRootNode in this.treeView2.Nodes[0].Nodes)
            {
                if (itemRootNode.ImageKey == "class.ico" && itemRootNode.ToolTipText == "TestFixtureAttribute")
                {
                    string className = itemRootNode.Name;
                    string filesTargetPath = Application.StartupPath + @"\" + itemRootNode.Name;

                    StringBuilder contentItemASPX = new StringBuilder();
                    // Page markup and code-behind are built side by side, and a body is added to
                    // both for each chosen method.
                    Actions.ASPXHeader(contentItemASPX, className);

                    StringBuilder contentItemCBehind = new StringBuilder();
                    Actions.CBehindHeader(contentItemCBehind);

                    Type mytype = asm.GetType(itemRootNode.Name);

                    //Member nodes of class Item
                    foreach (TreeNode methodNodeChildren in itemRootNode.Nodes)
                    {
                        
                        //Console itemRootNode member info
                        // The page uses only the name, so the first method of that name is taken
                        // even when it has overloads.
                        MethodInfo miMyType = Array.Find(mytype.GetMethods(), delegate(MethodInfo m) { return m.Name == methodNodeChildren.Name; });

                        // Only checked nodes with the "nu.ico" key produce page entries; the
                        // method lookup above runs for every child node anyway.
                        if (methodNodeChildren.ImageKey == "nu.ico" && methodNodeChildren.Checked)
                        {

                            Actions.ASPXBody(contentItemASPX, miMyType);
                            Actions.CBehindBody(contentItemCBehind, miMyType, className);
                        }
                    }

                    Actions.ASPXFooter(contentItemASPX, filesTargetPath);
                    Actions.CBehindFooter(contentItemCBehind, filesTargetPath);

                    this.Panel(Color.Lime, "Created NUnitTest_.cs.");
                    this.Panel(Color.Lime, "Created TMSImport_.xml.");
                    this.Panel(Color.Lime, "Created Default.aspx, Default.aspx.vb.");


                    //---------- COPY NUNIT DLL ----------
                    
                    FileInfo fi = new FileInfo(asm.Location);
                    // Counts every file in the assembly's folder, not only dlls, when deciding
                    // which message to show.
                    if (fi.Directory.GetFiles().Length != 0)
                    {
                        foreach (FileInfo fiDll in fi.Directory.GetFiles())
                        {
                            //filter file .dll
                            if (fiDll.Name.Split('.')[fiDll.Name.Split('.').Length - 1] == "dll")
                                File.Copy(fiDll.FullName, filesTargetPath + @"\" + fiDll.Name, true);
                        }

                        this.Panel(Color.Lime, "Copied all dll compiled from Visual Studio project.");
                    }
                    else
                        this.Panel(Color.Lime, "Not found dll into Visual Studio project. Do you have compiled the project?");
                    //////////////////


                    //---------- NUNIT PROJECT ----------
                    FileInfo fitm = new FileInfo(itemRootNode.Tag.ToString());

                    //Create NUnit project at once
                    String projName = Actions.CreateNUnitProj(filesTargetPath, fitm.Name);
                    // An empty name means the NUnit project was not created; otherwise it is the
                    // project file, which is then opened.
                    if (projName != "")
                    {
                        this.Panel(Color.Lime, "Created NUnit project.");

                        this.OpenInDesktop(projName);

                        this.Panel(Color.Lime, "Run NUnit project.");
                    }
                    else
                        this.Panel(Color.Red, "Fail to create NUnit project.");
                    //////////////////


                    //---------- NUNIT WEB APP ----------
                    String start = Actions.CreateWebApp(className, filesTargetPath);

                    // Any return value other than this exact text counts as success.
                    if (start != "IIS not found!")
                    {
                        this.Panel(Color.Lime, "Created http://localhost/" + className);

                        // Blocks the UI thread for five seconds before the page URL is opened.
                        Thread.Sleep(5000);

                        this.OpenInDesktop("http://localhost/" + className + "/Default.aspx");
                    }
                    else
                        this.Panel(Color.Red, "IIS not found!");
                    //////////////////


                    this.OpenInDesktop(filesTargetPath);

                    this.Panel(Color.Lime, "Open Test Files Folder.");
                }
                else if (itemRootNode.ImageKey == "class.ico" && itemRootNode.ToolTipText != "TestFixtureAttribute")
                {
                    this.Panel(Color.Lime, "Cannot select this item for class library.");
                    return;
                }
            }
        }

        #endregion

        //Panel info function
        private void Panel(Color col, String msg)
        {
            // A ListBox has one ForeColor, so the colour given here repaints every line, not only
            // the new one.
            listBox1.ForeColor = col;

            this.listBox1.Items.Add(msg);

            // Selecting the newest line scrolls it into view; the count test always passes after
            // the Add above.
            if (this.listBox1.Items.Count >= 1)
                this.listBox1.SetSelected(this.listBox1.Items.Count - 1, true);
        }


        //Opens a file, folder or URL in its desktop program; a failure is only reported
        private void OpenInDesktop(String target)
        {
            try
            {
                // Process.Start hands a file, folder or URL to the shell's associated program.
                Process.Start(target);
            }
            catch (Exception err)
            {
                this.Panel(Color.Red, err.Message);
            }
        }

        private void cleanAllToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            // Only the log is cleared; the trees stay as they are.
            this.listBox1.Items.Clear();
        }

        private void dumpToolStripMenuItem_Click(object sender, EventArgs e)
        {
            SaveFileDialog saveFileDialog = new SaveFileDialog();
            saveFileDialog.Title = "Save Log File";
            // Suggests a file named after the product, with the .txt extension.
            saveFileDialog.FileName = Application.ProductName + ".txt";
            if (saveFileDialog.ShowDialog() == DialogResult.OK)
            {
                StreamWriter sw = new StreamWriter(saveFileDialog.FileName);

                StringBuilder sb = new StringBuilder();
                ListBox.ObjectCollection ol = this.listBox1.Items;
                foreach (Object o in ol)
                {
                    // Writes one line per log entry, each ending in "\n" only, with the text and
                    // in the order the entries appear in the list.
                    sb.Append(o.ToString() + "\n");
                }

                sw.Write(sb);

                // Closing flushes the buffered text to disk.
                sw.Close();

                this.Panel(Color.Lime, "Dump Log file done!");
            }
        }

        
        #region Windows Form Designer generated code
		/// <summary>
		/// Clean of all resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Managed components are released only on an explicit Dispose, not when called from a
			// finalizer.
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			// The base Form then releases the window handle and the child controls.
			base.Dispose( disposing );
		}

		#region Code Generated by the Designer
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Form1));
            this.treeView1 = new System.Windows.Forms.TreeView();
            this.contextMenuSX = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.menu_LoadAssembly = new System.Windows.Forms.ToolStripMenuItem();
            this.menu_DumpDllInfo = new System.Windows.Forms.ToolStripMenuItem();
            this.menu_LegendSX = new System.Windows.Forms.ToolStripMenuItem();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.treeView2 = new System.Windows.Forms.TreeView();
            this.contextMenuDX = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.createTestTemplateToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.menu_CreateTestFiles = new System.Windows.Forms.ToolStripMenuItem();
            this.menu_CleanAll = new System.Windows.Forms.ToolStripMenuItem();
            this.menu_LegendDX = new System.Windows.Forms.ToolStripMenuItem();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.listBox1 = new System.Windows.Forms.ListBox();
            this.contextMenuBottom = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.dumpToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.folderBrowserDialog1 = new System.Windows.Forms.FolderBrowserDialog();
            this.splitContainer2 = new System.Windows.Forms.SplitContainer();
            ToolStripMenuItem menu_CleanAllBotton = new System.Windows.Forms.ToolStripMenuItem();
            this.contextMenuSX.SuspendLayout();
            this.contextMenuDX.SuspendLayout();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.contextMenuBottom.SuspendLayout();
            this.splitContainer2.Panel1.SuspendLayout();
            this.splitContainer2.Panel2.SuspendLayout();
            this.splitContainer2.SuspendLayout();
            this.SuspendLayout();
            // 
            // menu_CleanAllBotton
            // 
            menu_CleanAllBotton.Name = "menu_CleanAllBotton";
            menu_CleanAllBotton.Size = new System.Drawing.Size(126, 22);
            menu_CleanAllBotton.Text = "Clean All";
            menu_CleanAllBotton.Click += new System.EventHandler(this.cleanAllToolStripMenuItem1_Click);
            // 
            // treeView1
            // 
            this.treeView1.AllowDrop = true;
            this.treeView1.CausesValidation = false;
            this.treeView1.ContextMenuStrip = this.contextMenuSX;
            this.treeView1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.treeView1.ImageIndex = 0;
            this.treeView1.ImageList = this.imageList1;
            this.treeView1.Location = new System.Drawing.Point(0, 0);
            this.treeView1.Name = "treeView1";
            this.treeView1.SelectedImageIndex = 0;
            this.treeView1.ShowNodeToolTips = true;
            this.treeView1.Size = new System.Drawing.Size(296, 360);
            this.treeView1.TabIndex = 0;
            this.toolTip1.SetToolTip(this.treeView1, "Right Click for menù");
            this.treeView1.DragDrop += new System.Windows.Forms.DragEventHandler(this.treeView_DragDrop);
            this.treeView1.DragEnter += new System.Windows.Forms.DragEventHandler(this.treeView_DragEnter);
            this.treeView1.ItemDrag += new System.Windows.Forms.ItemDragEventHandler(this.treeView_ItemDrag);
            // 
            // contextMenuSX
            // 
            this.contextMenuSX.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menu_LoadAssembly,
            this.menu_DumpDllInfo,
            this.menu_LegendSX});
            this.contextMenuSX.Name = "contextMenuStrip1";
            this.contextMenuSX.Size = new System.Drawing.Size(183, 70);
            // 
            // menu_LoadAssembly
            // 
            this.menu_LoadAssembly.Name = "menu_LoadAssembly";
            this.menu_LoadAssembly.Size = new System.Drawing.Size(182, 22);
            this.menu_LoadAssembly.Text = "&Load .NET Assembly";
            this.menu_LoadAssembly.ToolTipText = "Load dll to test or NUnit TestCase dll.";
            this.menu_LoadAssembly.Click += new System.EventHandler(this.menu_LoadAssembly_Click);
            // 
            // menu_DumpDllInfo
            // 
            this.menu_DumpDllInfo.Name = "menu_DumpDllInfo";
            this.menu_DumpDllInfo.Size = new System.Drawing.Size(182, 22);
            this.menu_DumpDllInfo.Text = "&Dump Dll Info";
            this.menu_DumpDllInfo.ToolTipText = "Create a file with description of dll members.";
            this.menu_DumpDllInfo.Click += new System.EventHandler(this.menu_DumpDllInfo_Click);
            // 
            // menu_LegendSX
            // 
            this.menu_LegendSX.Name = "menu_LegendSX";
            this.menu_LegendSX.Size = new System.Drawing.Size(182, 22);
            this.menu_LegendSX.Text = "L&egend";
            this.menu_LegendSX.Click += new System.EventHandler(this.menu_LegendSX_Click);
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList1.Images.SetKeyName(0, "class.ico");
            this.imageList1.Images.SetKeyName(1, "method.ico");
            this.imageList1.Images.SetKeyName(2, "property.ico");
            this.imageList1.Images.SetKeyName(3, "param.ico");
            this.imageList1.Images.SetKeyName(4, "field.ico");
            this.imageList1.Images.SetKeyName(5, "nu.ico");
            this.imageList1.Images.SetKeyName(6, "ico2359.ico");
            // 
            // treeView2
            // 
            this.treeView2.AllowDrop = true;
            this.treeView2.CausesValidation = false;
            this.treeView2.CheckBoxes = true;
            this.treeView2.ContextMenuStrip = this.contextMenuDX;
            this.treeView2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.treeView2.ImageIndex = 0;
            this.treeView2.ImageList = this.imageList1;
            this.treeView2.LabelEdit = true;
            this.treeView2.Location = new System.Drawing.Point(0, 0);
            this.treeView2.Name = "treeView2";
            this.treeView2.SelectedImageIndex = 0;
            this.treeView2.ShowNodeToolTips = true;
            this.treeView2.Size = new System.Drawing.Size(303, 360);
            this.treeView2.TabIndex = 1;
            this.toolTip1.SetToolTip(this.treeView2, "Right Click for menù");
            this.treeView2.AfterCheck += new System.Windows.Forms.TreeViewEventHandler(this.treeView2_AfterCheck);
            this.treeView2.DragDrop += new System.Windows.Forms.DragEventHandler(this.treeView_DragDrop);
            this.treeView2.DragEnter += new System.Windows.Forms.DragEventHandler(this.treeView_DragEnter);
            this.treeView2.ItemDrag += new System.Windows.Forms.ItemDragEventHandler(this.treeView_ItemDrag);
            // 
            // contextMenuDX
            // 
            this.contextMenuDX.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.createTestTemplateToolStripMenuItem,
            this.menu_CreateTestFiles,
            this.menu_CleanAll,
            this.menu_LegendDX});
            this.contextMenuDX.Name = "contextMenuStrip2";
            this.contextMenuDX.Size = new System.Drawing.Size(304, 92);
            // 
            // createTestTemplateToolStripMenuItem
            // 
            this.createTestTemplateToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("createTestTemplateToolStripMenuItem.Image")));
            this.createTestTemplateToolStripMenuItem.Name = "createTestTemplateToolStripMenuItem";
            this.createTestTemplateToolStripMenuItem.Size = new System.Drawing.Size(303, 22);
            this.createTestTemplateToolStripMenuItem.Text = "&Create NUnit TestCase code and VS Project";
            this.createTestTemplateToolStripMenuItem.ToolTipText = "Available only if dll to test is loaded, create VisualStudio project with source" +
    " code for NUnit TestCase.";
            this.createTestTemplateToolStripMenuItem.Click += new System.EventHandler(this.createTestTemplateToolStripMenuItem_Click);
            // 
            // menu_CreateTestFiles
            // 
            this.menu_CreateTestFiles.Image = ((System.Drawing.Image)(resources.GetObject("menu_CreateTestFiles.Image")));
            this.menu_CreateTestFiles.Name = "menu_CreateTestFiles";
            this.menu_CreateTestFiles.Size = new System.Drawing.Size(303, 22);
            this.menu_CreateTestFiles.Text = "C&reate NUnit GUI project and WebApplication";
            this.menu_CreateTestFiles.ToolTipText = "Available only if NUnit TestCase dll is loaded, create NUnit GUI project and Web" +
    "Application page based on TestCase. ";
            this.menu_CreateTestFiles.Click += new System.EventHandler(this.menu_CreateTestFiles_Click);
            // 
            // menu_CleanAll
            // 
            this.menu_CleanAll.Name = "menu_CleanAll";
            this.menu_CleanAll.Size = new System.Drawing.Size(303, 22);
            this.menu_CleanAll.Text = "Clean &All";
            this.menu_CleanAll.Click += new System.EventHandler(this.menu_CleanAll_Click);
            // 
            // menu_LegendDX
            // 
            this.menu_LegendDX.Name = "menu_LegendDX";
            this.menu_LegendDX.Size = new System.Drawing.Size(303, 22);
            this.menu_LegendDX.Text = "&Legend";
            this.menu_LegendDX.Click += new System.EventHandler(this.menu_LegendDX_Click);
            // 
            // splitContainer1
            // 
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.Location = new System.Drawing.Point(0, 0);
            this.splitContainer1.Name = "splitContainer1";
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.treeView1);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.treeView2);
            this.splitContainer1.Size = new System.Drawing.Size(603, 360);
            this.splitContainer1.SplitterDistance = 296;
            this.splitContainer1.TabIndex = 5;
            // 
            // listBox1
            // 
            this.listBox1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.listBox1.BackColor = System.Drawing.Color.Black;
            this.listBox1.ContextMenuStrip = this.contextMenuBottom;
            this.listBox1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.listBox1.ForeColor = System.Drawing.Color.Lime;
            this.listBox1.FormattingEnabled = true;
            this.listBox1.HorizontalScrollbar = true;
            this.listBox1.Location = new System.Drawing.Point(3, 3);
            this.listBox1.Name = "listBox1";
            this.listBox1.Size = new System.Drawing.Size(597, 121);
            this.listBox1.TabIndex = 2;
            this.toolTip1.SetToolTip(this.listBox1, "Right Click for menù");
            // 
            // contextMenuBottom
            // 
            this.contextMenuBottom.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            menu_CleanAllBotton,
            this.dumpToolStripMenuItem});
            this.contextMenuBottom.Name = "contextMenuStrip3";
            this.contextMenuBottom.Size = new System.Drawing.Size(127, 48);
            // 
            // dumpToolStripMenuItem
            // 
            this.dumpToolStripMenuItem.Name = "dumpToolStripMenuItem";
            this.dumpToolStripMenuItem.Size = new System.Drawing.Size(126, 22);
            this.dumpToolStripMenuItem.Text = "Dump";
            this.dumpToolStripMenuItem.Click += new System.EventHandler(this.dumpToolStripMenuItem_Click);
            // 
            // splitContainer2
            // 
            this.splitContainer2.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.splitContainer2.Location = new System.Drawing.Point(1, 2);
            this.splitContainer2.Name = "splitContainer2";
            this.splitContainer2.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitContainer2.Panel1
            // 
            this.splitContainer2.Panel1.Controls.Add(this.splitContainer1);
            // 
            // splitContainer2.Panel2
            // 
            this.splitContainer2.Panel2.Controls.Add(this.listBox1);
            this.splitContainer2.Size = new System.Drawing.Size(603, 495);
            this.splitContainer2.SplitterDistance = 360;
            this.splitContainer2.TabIndex = 6;
            // 
            // Form1
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(605, 496);
            this.Controls.Add(this.splitContainer2);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "Form1";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Load += new System.EventHandler(this.Form1_Load);
            this.contextMenuSX.ResumeLayout(false);
            this.contextMenuDX.ResumeLayout(false);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.ResumeLayout(false);
            this.contextMenuBottom.ResumeLayout(false);
            this.splitContainer2.Panel1.ResumeLayout(false);
            this.splitContainer2.Panel2.ResumeLayout(false);
            this.splitContainer2.ResumeLayout(false);
            this.ResumeLayout(false);

		}
		#endregion
		#endregion

	}
}
