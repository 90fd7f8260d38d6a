/*
 * Loads a .NET assembly by reflection and turns its public concrete classes into a WinForms tree:
 * class nodes, method nodes with a return node first and then parameter nodes, and property nodes.
 * If the file has no assembly manifest, TlbImp is run to build an interop assembly, which is
 * loaded instead. The other static methods emit text files from reflected members: an XML member
 * dump, NUnit fixture source, an .nunit project, an MSBuild project with AssemblyInfo and
 * .csproj.user, and an ASPX page with VB code-behind deployed to an IIS virtual directory.
 * Generators share a caller-owned StringBuilder that gets a header first, then bodies, then a
 * footer that writes the file. CSMemberBody reads back the tree's child order and node texts, so
 * it depends on the layout RecursiveInspecting builds.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using System.IO;
using System.Reflection;
using System.Diagnostics;
using NUnit.Framework;
using Microsoft.Win32;
using System.DirectoryServices;
using System.Collections.Specialized;
using System.Configuration;

namespace TestCodeGen
{
    /// <summary>
    /// Has only static methods and no fields, so every call works from its arguments and from the
    /// files, registry, configuration and IIS entries it touches.
    /// </summary>
    class Actions
    {
        /// <summary>
        /// Returns a log of steps, each ended by ';', rather than throwing. It tries the chosen
        /// file directly first. Only a failure whose message matches the manifest sentence below
        /// leads to the TlbImp fallback. There, the interop is written to Application.StartupPath
        /// under the same file name and loaded from there. Every other failure is shown in a
        /// message box and appended to the log.
        /// </summary>
        internal static string LoadAssembly(TreeView treeView)
        {
            string ret = string.Empty;
            OpenFileDialog ofd = new OpenFileDialog();
            ofd.Title = "Open .NET Assembly";
            ofd.Filter = ".NET Dll|*.dll|All Files|*.*";
            ofd.FileName = string.Empty;
            // Any dialog result but OK, Cancel included, gives one log entry and leaves the tree
            // as it was.
            if (ofd.ShowDialog() != DialogResult.OK)
                ret += "Load Assembly cancel by user.;";
            else
            {
                string filePath = ofd.FileName;
                FileInfo fi = new FileInfo(filePath);
                if (fi != null)
                {
                    // The tree is cleared before the attempt, so a failure inside
                    // Assembly.LoadFrom leaves an empty tree and none of the previous assembly's
                    // nodes.
                    treeView.Nodes.Clear();
                    try
                    {
                        ret += "Try to load assembly...;";
                        Inspecting(treeView, fi);
                        ret += "Assembly loaded.;";
                    }
                    catch (Exception ex)
                    {
                        // The message is split at every dot, and its third piece is compared with
                        // a fixed sentence. A message with fewer than three pieces, or any other
                        // text there, goes to the final else branch instead.
                        string[] messages = ex.Message.Split('.');
                        if (messages.Length > 2 && messages[2] == " The module was expected to contain an assembly manifest")
                        {
                            ret += "Could not load file or assembly.;";
                            string tlbimpFolder = string.Empty;
                            // The Visual Studio SDK folder is tried before the standalone SDK
                            // folder. The first one that exists supplies the folder that
                            // TlbImp.exe is looked up in.
                            if (Directory.Exists(Environment.GetEnvironmentVariable("ProgramFiles") + "\\Microsoft Visual Studio 8\\SDK\\v2.0\\Bin"))
                            {
                                ret += "VS installed.;";
                                tlbimpFolder = Environment.GetEnvironmentVariable("ProgramFiles") + "\\Microsoft Visual Studio 8\\SDK\\v2.0\\Bin\\";
                            }
                            else if (Directory.Exists(Environment.GetEnvironmentVariable("ProgramFiles") + "\\\\Microsoft.NET\\SDK\\v2.0\\Bin"))
                            {
                                ret += "SDK installed.;";
                                tlbimpFolder = Environment.GetEnvironmentVariable("ProgramFiles") + "\\\\Microsoft.NET\\SDK\\v2.0\\Bin\\";
                            }
                            else
                            {
                                tlbimpFolder = string.Empty;
                                // With neither folder present, the method returns at once, and the
                                // log ends with this entry.
                                MessageBox.Show("TlbImp tool not found, please install Framework 2.0 SDK", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                return ret += "TlbImp tool not found, please install Framework 2.0 SDK;";
                            }
                            // An existing SDK folder is not enough; the tool itself must be there,
                            // otherwise the else branch reports it.
                            if (File.Exists(tlbimpFolder + "TlbImp.exe"))
                            {
                                // Both paths are quoted so spaces survive. For example, a selected
                                // "C:\libs\Com.dll" becomes "C:\libs\Com.dll"
                                // /out:"<StartupPath>\Com.dll", so the interop keeps the input's
                                // file name.
                                string arg = "\"" + fi.FullName + "\"" + " /out:" + "\"" + Application.StartupPath + "\\" + fi.Name + "\"";
                                Process p = new Process();
                                p.StartInfo.FileName = tlbimpFolder + "TlbImp.exe";
                                p.StartInfo.Arguments = arg;
                                p.StartInfo.CreateNoWindow = true;
                                // Redirecting standard output requires UseShellExecute to be
                                // false. CreateNoWindow keeps the console tool hidden.
                                p.StartInfo.UseShellExecute = false;
                                p.StartInfo.RedirectStandardOutput = true;
                                ret += "Try to create interop...;";
                                p.Start();
                                // TlbImp's output is read to its end and its exit awaited, so the
                                // output file is checked only after TlbImp has written it.
                                p.StandardOutput.ReadToEnd();
                                p.WaitForExit();
                                p.Close();
                                // The same path given to /out is rebuilt here. Its presence after
                                // TlbImp exits is the only sign of success the code checks.
                                string targetAssemblyPath = Application.StartupPath + "\\" + fi.Name;
                                if (File.Exists(targetAssemblyPath))
                                {
                                    try
                                    {
                                        ret += "Interop created.;";
                                        // fi is replaced, so the second Inspecting call loads the
                                        // interop from StartupPath and not the original file.
                                        fi = new FileInfo(targetAssemblyPath);
                                        ret += "ReTry to load interop...;";
                                        Inspecting(treeView, fi);
                                        ret += "Interop loaded.;";
                                    }
                                    catch(Exception Exc)
                                    {
                                        // A failure to load the generated interop is reported but
                                        // not retried.
                                        MessageBox.Show(Exc.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                        ret += Exc.Message + ";";
                                    }
                                }
                                else
                                {
                                    // When TlbImp leaves no output file, the selected file is
                                    // assumed to be neither a loadable .NET assembly nor a COM
                                    // type library.
                                    MessageBox.Show("Error to create COM interop, check if " + fi.Name + " is COM or .NET assembly.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                    ret += "Error to create COM interop, check if " + fi.Name + " is COM or .NET assembly.;";
                                }
                            }
                            else
                            {
                                MessageBox.Show(tlbimpFolder + "TlbImp.exe not found, please reinstall SDK.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                ret += "TlbImp.exe not found, please reinstall SDK.;";
                            }
                        }
                        else
                        {
                            MessageBox.Show(ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            ret += ex.Message + ";";
                        }
                    }
                }
                else
                    ret = ret + filePath + "File not found.;";
            }
            return ret;
        }
        /// <summary>
        /// Loads the file with LoadFrom and adds one root node named after the file, with the full
        /// path in Tag and ToolTipText. Every type from GetTypes is offered to RecursiveInspecting
        /// under that root. Exceptions from loading or from GetTypes are not caught here; they
        /// reach the catch in LoadAssembly.
        /// </summary>
        static void Inspecting(TreeView treeView, FileInfo asmTargetFile)
        {
            treeView.Nodes.Clear();
            Assembly asm = Assembly.LoadFrom(asmTargetFile.FullName);
            TreeNode nodeAssembly = new TreeNode(asmTargetFile.Name);
            nodeAssembly.Name = asmTargetFile.Name;
            // The root keeps the path in Tag. Class and method nodes below it also store the
            // assembly location in Tag.
            nodeAssembly.Tag = asmTargetFile.FullName;
            nodeAssembly.ToolTipText = asmTargetFile.FullName;
            nodeAssembly.ImageKey = "ico2359.ico";
            nodeAssembly.SelectedImageKey = "ico2359.ico";
            treeView.Nodes.Add(nodeAssembly);
            Type[] types = asm.GetTypes();
            foreach (Type t in types)
                RecursiveInspecting(nodeAssembly, t);
        }
        /// <summary>
        /// Builds one class node, with its method and property subtrees, directly under the root.
        /// Deeper nesting comes only from PropertyByClass. Types that fail the class test get no
        /// node at all.
        /// </summary>
        static void RecursiveInspecting(TreeNode currNode, Type t)
        {
            if (t.IsClass && !t.IsNotPublic && !t.IsAbstract && !t.IsInterface)
            {
                TreeNode nodeLib = new TreeNode(t.Name);
                // Name holds the full type name; CSMemberBody for properties reads it through the
                // property node's Parent. ToolTipText is also read by the ancestor check in
                // PropertyByClass.
                nodeLib.Name = t.FullName;
                nodeLib.Tag = t.Assembly.Location;
                // Only the attribute declared on the type itself counts, because inherit is false.
                // A fixture class shows the attribute name as its tooltip instead of its full
                // name.
                if (t.GetCustomAttributes(typeof(TestFixtureAttribute), false).Length > 0)
                {
                    nodeLib.ToolTipText = "TestFixtureAttribute";
                }
                else
                {
                    nodeLib.ToolTipText = t.FullName;
                }
                nodeLib.ImageKey = "class.ico";
                nodeLib.SelectedImageKey = "class.ico";
                currNode.Nodes.Add(nodeLib);
                // DeclaredOnly with Instance and Public leaves out inherited, static and
                // non-public methods.
                MethodInfo[] methods = t.GetMethods(BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public);
                foreach (MethodInfo m in methods)
                {
                    // The test looks for the substrings anywhere in the name, not only at the
                    // start. This skips property accessors, and also a method such as "Reset_All",
                    // because "eset_" contains "set_".
                    if (m.Name.IndexOf("set_") == -1 && m.Name.IndexOf("get_") == -1)
                    {
                        TreeNode nodeMethod = new TreeNode(m.Name);
                        nodeMethod.Name = m.Name;
                        nodeMethod.Tag = t.Assembly.Location;
                        // The reflected type's full name is stored here. CSMemberBody uses this
                        // tooltip as the class to instantiate in the generated test.
                        nodeMethod.ToolTipText = m.ReflectedType.FullName;
                        // Methods already marked [Test] get only an icon and no child nodes. All
                        // other methods get a return node first, then parameter nodes.
                        if (m.GetCustomAttributes(typeof(TestAttribute), false).Length > 0)
                        {
                            nodeMethod.ImageKey = "nu.ico";
                            nodeMethod.SelectedImageKey = "nu.ico";
                            nodeLib.Nodes.Add(nodeMethod);
                        }
                        else
                        {
                            nodeMethod.ImageKey = "method.ico";
                            nodeMethod.SelectedImageKey = "method.ico";
                            nodeLib.Nodes.Add(nodeMethod);
                            // The return node must be added before any parameter node.
                            // CSMemberBody treats child 0 as the return and reads parameters from
                            // index 1 onward.
                            ParameterInfo pretInfo = m.ReturnParameter;
                            // A void method still gets a "void" child, so child 0 is the return
                            // slot for void methods too.
                            if (pretInfo != null && pretInfo.ParameterType.FullName == "System.Void")
                            {
                                TreeNode nodeRet = new TreeNode("void");
                                nodeRet.Name = "return";
                                nodeRet.Tag = "void";
                                nodeRet.ToolTipText = "void";
                                nodeRet.ImageKey = "field.ico";
                                nodeRet.SelectedImageKey = "field.ico";
                                nodeMethod.Nodes.Add(nodeRet);
                            }
                            else if ((pretInfo.ParameterType.FullName != null) && pretInfo.ParameterType.IsClass && ((pretInfo.ParameterType.Namespace ?? string.Empty).IndexOf("System") == -1))
                            {
                                PropertyByClass(nodeMethod, pretInfo.ParameterType);
                                // nodeMethod has no children yet, so FirstNode is the class node
                                // PropertyByClass just added.
                                nodeMethod.FirstNode.ImageKey = "field.ico";
                                nodeMethod.FirstNode.SelectedImageKey = "field.ico";
                            }
                            else if (pretInfo.ParameterType.FullName != null)
                            {
                                TreeNode nodeRet = new TreeNode(m.ReturnParameter.ParameterType.Name);
                                nodeRet.Name = "return";
                                nodeRet.Tag = "typeReturn";
                                nodeRet.ToolTipText = m.ReturnParameter.ParameterType.Name;
                                nodeRet.ImageKey = "field.ico";
                                nodeRet.SelectedImageKey = "field.ico";
                                nodeMethod.Nodes.Add(nodeRet);
                            }
                            // Each parameter whose type has a FullName adds exactly one child.
                            // That keeps the child indexes in step with the counter i in
                            // CSMemberBody; parameters without a FullName add none.
                            ParameterInfo[] parameters = m.GetParameters();
                            foreach (ParameterInfo param in parameters)
                            {
                                if (param.ParameterType.FullName != null)
                                {
                                    // Out parameters of user classes are not expanded and fall
                                    // through to a plain leaf named after the parameter.
                                    if (param.ParameterType.IsClass && !param.IsOut && ((param.ParameterType.Namespace ?? string.Empty).IndexOf("System") == -1))
                                    {
                                        PropertyByClass(nodeMethod, param.ParameterType);
                                        // LastNode is the class node just added for this
                                        // parameter. Its text is the type name, not the parameter
                                        // name.
                                        nodeMethod.LastNode.ImageKey = "param.ico";
                                        nodeMethod.LastNode.SelectedImageKey = "param.ico";
                                    }
                                    else
                                    {
                                        // The leaf's text starts as the parameter name.
                                        // CSMemberBody treats any other text as a value typed in
                                        // for that parameter.
                                        TreeNode nodeParam = new TreeNode(param.Name);
                                        nodeParam.Name = param.Name;
                                        nodeParam.Tag = "type";
                                        nodeParam.ToolTipText = param.ParameterType.FullName;
                                        nodeParam.ImageKey = "param.ico";
                                        nodeParam.SelectedImageKey = "param.ico";
                                        nodeMethod.Nodes.Add(nodeParam);
                                    }
                                }
                            }
                        }
                    }
                }
                // GetProperties returns public properties, static and inherited ones included.
                // User-class property types are expanded, other public types become leaves, and
                // properties of non-public types are skipped.
                PropertyInfo[] properties = t.GetProperties();
                foreach (PropertyInfo prop in properties)
                    if (prop.PropertyType.FullName != null)
                    {
                        if (prop.PropertyType.IsClass && ((prop.PropertyType.Namespace ?? string.Empty).IndexOf("System") == -1))
                        {
                            PropertyByClass(nodeLib, prop.PropertyType);
                            // The expanded node's Name becomes the property name, while its Text
                            // stays the type name.
                            nodeLib.LastNode.Name = prop.Name;
                            nodeLib.LastNode.ImageKey = "property.ico";
                            nodeLib.LastNode.SelectedImageKey = "property.ico";
                        }
                        else if (prop.PropertyType.IsPublic)
                        {
                            TreeNode nodeProp = new TreeNode(prop.Name);
                            nodeProp.Name = prop.Name;
                            nodeProp.Tag = "type";
                            nodeProp.ToolTipText = prop.PropertyType.FullName;
                            nodeProp.ImageKey = "property.ico";
                            nodeProp.SelectedImageKey = "property.ico";
                            nodeLib.Nodes.Add(nodeProp);
                        }
                    }
            }
        }
        /// <summary>
        /// Adds a node for t and lists t's public properties beneath it. This recursion ends at a
        /// type already on the path. Example: a type "Lib.Node" with a property Next of type Node
        /// adds a Node node under the method and lists its properties. At Next it adds a second
        /// Node node, whose parent's tooltip "Lib.Node" matches, so it stops there.
        /// </summary>
        static void PropertyByClass(TreeNode currNode, Type t)
        {
            TreeNode nodeClass = new TreeNode(t.Name);
            nodeClass.Name = t.Name;
            nodeClass.Tag = t.Assembly.Location;
            nodeClass.ToolTipText = t.FullName;
            // The node is added before the ancestor check, so a repeated type still shows up once
            // more as an unexpanded leaf.
            currNode.Nodes.Add(nodeClass);
            // A type already expanded on the path above (a class, method or type node with its
            // full name) gets its node but is not expanded again.
            for (TreeNode above = currNode; above != null; above = above.Parent)
                if (above.ToolTipText == t.FullName)
                    return;
            // The walk above starts at currNode and not at nodeClass, because nodeClass already
            // carries t.FullName and would always match.
            PropertyInfo[] properties = t.GetProperties();
            foreach (PropertyInfo prop in properties)
                if (prop.PropertyType.FullName != null)
                {
                    if (prop.PropertyType.IsClass && (prop.PropertyType.Namespace ?? string.Empty).IndexOf("System") == -1)
                    {
                        // Properties after the first user-class property are not listed, because
                        // the loop ends here.
                        PropertyByClass(nodeClass, prop.PropertyType);
                        // Nesting follows only the first user-class property at each level.
                        break;
                    }
                    else if (prop.PropertyType.IsPublic)
                    {
                        TreeNode nodeProp = new TreeNode(prop.Name);
                        nodeProp.Name = prop.Name;
                        nodeProp.Tag = "type";
                        nodeProp.ToolTipText = prop.PropertyType.FullName;
                        nodeProp.ImageKey = "property.ico";
                        nodeProp.SelectedImageKey = "property.ico";
                        nodeClass.Nodes.Add(nodeProp);
                    }
                }
        }
        /// <summary>
        /// Writes an XML summary of every type that is not marked non-public and returns the path
        /// written. A missing file shows a message box and returns an empty string without loading
        /// anything. The file is Dump_&lt;simple assembly name&gt;.xml in Application.StartupPath
        /// and is overwritten on each call.
        /// </summary>
        internal static string AssemblyMembersInfoToXML(string assemblyLoadPath)
        {
            if (!File.Exists(assemblyLoadPath))
            {
                System.Windows.Forms.MessageBox.Show("File not found: " + assemblyLoadPath,
                             "Error",
                             System.Windows.Forms.MessageBoxButtons.OK,
                             System.Windows.Forms.MessageBoxIcon.Error);
                return string.Empty;
            }
            Assembly asm = Assembly.LoadFrom(assemblyLoadPath);
            Type[] types = asm.GetTypes();
            StringBuilder xmlDump = new StringBuilder();
            xmlDump.Append("<?xml version=\"1.0\" encoding=\"utf-8\" ?>\n");
            xmlDump.Append("<Lib fullName=\"" + asm.FullName + "\">\n");
            foreach (Type t in types)
                if (!t.IsNotPublic)
                {
                    // A type in the global namespace is written with an empty namespace attribute.
                    xmlDump.Append("\t<Class name=\"" + t.Name + "\" namespace=\"" + t.Namespace + "\">\n");
                    // Only instance methods declared on the type itself are listed. The non-public
                    // pass below also lists compiler-made members that are non-public.
                    MethodInfo[] met = t.GetMethods(BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public);
                    foreach (MethodInfo me in met)
                        xmlDump.Append("\t\t<Method_Public name=\"" + me.ToString() + "\" />\n");
                    met = t.GetMethods(BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.NonPublic);
                    foreach (MethodInfo me in met)
                        xmlDump.Append("\t\t<Method_NonPublic name=\"" + me.ToString() + "\" />\n");
                    // Readable and writable properties are written in two separate passes. A
                    // read-write property therefore appears once under each element name.
                    PropertyInfo[] props = t.GetProperties();
                    foreach (PropertyInfo p in props)
                        if (p.CanRead)
                            xmlDump.Append("\t\t<Property_CanRead name=\"" + p.ToString() + "\" />\n");
                    foreach (PropertyInfo p in props)
                        if (p.CanWrite)
                            xmlDump.Append("\t\t<Property_CanWrite name=\"" + p.ToString() + "\" />\n");
                    // Only declared instance fields are listed, so static fields never appear.
                    FieldInfo[] fields = t.GetFields(BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public);
                    foreach (FieldInfo f in fields)
                        if (f.IsPublic)
                            xmlDump.Append("\t\t<Field_Public name=\"" + f.Name + "\" />\n");
                    // Of the non-public fields, only private ones are written. Protected and
                    // internal fields appear in neither group.
                    fields = t.GetFields(BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.NonPublic);
                    foreach (FieldInfo f in fields)
                        if (f.IsPrivate)
                            xmlDump.Append("\t\t<Field_NonPublic name=\"" + f.Name + "\" />\n");
                    xmlDump.Append("\t</Class>\n");
                }
            xmlDump.Append("</Lib>");
            // append is false, so an earlier dump for the same assembly name is replaced.
            StreamWriter sw = new StreamWriter(Application.StartupPath + "\\Dump_" + asm.GetName().Name + ".xml", false);
            sw.Write(xmlDump);
            sw.Close();
            return Application.StartupPath + "\\Dump_" + asm.GetName().Name + ".xml";
        }
        /// <summary>
        /// Starts a fixture source in csBuild and leaves the namespace and class braces open;
        /// CSFooter closes them. Test bodies from CSMemberBody must be appended in between.
        /// </summary>
        internal static void CSHeader(StringBuilder csBuild, string classFullName)
        {
            // The namespace is all before the last dot. "A.B.C" gives namespace "A.B" and class
            // "C"; a class of the global namespace gives an empty namespace and no using.
            string classNamespace = classFullName.Substring(0, Math.Max(classFullName.LastIndexOf('.'), 0));
            // The class name is the last dotted piece; a name without dots is used whole.
            string className = classFullName.Split('.')[classFullName.Split('.').Length - 1];
            //import libraries
            csBuild.Append("using System;\n");
            csBuild.Append("using System.Collections.Generic;\n");
            csBuild.Append("using System.Text;\n");
            csBuild.Append("using NUnit.Framework;\n");
            csBuild.Append("using NUnit.Framework.SyntaxHelpers;\n");
            if (classNamespace != string.Empty)
                csBuild.Append("using " + classNamespace + ";\n");
            csBuild.Append("\n");

            //open source namespace
            csBuild.Append("namespace " + classNamespace + "_NU\n");
            csBuild.Append("{\n");
            // The Description joins namespace and class with a dot, so a global class gets
            // ".Calc".
            csBuild.Append("\t[TestFixture, Description(\"" + classNamespace + "." + className + "\")]\n");
            csBuild.Append("\tpublic class " + className + "_Fixture\n");
            csBuild.Append("\t{\n");
        }
        /// <summary>
        /// Declares a variable set to null without creating an object. CSMemberBody uses it for
        /// by-ref parameters, which the call then passes with "ref".
        /// </summary>
        static void CSClassNoIstance(StringBuilder csBuild, string ClToIstance, string istanceName)
        {
            csBuild.Append("\n");
            csBuild.Append("\t\t\t//Create a Class variable\n");
            csBuild.Append("\t\t\t" + ClToIstance + " " + istanceName + " = null;\n");
            csBuild.Append("\t\t\tConsole.Out.WriteLine(\"Check the object reference value.\");\n");
        }
        /// <summary>
        /// Emits a new expression with no arguments, followed by Assert.IsNotNull. The generated
        /// line compiles only if the type has an accessible parameterless constructor.
        /// </summary>
        static void CSClassIstance(StringBuilder csBuild, string ClToIstance, string istanceName)
        {
            csBuild.Append("\n");
            csBuild.Append("\t\t\t//Create a Class istance\n");
            csBuild.Append("\t\t\tConsole.Out.WriteLine( \"Try to istance Class\" );\n");
            csBuild.Append("\t\t\t" + ClToIstance + " " + istanceName + " = new " + ClToIstance + "();\n");
            csBuild.Append("\t\t\tAssert.IsNotNull(" + istanceName + ",\"Error creating " + ClToIstance + " istance.\");\n");
            csBuild.Append("\t\t\tConsole.Out.WriteLine(\"Istance ok\");\n");
        }
        /// <summary>
        /// Emits one [Test] method named "&lt;method&gt;_TC". mbrNode must be a method node built
        /// by RecursiveInspecting with its return-then-parameters children. Its tooltip names the
        /// class to instantiate, and its child texts become parameter values and the expected
        /// result. A node for a [Test] method has no children, so it cannot supply those values.
        /// </summary>
        internal static void CSMemberBody(StringBuilder csBuild, MethodInfo mtd, string clIstance, TreeNode mbrNode)
        {
            //definisco metodo da testare
            csBuild.Append("\t\t[Test, Description(\"" + mtd.Name + "\")]\n");
            csBuild.Append("\t\tpublic void " + mtd.Name + "_TC()\n");
            csBuild.Append("\t\t{\n");
            CSClassIstance(csBuild, mbrNode.ToolTipText, clIstance);
            if (mtd.GetParameters().Length > 0)
            {
                // Example: for "int Add(int a, int b)" the children are [Int32, a, b]. i starts at
                // 1, so a reads Nodes[1] and b reads Nodes[2].
                int i = mtd.ReturnType.FullName != null ? 1 : 0;
                csBuild.Append("\n");
                csBuild.Append("\t\t\t//Declare method input variable, remember to valorize it.\n");
                foreach (ParameterInfo param in mtd.GetParameters())
                {
                    // Parameters are matched by short type name, so "String" also matches a user
                    // type named String in another namespace.
                    if (param.ParameterType.Name == "String")
                    {
                        // Child 0 of a method node is the return node, so parameters are read from
                        // child 1 onward; a return or parameter type without a full name has no
                        // node, so i starts at 0 or skips it. When the node text no longer
                        // equals the parameter name, it is taken as a value typed in for that
                        // parameter and written as a literal. Otherwise a default is written.
                        if (mbrNode.Nodes[i].Text != param.Name)
                            csBuild.Append("\t\t\t" + param.ParameterType.ToString() + " " + param.Name + " = \"" + mbrNode.Nodes[i].Text + "\";\n");
                        else
                            csBuild.Append("\t\t\t" + param.ParameterType.ToString() + " " + param.Name + " = String.Empty;\n");
                    }
                    else if (param.ParameterType.Name == "Boolean")
                    {
                        // An edited text is written unquoted as code; a node text "true" gives
                        // "System.Boolean flag = true;".
                        if (mbrNode.Nodes[i].Text != param.Name)
                            csBuild.Append("\t\t\t" + param.ParameterType.ToString() + " " + param.Name + " = " + mbrNode.Nodes[i].Text + ";\n");
                        else
                            csBuild.Append("\t\t\t" + param.ParameterType.ToString() + " " + param.Name + " = false;\n");
                    }
                    else if (param.ParameterType.Name == "Int32" || param.ParameterType.Name == "Int64")
                    {
                        // An edited text goes in as a literal; with node text "42" this writes
                        // "System.Int32 a = 42;". Other integer types are handled by the branches
                        // below.
                        if (mbrNode.Nodes[i].Text != param.Name)
                            csBuild.Append("\t\t\t" + param.ParameterType.ToString() + " " + param.Name + " = " + mbrNode.Nodes[i].Text + ";\n");
                        else
                            csBuild.Append("\t\t\t" + param.ParameterType.ToString() + " " + param.Name + " = 0;\n");
                    }
                    else if (param.ParameterType.IsByRef || !param.ParameterType.IsAbstract)
                    {
                        // Interfaces and abstract classes cannot be created with new, so they are
                        // only declared below, as other types are, unless passed by ref.
                        // A '&' in the type name marks a by-ref parameter. The trailing '&' is cut
                        // from the type text, so "System.Text.StringBuilder&" becomes
                        // "System.Text.StringBuilder". The variable is then only declared as null,
                        // because the call below passes it with "ref".
                        if (param.ParameterType.Name.IndexOf('&') == -1)
                            CSClassIstance(csBuild, param.ParameterType.ToString(), param.Name);
                        else
                            CSClassNoIstance(csBuild, param.ParameterType.ToString().Remove(param.ParameterType.ToString().Length - 1), param.Name);
                    }
                    else if (param.ParameterType.ToString().Split('.')[0].ToLower() == "object")
                    {
                        // Reached only for an abstract or interface type that is not by ref and
                        // whose type text begins with a piece that lowercases to "object". An
                        // edited text goes in as code; otherwise null is written.
                        if (mbrNode.Nodes[i].Text != param.Name)
                            csBuild.Append("\t\t\t" + param.ParameterType.ToString() + " " + param.Name + " = " + mbrNode.Nodes[i].Text + ";\n");
                        else
                            csBuild.Append("\t\t\t" + param.ParameterType.ToString() + " " + param.Name + " = null;\n");
                    }
                    else if (mbrNode.Nodes[i].Text != param.Name)
                        csBuild.Append("\t\t\t" + param.ParameterType.ToString() + " " + param.Name + " = " + mbrNode.Nodes[i].Text + ";\n");
                    else
                        csBuild.Append("\t\t\t" + param.ParameterType.ToString() + " " + param.Name + ";\n");
                    // i advances only for parameter types that have a FullName, because
                    // RecursiveInspecting added nodes only for those.
                    if (param.ParameterType.FullName != null)
                        i++;
                }
            }
            csBuild.Append("\n");
            csBuild.Append("\t\t\t//Test the method\n");
            csBuild.Append("\t\t\tConsole.Out.WriteLine(\"Call the method\");\n");
            csBuild.Append("\t\t\t//************ Method to test ************ \n");
            csBuild.Append("\t\t\t");
            string tempRetVal;
            // The return type's text decides whether the call's result is captured in a variable
            // named ret.
            if (mtd.ReturnType.ToString() != "System.Void")
            {
                // The namespace test only looks at the second dotted segment, so any return type
                // under "X.Collections" is rewritten. Example:
                // "System.Collections.Generic.List`1[System.String]" has its brackets swapped to
                // "System.Collections.Generic.List`1<System.String>". Then the backtick and the
                // digit after it are removed. That gives
                // "System.Collections.Generic.List<System.String>", a name the C# compiler
                // accepts. A non-generic collection such as System.Collections.ArrayList has no
                // backtick and keeps its name.
                if (mtd.ReturnType.ToString().Split('.').Length > 1 && mtd.ReturnType.ToString().Split('.')[1] == "Collections")
                {
                    tempRetVal = mtd.ReturnType.ToString();
                    tempRetVal = tempRetVal.Replace('[', '<');
                    tempRetVal = tempRetVal.Replace(']', '>');
                    int d = tempRetVal.IndexOf('`');
                    if (d != -1)
                        tempRetVal = tempRetVal.Remove(d, 2);
                    csBuild.Append(tempRetVal + " ret = \n");
                }
                else
                    csBuild.Append(mtd.ReturnType.ToString() + " ret = \n");
            }
            // The line above ends with "ret = " and a newline, so the declaration and this call
            // form one statement across two lines of the generated source.
            csBuild.Append("\t\t\t" + clIstance + "." + mtd.Name + "(");
            if (mtd.GetParameters().Length > 0)
            {
                // j counts parameters written so far, so commas go between arguments and none
                // after the last. Three parameters give "a,b,c".
                int j = 1;
                foreach (ParameterInfo param in mtd.GetParameters())
                {
                    // By-ref types have '&' in their name, so those arguments are written with the
                    // ref keyword.
                    if (param.ParameterType.Name.IndexOf('&') != -1)
                        csBuild.Append("ref " + param.Name);
                    else
                        csBuild.Append(param.Name);
                    if (j < mtd.GetParameters().Length)
                        csBuild.Append(",");
                    j++;
                }
            }
            csBuild.Append(");\n");
            csBuild.Append("\t\t\t//**************************************** \n");
            if (mtd.ReturnType.ToString() != "System.Void")
            {
                // The expected value is the text of the method's first child node, quoted as a
                // string. This is either the return type name or an edited value. A return type
                // without a full name has no node, and its name is used.
                csBuild.Append("\t\t\tAssert.That(ret, Is.EqualTo(\"" + (mtd.ReturnType.FullName != null ? mbrNode.Nodes[0].Text : mtd.ReturnType.Name) + "\"), \"Error\");\n");
            }
            // Written whether or not the method returns a value, and reached only if the call and
            // assert did not throw.
            csBuild.Append("\t\t\tConsole.Out.WriteLine(\"Method ok\");\n");
            csBuild.Append("\t\t}\n");
        }
        /// <summary>
        /// Emits a [Test] method that reads the property and compares it with the node's text.
        /// mbrNode must be a property node whose parent is a class node, because the parent's Name
        /// holds the full class name created in the test.
        /// </summary>
        internal static void CSMemberBody(StringBuilder csBuild, PropertyInfo prop, string clIstance, TreeNode mbrNode)
        {
            //definisco metodo da testare
            csBuild.Append("\t\t[Test, Description(\"" + prop.Name + "\")]\n");
            csBuild.Append("\t\tpublic void " + prop.Name + "_TC()\n");
            csBuild.Append("\t\t{\n");
            CSClassIstance(csBuild, mbrNode.Parent.Name, clIstance);
            csBuild.Append("\n");
            csBuild.Append("\t\t\t//Property to test\n");
            csBuild.Append("\t\t\tConsole.Out.WriteLine(\"Check the Property\");\n");
            // The property's full type name declares ret; its assignment comes from the next
            // append.
            if (prop.PropertyType.FullName != "System.Void")
                csBuild.Append("\t\t\t" + prop.PropertyType.FullName + " ret = ");
            csBuild.Append(clIstance + "." + prop.Name + ";\n");
            if (prop.GetType().ToString() != "System.Void")
                csBuild.Append("\t\t\tAssert.That(ret, Is.EqualTo(\"" + mbrNode.Text + "\"), \"Error\");\n");
            csBuild.Append("\t\t\tConsole.Out.WriteLine(\"Property ok\");\n");
            csBuild.Append("\t\t}\n");
        }
        /// <summary>
        /// Closes the class and namespace braces opened by CSHeader and writes
        /// NUnitTest_&lt;className&gt;.cs into targetFolder, replacing any earlier file. It must be
        /// the last call on csBuild.
        /// </summary>
        internal static void CSFooter(StringBuilder csBuild, string targetFolder, string className)
        {
            csBuild.Append("\t}\n");
            csBuild.Append("}\n");
            StreamWriter swCS = new StreamWriter(targetFolder + "\\NUnitTest_" + className + ".cs", false);
            swCS.Write(csBuild);
            swCS.Close();
        }
        /// <summary>
        /// Copies nunit.framework.dll from the configured NUnit folder next to the tested file,
        /// writes an .nunit project pointing at fileName, and returns its path. It returns an empty
        /// string if the file does not exist afterwards. The setting is joined to "bin\\" with no
        /// separator, so it must end with a backslash.
        /// </summary>
        internal static string CreateNUnitProj(string targetFolder, string fileName)
        {
            string filePath = string.Empty;
            NameValueCollection appSettings = ConfigurationManager.AppSettings;
            string NUnitInstallPath = appSettings["NUnitFrameworkInstall"];
            filePath = NUnitInstallPath + "bin\\nunit.framework.dll";
            // overwrite is true, so an existing copy in targetFolder is replaced.
            File.Copy(filePath, targetFolder + "\\nunit.framework.dll", true);
            StringBuilder nunitBld = new StringBuilder();
            nunitBld.Append("<NUnitProject>\n");
            nunitBld.Append("\t<Settings activeconfig=\"Debug\" />\n");
            nunitBld.Append("\t\t<Config name=\"Debug\" binpathtype=\"Auto\">;\n");
            nunitBld.Append("\t\t\t<assembly path=\"" + fileName + "\" />\n");
            nunitBld.Append("\t\t</Config>\n");
            nunitBld.Append("\t<Config name=\"Release\" binpathtype=\"Auto\" />\n");
            nunitBld.Append("</NUnitProject>");
            // The .nunit name is fileName without its last dotted piece. "NUnitTest_Calc.dll"
            // gives ".NUnitTest_Calc", then "NUnitTest_Calc" once the leading dot is removed;
            // "A.B.dll" gives "A.B". A fileName without any dot leaves an empty string, and Remove
            // then throws.
            string tempString = fileName;
            fileName = string.Empty;
            for (int i = 0; i <= tempString.Split('.').Length - 2; i++)
                fileName += "." + tempString.Split('.')[i];
            fileName = fileName.Remove(0, 1);
            StreamWriter sw = new StreamWriter(targetFolder + "\\" + fileName + ".nunit", false);
            sw.Write(nunitBld);
            sw.Close();
            if (File.Exists(targetFolder + "\\" + fileName + ".nunit"))
                return (targetFolder + "\\" + fileName + ".nunit");
            else
                return ("");
        }
        /// <summary>
        /// Adds one button and one text box per method. Their IDs Button_&lt;name&gt; and
        /// TextBox_&lt;name&gt; are the names the VB handler from CBehindBody refers to.
        /// </summary>
        internal static void ASPXBody(StringBuilder aspxPageBuilder, MethodInfo mtd)
        {
            aspxPageBuilder.Append("\t\t\t<asp:Button ID=\"Button_" + mtd.Name + "\" runat=\"server\" Style=\" position: relative;\" Text=\"" + mtd.Name + "\" />\r\n");
            aspxPageBuilder.Append("\t\t\t<br />\r\n");
            aspxPageBuilder.Append("\t\t\t<asp:TextBox ID=\"TextBox_" + mtd.Name + "\" runat=\"server\" Style=\" position: relative;\" />\r\n");
            aspxPageBuilder.Append("\t\t\t<br />\r\n");
        }
        /// <summary>
        /// Closes the elements ASPXHeader opened and writes Default.aspx, replacing any earlier
        /// file. CreateWebApp later copies this file by that name.
        /// </summary>
        internal static void ASPXFooter(StringBuilder aspxPageBuilder, string targetFolder)
        {
            aspxPageBuilder.Append("\t\t</div>\r\n");
            aspxPageBuilder.Append("\t</form>\r\n");
            aspxPageBuilder.Append("</body>\r\n");
            aspxPageBuilder.Append("</html>\r\n");
            StreamWriter swASPX = new StreamWriter(targetFolder + "\\Default.aspx", false);
            swASPX.Write(aspxPageBuilder);
            swASPX.Close();
        }
        /// <summary>
        /// The page directive names VB, the code file Default.aspx.vb and the class _Default. These
        /// match what CBehindHeader and CBehindFooter write. The open div is filled by ASPXBody
        /// calls.
        /// </summary>
        internal static void ASPXHeader(StringBuilder aspxPageBuilder, string className)
        {
            aspxPageBuilder.Append("<%@ Page Language=\"VB\" AutoEventWireup=\"false\" CodeFile=\"Default.aspx.vb\" Inherits=\"_Default\" %>\r\n");
            aspxPageBuilder.Append("<!DOCTYPE html PUBLIC \"-//W3C//DTD XHTML 1.0 Transitional//EN\" \"http://www.w3.org/TR/xhtml1/DTD/xhtml1-transitional.dtd\">\r\n");
            aspxPageBuilder.Append("<html xmlns=\"http://www.w3.org/1999/xhtml\" >\r\n");
            aspxPageBuilder.Append("<head runat=\"server\">\r\n");
            aspxPageBuilder.Append("\t<title>" + className + "</title>\r\n");
            aspxPageBuilder.Append("</head>\r\n");
            aspxPageBuilder.Append("<body>\r\n");
            aspxPageBuilder.Append("\t<form id=\"form1\" runat=\"server\">\r\n");
            aspxPageBuilder.Append("\t\t<div>\r\n");
        }
        /// <summary>
        /// Opens the partial class that the page's Inherits attribute names. CBehindFooter appends
        /// its End Class.
        /// </summary>
        internal static void CBehindHeader(StringBuilder vbPageBuilder)
        {
            vbPageBuilder.Append("Partial Class _Default\r\n");
            vbPageBuilder.Append("\tInherits System.Web.UI.Page\r\n");
        }
        /// <summary>
        /// Adds a click handler that creates the class with New, calls the method with no
        /// arguments, and shows "Passed" or the exception message in the matching text box. The
        /// Handles clause ties it to the button ASPXBody created for the same method name.
        /// </summary>
        internal static void CBehindBody(StringBuilder vbPageBuilder, MethodInfo mtd, string classFullName)
        {
            // Same split as in CSHeader, with the dot kept. "A.B.C" makes the page instantiate
            // "A.B.C", and "C" of the global namespace "C".
            string classNamespace = classFullName.Substring(0, classFullName.LastIndexOf('.') + 1);
            string className = classFullName.Split('.')[classFullName.Split('.').Length - 1];
            vbPageBuilder.Append("\tProtected Sub Button_" + mtd.Name + "_Click(ByVal sender As Object, ByVal e As System.EventArgs) Handles Button_" + mtd.Name + ".Click\r\n");
            vbPageBuilder.Append("\t\tDim clToTest As New " + classNamespace + className + "()\r\n");
            vbPageBuilder.Append("\t\tTry\r\n");
            vbPageBuilder.Append("\t\t\tclToTest." + mtd.Name + "()\r\n");
            vbPageBuilder.Append("\t\t\tTextBox_" + mtd.Name + ".Text = \"Passed\"\r\n");
            vbPageBuilder.Append("\t\tCatch ex As Exception\r\n");
            vbPageBuilder.Append("\t\t\t\tTextBox_" + mtd.Name + ".Text = ex.Message\r\n");
            vbPageBuilder.Append("\t\tEnd Try\r\n");
            vbPageBuilder.Append("\tEnd Sub\r\n");
        }
        /// <summary>
        /// Ends the class opened by CBehindHeader and writes Default.aspx.vb beside Default.aspx in
        /// targetFolder.
        /// </summary>
        internal static void CBehindFooter(StringBuilder vbPageBuilder, string targetFolder)
        {
            vbPageBuilder.Append("End Class");
            StreamWriter swVB = new StreamWriter(targetFolder + "\\Default.aspx.vb", false);
            swVB.Write(vbPageBuilder);
            swVB.Close();
        }
        /// <summary>
        /// Deploys the generated page to a virtual directory named className on the local site. The
        /// "IIS not found!" text from CreateVirtualDir is passed back unchanged, and an empty path
        /// stops deployment with an empty result. Default.aspx and Default.aspx.vb must already be
        /// in targetFolder.
        /// </summary>
        internal static string CreateWebApp(string className, string targetFolder)
        {
            string target = CreateVirtualDir("LocalHost", className);
            if (target == "IIS not found!") return "IIS not found!";
            if (target != string.Empty)
            {
                // The bin folder is emptied before copying. Its return message is not checked, so
                // a failure here does not stop the copies below.
                DeleteAllContentsFolderTarget(target + "\\bin");
                File.Copy(targetFolder + "\\Default.aspx", target + "\\Default.aspx", true);
                File.Copy(targetFolder + "\\Default.aspx.vb", target + "\\Default.aspx.vb", true);
                DirectoryInfo dirOut = new DirectoryInfo(targetFolder);
                FileInfo[] files = dirOut.GetFiles();
                foreach (FileInfo fi in files)
                    if (fi.Name.Split('.')[fi.Name.Split('.').Length - 1] == "dll")
                        File.Copy(fi.FullName, target + "\\Bin\\" + fi.Name, true);
                return target;
            }
            else
                return string.Empty;
        }
        /// <summary>
        /// Returns the physical folder of a new virtual directory, "IIS not found!" when the
        /// InetStp registry key is missing, or an empty string on any other failure. The
        /// AppIsolated schema entry decides the branch: only a Syntax other than "BOOLEAN" leads to
        /// creation.
        /// </summary>
        static string CreateVirtualDir(string WebSite, string className)
        {
            RegistryKey rkInetStp = Registry.LocalMachine.OpenSubKey(
                      "Software\\Microsoft\\InetStp");
            if (rkInetStp == null)//check exisence
                return "IIS not found!";
            DirectoryEntry entry = new DirectoryEntry("IIS://" + WebSite +
                    "/Schema/AppIsolated");
            bool isVersion60 = entry.Properties["Syntax"].Value.ToString().ToUpper() != "BOOLEAN";
            entry.Dispose();
            if (isVersion60)
            {
                string PathToWebSite = rkInetStp.GetValue(
                      "PathWWWRoot").ToString();//the root dir for all websites
                rkInetStp.Close();
                // Whether the folder existed is recorded before CreateDirectory. The catch then
                // deletes the folder only when this call created it.
                bool bDirCreated = !Directory.Exists(PathToWebSite + "\\" + className);
                DirectoryInfo dirWebApp = Directory.CreateDirectory(PathToWebSite + "\\" + className);
                // The Bin folder is created up front, so CreateWebApp can copy assemblies into it.
                Directory.CreateDirectory(dirWebApp.FullName + "\\Bin");
                try
                {
                    DirectoryEntry w3svcEntry = new DirectoryEntry("IIS://" + WebSite + "/W3SVC/1/Root");
                    if (!Directory.Exists(dirWebApp.FullName))
                    {
                        Directory.CreateDirectory(dirWebApp.FullName);
                        bDirCreated = true;
                    }
                    // An existing virtual directory of the same name is deleted first, so
                    // Children.Add below does not meet a name already taken. Only the first match
                    // is removed.
                    foreach (DirectoryEntry childEntry in w3svcEntry.Children)
                    {
                        if (childEntry.Name == className)
                        {
                            w3svcEntry.Invoke("Delete", new string[] { childEntry.SchemaClassName, className });
                            w3svcEntry.CommitChanges();
                            break;
                        }
                    }
                    DirectoryEntry w3svcEntryDir = w3svcEntry.Children.Add(className, "IIsWebVirtualDir");
                    // Each property is set through index 0 of its value collection. All are
                    // committed before AppCreate runs on the new entry.
                    w3svcEntryDir.Properties["Path"][0] = dirWebApp.FullName;
                    w3svcEntryDir.Properties["AppFriendlyName"][0] = className;
                    w3svcEntryDir.Properties["EnableDirBrowsing"][0] = false;
                    w3svcEntryDir.Properties["AccessRead"][0] = true;
                    w3svcEntryDir.Properties["AccessExecute"][0] = true;
                    w3svcEntryDir.Properties["AccessWrite"][0] = false;
                    w3svcEntryDir.Properties["AccessScript"][0] = true;
                    w3svcEntryDir.Properties["AuthNTLM"][0] = true;
                    w3svcEntryDir.Properties["EnableDefaultDoc"][0] = true;
                    w3svcEntryDir.Properties["DefaultDoc"][0] = "default.htm,default.aspx,default.asp";
                    w3svcEntryDir.Properties["AspEnableParentPaths"][0] = true;
                    w3svcEntryDir.Properties["AspEnableParentPaths"][0] = true;
                    w3svcEntryDir.CommitChanges();
                    w3svcEntryDir.Invoke("AppCreate", new object[] { 1 }); //true  
                    // Runs only after the directory is committed and the application created,
                    // because it names the new path for aspnet_regiis.
                    SetFrameworkVersion(className);
                    return dirWebApp.FullName;
                }
                catch (Exception ex)
                {
                    if (bDirCreated)
                        Directory.Delete(dirWebApp.FullName, true);
                    System.Windows.Forms.MessageBox.Show(ex.StackTrace, ex.Message, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return "";
                }

            }
            else
            {
                rkInetStp.Close();
                return "";
            }
        }
        /// <summary>
        /// Starts aspnet_regiis from the Windows folder's Framework v2.0.50727 directory with -sn
        /// for W3SVC/1/root/&lt;name&gt;. The process is started without waiting for it to finish.
        /// Quotes are removed from the name so the argument stays one quoted token, and a null name
        /// becomes empty.
        /// </summary>
        private static void SetFrameworkVersion(string VDirName)
        {
            string frameworkVersion = "2.0.50727";
            string winDir = Environment.GetEnvironmentVariable("windir");
            string aspnet_regiis = winDir + @"\Microsoft.NET\Framework\v" +
                               frameworkVersion + @"\aspnet_regiis.exe";
            string szScriptMapArg = " -sn \"W3SVC/1/root/" + (VDirName ?? string.Empty).Replace("\"", string.Empty) + "\"";
            Process scriptMapProcess = new Process();
            scriptMapProcess.StartInfo.FileName = aspnet_regiis;
            scriptMapProcess.StartInfo.Arguments = szScriptMapArg;
            scriptMapProcess.StartInfo.UseShellExecute = false;
            scriptMapProcess.StartInfo.CreateNoWindow = true;
            scriptMapProcess.StartInfo.RedirectStandardOutput = true;
            scriptMapProcess.Start();
        }
        /// <summary>
        /// Builds a Visual Studio test project in Application.StartupPath\&lt;className&gt;. That
        /// folder must already exist, or nothing is written. The steps are: folders, .csproj,
        /// AssemblyInfo, .nunit in bin\Debug, .csproj.user. A failure in CreateCSProj returns its
        /// message and skips the rest. The .csproj compiles NUnitTest_&lt;className&gt;.cs, the
        /// name CSFooter writes when given this folder.
        /// </summary>
        internal static string CreateVSProject(string className, string assemblyToTestPath)
        {
            string targetFolder = Application.StartupPath + "\\" + className;
            string csFile = "NUnitTest_" + className + ".cs";
            string vsProjName = "NUnitTest_" + className + ".csproj";
            string exist = CreateVSprojDirsStruct(targetFolder);
            if (exist == "ok")
            {
                string testRes = CreateCSProj(targetFolder, csFile, vsProjName, className, assemblyToTestPath);
                if (testRes == "ok")
                {
                    CreateAssemblyInfo(targetFolder, className);
                    // The .nunit file goes beside the test library that the project builds into
                    // bin\\Debug, and the .csproj.user file starts NUnit with that file as its
                    // argument.
                    CreateNUnitProj(targetFolder + "\\bin\\Debug", "NUnitTest_" + className + ".dll");
                    // "NUnitTest_<className>" is passed as the .nunit base name. That is the name
                    // CreateNUnitProj derives from "NUnitTest_<className>.dll", so the start
                    // arguments point at the file just written.
                    CreateCSProjUser(targetFolder, "NUnitTest_" + className, "NUnitTest_" + className);
                    return "Visual Studio project created.";
                }
                else return testRes;
            }
            else
                return targetFolder + " Not Found. Impossible create Visual Studio project.";
        }
        /// <summary>
        /// Writes Properties\AssemblyInfo.cs; CreateVSprojDirsStruct creates that folder first. The
        /// title and product carry className, and the version is fixed at 1.0.0.0.
        /// </summary>
        static void CreateAssemblyInfo(string targetFolder, string className)
        {
            StringBuilder assemblyBuilder = new StringBuilder();
            assemblyBuilder.Append("using System.Reflection;\n");
            assemblyBuilder.Append("using System.Runtime.CompilerServices;\n");
            assemblyBuilder.Append("using System.Runtime.InteropServices;\n");
            assemblyBuilder.Append("[assembly: AssemblyTitle(\"Test case for " + className + "\")]\n");
            assemblyBuilder.Append("[assembly: AssemblyDescription(\"Open this library with NUnit GUI\")]\n");
            assemblyBuilder.Append("[assembly: AssemblyConfiguration(\"\")]\n");
            assemblyBuilder.Append("[assembly: AssemblyCompany(\"\")]\n");
            assemblyBuilder.Append("[assembly: AssemblyProduct(\"" + className + "\")]\n");
            assemblyBuilder.Append("[assembly: AssemblyCopyright(\"Copyright © 2008 by Sample Author\")]\n");
            assemblyBuilder.Append("[assembly: AssemblyTrademark(\"\")]\n");
            assemblyBuilder.Append("[assembly: AssemblyCulture(\"\")]\n");
            assemblyBuilder.Append("[assembly: ComVisible(false)]\n");
            assemblyBuilder.Append("[assembly: Guid(\"9c2cf511-ca5e-4086-968d-efbd57958771\")]\n");
            assemblyBuilder.Append("[assembly: AssemblyVersion(\"1.0.0.0\")]\n");
            assemblyBuilder.Append("[assembly: AssemblyFileVersion(\"1.0.0.0\")]\n");
            StreamWriter swCS = new StreamWriter(targetFolder + "\\Properties\\AssemblyInfo.cs", false);
            swCS.Write(assemblyBuilder);
            swCS.Close();
        }
        /// <summary>
        /// Loads nunit.framework.dll and the assembly under test only to read their full display
        /// names for the Reference items. A load failure returns an error text instead of "ok", and
        /// no file is written. The assembly name NUnitTest_&lt;name&gt; and output path bin\Debug
        /// set the DLL name and place that CreateNUnitProj expects.
        /// </summary>
        static string CreateCSProj(string targetFolder, string csFile, string vsProjName, string classLibName, string assemblyToTestPath)
        {
            string filePath = string.Empty;
            NameValueCollection appSettings = ConfigurationManager.AppSettings;
            string NUnitInstallPath = appSettings["NUnitFrameworkInstall"];
            filePath = NUnitInstallPath + "bin\\nunit.framework.dll";
            string nunitReference = string.Empty;
            try { nunitReference = Assembly.LoadFile(filePath).FullName; }
            catch (Exception loadEx) { return "CreateCSProj(): Error LoadFile " + filePath + loadEx.Message; }
            string asmTestReference = string.Empty;
            try { asmTestReference = Assembly.LoadFrom(assemblyToTestPath).FullName; }
            catch (Exception loadEx) { return "CreateCSProj(): Error LoadFile " + assemblyToTestPath + loadEx.Message; }
            StringBuilder csproj = new StringBuilder();
            csproj.Append("<Project DefaultTargets=\"Build\" xmlns=\"http://schemas.microsoft.com/developer/msbuild/2003\">\n");
            csproj.Append("\t<PropertyGroup>\n");
            csproj.Append("\t\t<Configuration Condition=\" '$(Configuration)' == '' \">Debug</Configuration>\n");
            csproj.Append("\t\t<Platform Condition=\" '$(Platform)' == '' \">AnyCPU</Platform>\n");
            csproj.Append("\t\t<ProductVersion>8.0.50727</ProductVersion>\n");
            csproj.Append("\t\t<SchemaVersion>2.0</SchemaVersion>\n");
            csproj.Append("\t\t<ProjectGuid>{3808C65A-4FCE-441A-838B-725590D37C79}</ProjectGuid>\n");
            csproj.Append("\t\t<OutputType>Library</OutputType>\n");
            csproj.Append("\t\t<AppDesignerFolder>Properties</AppDesignerFolder>\n");
            csproj.Append("\t\t<RootNamespace>" + classLibName + "_NU</RootNamespace>\n");
            csproj.Append("\t\t<AssemblyName>NUnitTest_" + classLibName + "</AssemblyName>\n");
            csproj.Append("\t</PropertyGroup>\n");
            csproj.Append("\t<PropertyGroup Condition=\" '$(Configuration)|$(Platform)' == 'Debug|AnyCPU' \">\n");
            csproj.Append("\t\t<DebugSymbols>true</DebugSymbols>\n");
            csproj.Append("\t\t<DebugType>full</DebugType>\n");
            csproj.Append("\t\t<Optimize>false</Optimize>\n");
            csproj.Append("\t\t<OutputPath>bin\\Debug\\</OutputPath>\n");
            csproj.Append("\t\t<DefineConstants>DEBUG;TRACE</DefineConstants>\n");
            csproj.Append("\t\t<ErrorReport>prompt</ErrorReport>\n");
            csproj.Append("\t\t<WarningLevel>4</WarningLevel>\n");
            csproj.Append("\t</PropertyGroup>\n");
            csproj.Append("\t<PropertyGroup Condition=\" '$(Configuration)|$(Platform)' == 'Release|AnyCPU' \">\n");
            csproj.Append("\t\t<DebugType>pdbonly</DebugType>\n");
            csproj.Append("\t\t<Optimize>true</Optimize>\n");
            csproj.Append("\t\t<OutputPath>bin\\Release\\</OutputPath>\n");
            csproj.Append("\t\t<DefineConstants>TRACE</DefineConstants>\n");
            csproj.Append("\t\t<ErrorReport>prompt</ErrorReport>\n");
            csproj.Append("\t\t<WarningLevel>4</WarningLevel>\n");
            csproj.Append("\t</PropertyGroup>\n");
            csproj.Append("\t<ItemGroup>\n");
            // The reference uses the tested assembly's display name with a HintPath to its file.
            // SpecificVersion False lets a rebuilt assembly with another version still resolve.
            csproj.Append("\t\t<Reference Include=\"" + asmTestReference + ", processorArchitecture=MSIL\">\n");
            csproj.Append("\t\t\t<SpecificVersion>False</SpecificVersion>\n");
            csproj.Append("\t\t\t<HintPath>" + assemblyToTestPath + "</HintPath>\n");
            csproj.Append("\t\t</Reference>\n");
            csproj.Append("\t\t<Reference Include=\"System\" />\n");
            csproj.Append("\t\t<Reference Include=\"System.Data\" />\n");
            csproj.Append("\t\t<Reference Include=\"System.Xml\" />\n");
            csproj.Append("\t\t<Reference Include=\"" + nunitReference + ", processorArchitecture=MSIL\" />\n");
            csproj.Append("\t</ItemGroup>\n");
            csproj.Append("\t<ItemGroup>\n");
            csproj.Append("\t\t<Compile Include=\"" + csFile + "\" />\n");
            csproj.Append("\t\t<Compile Include=\"Properties\\AssemblyInfo.cs\" />\n");
            csproj.Append("\t</ItemGroup>\n");
            // Importing the C# targets supplies the Build target named in DefaultTargets.
            csproj.Append("\t<Import Project=\"$(MSBuildBinPath)\\Microsoft.CSharp.targets\" />\n");
            csproj.Append("</Project>\n");
            //end write csproj file
            StreamWriter sw = new StreamWriter(targetFolder + "\\" + vsProjName, false);
            sw.Write(csproj);
            sw.Close();
            return "ok";
        }
        /// <summary>
        /// Finds the NUnit setting by scanning all keys. If the key is absent, StartProgram is left
        /// empty. The relative .nunit argument resolves against the bin\Debug working directory,
        /// where CreateNUnitProj wrote that file.
        /// </summary>
        static string CreateCSProjUser(string targetFolder, string nunitProj, string vsProjNameUser)
        {
            string NUnitInstallPath = string.Empty;
            NameValueCollection appSettings = ConfigurationManager.AppSettings;
            string[] keys = appSettings.AllKeys;
            foreach (string key in keys)
                if (key == "NUnitFrameworkInstall")
                {
                    NUnitInstallPath = appSettings[key];
                    NUnitInstallPath += "bin\\nunit.exe";
                    break;
                }
            StringBuilder csprojUser = new StringBuilder();
            csprojUser.Append("<Project xmlns=\"http://schemas.microsoft.com/developer/msbuild/2003\">");
            csprojUser.Append("<PropertyGroup Condition=\" '$(Configuration)|$(Platform)' == 'Debug|AnyCPU' \">");
            csprojUser.Append("<StartAction>Program</StartAction>");
            csprojUser.Append("<StartProgram>" + NUnitInstallPath + "</StartProgram>");
            csprojUser.Append("<StartArguments>" + nunitProj + ".nunit</StartArguments>");
            csprojUser.Append("<StartWorkingDirectory>" + targetFolder + "\\bin\\Debug\\" + "</StartWorkingDirectory>");
            csprojUser.Append("</PropertyGroup>");
            csprojUser.Append("</Project>");
            StreamWriter sw = new StreamWriter(targetFolder + "\\" + vsProjNameUser + ".csproj.user", false);
            sw.Write(csprojUser);
            sw.Close();
            return "ok";
        }
        /// <summary>
        /// Creates the bin, obj and Properties folders only inside an existing targetFolder. It
        /// returns "ok" then and an empty string otherwise. Folders that already exist are left as
        /// they are.
        /// </summary>
        static string CreateVSprojDirsStruct(string targetFolder)
        {
            if (Directory.Exists(targetFolder))
            {
                Directory.CreateDirectory(targetFolder + "\\bin");
                Directory.CreateDirectory(targetFolder + "\\bin\\Debug");
                Directory.CreateDirectory(targetFolder + "\\bin\\Release");
                Directory.CreateDirectory(targetFolder + "\\obj");
                Directory.CreateDirectory(targetFolder + "\\obj\\Debug");
                Directory.CreateDirectory(targetFolder + "\\obj\\Debug\\TempPE");
                Directory.CreateDirectory(targetFolder + "\\obj\\Release");
                Directory.CreateDirectory(targetFolder + "\\Properties");
                return "ok";
            }
            else return "";
        }
        /// <summary>
        /// Deletes every file, then every subfolder with its contents, but keeps targetFolder
        /// itself. It returns an empty string on success, or the first exception's message;
        /// anything not yet deleted stays. A missing folder makes GetFiles throw, and that message
        /// is returned.
        /// </summary>
        internal static string DeleteAllContentsFolderTarget(string targetFolder)
        {
            try
            {
                DirectoryInfo dirOut = new DirectoryInfo(targetFolder);
                FileInfo[] files = dirOut.GetFiles();
                foreach (FileInfo dFile in files)
                    dFile.Delete();
                DirectoryInfo[] dirs = dirOut.GetDirectories();
                foreach (DirectoryInfo dDir in dirs)
                    dDir.Delete(true);
                return string.Empty;
            }
            catch (Exception ex)
            {
                return ex.Message;
            }
        }
    }
}
