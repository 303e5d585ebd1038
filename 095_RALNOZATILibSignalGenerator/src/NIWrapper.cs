using System;
using System.IO;
using System.Reflection;

namespace RALNOZA.TILib.SignalGenerator
{
    /// <summary>
    /// Holds one loaded assembly in a static field shared by all callers and derived classes.
    /// </summary>
    public class NIWrapper
    {
        protected static Assembly assembly;
        //** ****************************************************
        //**
        //** Function to Load the Assembly
        //**
        //** ****************************************************
        /// <summary>
        /// Function to Load the Assembly
        /// </summary>
        public static void LoadAssembly(string assemblyPath, string assemblyFile)
        {

            // LoadFile requires an absolute path. Each call replaces the previously held assembly.
            assembly = Assembly.LoadFile(Path.Combine(assemblyPath, assemblyFile));
        }

    }
}
