using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

[assembly: AssemblyTitle("TestCodeGen")]
[assembly: AssemblyDescription("Writes NUnit test code, Visual Studio projects, NUnit projects and an ASP.NET test page from a .NET library")]
[assembly: AssemblyProduct("TestCodeGen")]
[assembly: ComVisible(false)]
[assembly: AssemblyVersion("1.0.0.0")]
[assembly: AssemblyFileVersion("1.0.0.0")]
[assembly: InternalsVisibleTo("TestCodeGen.Tests")]
