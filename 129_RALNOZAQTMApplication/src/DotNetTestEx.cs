/*
 * Forwards test-assembly loading, unloading and option queries to the static dotNetKernel
 * inherited from DotNetTest, passing true as the flag argument each time. Load keeps the caller's
 * test list before the kernel rewrites it, then passes the old and new lists to ParseTestList.
 */
using System;
using QTMInterface;
using RALNOZA.Utils;
using QTMScriptKernel;
using QTMDotNetKernelInterface;
using QTMSecurity;
using QTMDotNetKernel;

namespace RALNOZA.QTMApplication
{
	[Serializable]
	public class DotNetTestEx : DotNetTest
	{
        //	Constructor
		public DotNetTestEx
		(
		) : base()
		{
		}

        //	Constructor
		public DotNetTestEx
		(
			string name, 
			string targetName
		) : base(name, targetName)
		{
		}

        public static bool Load(string testDLL, ref string listOfTests, ref bool hideTests)
        {
            // A copy is needed because LoadTestDLL writes listOfTests by ref, replacing the
            // earlier value that ParseTestList uses.
            string oldTestList = listOfTests;
            if (!DotNetTest.dotNetKernel.LoadTestDLL(testDLL, ref listOfTests, true, ref hideTests))
                return false;

            // Reached only after the kernel load succeeds.
            ParseTestList(oldTestList, ref listOfTests);

            return true;
        }

        public static bool Unload(string testDLL)
        {
            if (dotNetKernel.UnLoadTestDLL(testDLL, true))
                return true;
            else
                return false;
        }

        public static bool Options(string assemblyName, 
			ref System.Collections.Hashtable listOfTestParameter)
        {
            // The table is passed by ref, so the kernel may replace it as well as fill it.
            return DotNetTest.dotNetKernel.Options(assemblyName, ref listOfTestParameter, true);
        }
    }
}
