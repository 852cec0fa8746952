using System.Resources;
using System.Reflection;
using System.Runtime.InteropServices;

[assembly: AssemblyTitle("IsokorbKST")]
[assembly: AssemblyDescription("")]
[assembly: Guid("be9db4e8-b8a2-4a0a-abcc-c77c2cfe9486")]
[assembly: ComVisible(false)]
[assembly: System.Runtime.CompilerServices.InternalsVisibleTo("IsokorbKST.Tests")]
[assembly: AssemblyProduct("IsokorbKST")]
[assembly: AssemblyVersion("2024.11.2.51")]
[assembly: AssemblyFileVersion("2024.10.0.001")]
