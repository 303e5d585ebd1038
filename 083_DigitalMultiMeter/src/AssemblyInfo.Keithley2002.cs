#region Using directives

using System;
using System.Reflection;

#endregion

// Information about this assembly is defined by the following
// attributes.
// 
// change them to the information which is associated with the assembly
// you compile.

[assembly: AssemblyTitle("Northbeam Instruments DMM_Keithley2002")]
[assembly: AssemblyDescription("")]
[assembly: AssemblyConfiguration("")]
[assembly: AssemblyCompany("")]
[assembly: AssemblyProduct("")]
[assembly: AssemblyCopyright("")]
[assembly: AssemblyTrademark("")]
[assembly: AssemblyCulture("")]

[assembly: CLSCompliant(true)]

[assembly: AssemblyDelaySign(false)]
[assembly: AssemblyKeyFile("")]

[assembly: AssemblyVersion("3.0.0.0")]
