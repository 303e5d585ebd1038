#region Using Statements

using System;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Windows;

#endregion Using Statements

[assembly: Guid("3234E68B-10F0-4669-B0BA-8DFC02394BE7")]
#if !SILVERLIGHT
[assembly: AssemblyTitle("RunReport")]
[assembly: AssemblyDescription("Run report plugin")]
[assembly: AssemblyConfiguration("")]
[assembly: AssemblyCompany("Miravel Software Corporation")]
[assembly: AssemblyProduct("RunReport")]
[assembly: AssemblyCopyright("Copyright © Miravel 2011")]
[assembly: ComVisible(false)]
#endif
#if !SILVERLIGHT
[assembly: AssemblyTrademark("")]
[assembly: AssemblyCulture("")]
#endif

// Assembly version information
[assembly: AssemblyVersion("4.0.51.0")]
[assembly: AssemblyFileVersion("4.0.51.0")]
