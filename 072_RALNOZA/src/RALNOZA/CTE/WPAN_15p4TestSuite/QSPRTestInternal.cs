/*
 * Defines QSPRTestInternal, an attribute with no members that can mark classes, methods and
 * fields.
 */
using System;
using System.Threading; //for Thread.Sleep();
using System.Diagnostics; //for TraceLevel


using System.Text.RegularExpressions; //for Regex

#region The Usings
using RALNOZA.QTMDotNetKernelInterface;
using RALNOZA.TestResource;
using RALNOZA.TILib.ResourceManager;
using RALNOZA.TILib.SpectrumAnalyzer;
using RALNOZA.TILib.LibraryManager;
#endregion


namespace RALNOZA.CTE.WPAN_15p4TestSuite
{
    [AttributeUsage(AttributeTargets.Class |
                    AttributeTargets.Method |
                    AttributeTargets.Field)
    ]
    public class QSPRTestInternal : System.Attribute
    {
        /// <summary>
        /// The empty parameterless constructor lets the attribute be applied bare, as
        /// [QSPRTestInternal].
        /// </summary>
        public QSPRTestInternal()
        {
        }
    }
}
