/*
 * Loads QTMDotNetKernelInterface.dll from this assembly's folder by reflection and exposes its
 * global-variable, debug-message and current-test-name members through one shared instance. The
 * constructor resolves every needed type and member up front and marks the instance valid only
 * when all of them were found. A BYPASS_QTM_DOT_NET_INTERFACE.TXT file next to the assembly skips
 * loading entirely. The wrapper methods call the stored MethodInfo and PropertyInfo objects
 * without checking validity, so callers such as EnvManager test isValid first.
 */
using System;
using System.IO;
using System.Reflection;
using System.Windows.Forms;

namespace RALNOZA.MultiplexManager
{
    /// <summary>
    /// This class is used to determine if QTMDotNetKernelInterface assembly exists.
    /// </summary>
    public class QTMDotNetInterfaceManager
    {
        /// <summary>
        /// Built during type initialization, so the DLL probe runs once, on first use of the class.
        /// </summary>
        private static QTMDotNetInterfaceManager m_instance = new QTMDotNetInterfaceManager();
        private QTMDotNetInterfaceManager()
        {
            string module = System.IO.Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location);
            // Only the bypass file's presence matters; its content is not read.
            if (!File.Exists(Path.Combine(module, "BYPASS_QTM_DOT_NET_INTERFACE.TXT")))
            {
                try
                {
                    string QTMDotNetKernelInterface = System.IO.Path.Combine(module, "QTMDotNetKernelInterface.dll");
                    // Any exception from here on is caught below and leaves the interface invalid.
                    // This includes a missing DLL, and a type name that resolves to null and then
                    // makes Activator.CreateInstance throw.
                    Assembly qspr = Assembly.LoadFrom(QTMDotNetKernelInterface);


                    // Class to get
                    Type type_GlobalVariable = qspr.GetType("RALNOZA.QTMDotNetKernelInterface.GlobalVariable");
                    m_gvClass = Activator.CreateInstance(type_GlobalVariable);

                    // functions to call
                    MethodInfo[] mis = type_GlobalVariable.GetMethods();
                    // Only overloads that take exactly two parameters are accepted; if several
                    // match, the last one returned by GetMethods is kept.
                    foreach (MethodInfo mi in mis)
                    {
                        if (mi.Name == "SetGlobalVariable" && (mi.GetParameters().Length == 2))
                        {
                            setGlobalVariableFnc = mi;
                        }
                        if (mi.Name == "GetGlobalVariable" && (mi.GetParameters().Length == 2))
                        {
                            getGlobalVariableFnc = mi;
                        }
                    }

                    // Missing members are reported in a message box and leave m_isValid false, so
                    // EnvManager falls back to its local store.
                    if (setGlobalVariableFnc == null || getGlobalVariableFnc == null)
                    {
                        MessageBox.Show("setGlobalVariableFnc or getGlobalVariableFnc is null", "RALNOZA.MultiplexManager.DLL", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        m_isValid = false;
                        return;
                    }

                    //User interaction
                    Type type_DebugMessage = qspr.GetType("RALNOZA.QTMDotNetKernelInterface.DebugMessage");
                    m_dmClass = Activator.CreateInstance(type_DebugMessage);
                    // Write is looked up by its (string, string) signature, while the two context
                    // methods are looked up by name alone.
                    debugMessageWriteFnc = type_DebugMessage.GetMethod("Write", new Type[] { typeof(string), typeof(string) });
                    debugMessageTPLStartContextFnc = type_DebugMessage.GetMethod("TPLStartContext");
                    debugMessageTPLStopContextFnc = type_DebugMessage.GetMethod("TPLStopContext");
                    if (debugMessageWriteFnc == null || debugMessageTPLStartContextFnc == null || debugMessageTPLStopContextFnc == null)
                    {
                        MessageBox.Show("Failed to get User Interface (Debug/TPL) from QSPR", "RALNOZA.MultiplexManager.DLL", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        m_isValid = false;
                        return;
                    }

                    Type typeQTMInfo = qspr.GetType("RALNOZA.QTMDotNetKernelInterface.QTMInfo", false);
                    // The true argument allows a non-public parameterless constructor to be used.
                    m_qtmInfoClass = Activator.CreateInstance(typeQTMInfo, true);
                    qtmInfoCurrentTestName = typeQTMInfo.GetProperty("CurrentTestName");
                    if (qtmInfoCurrentTestName == null)
                    {
                        MessageBox.Show("Failed to get property, CurrentTestName, from QSPR", "RALNOZA.MultiplexManager.DLL", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        m_isValid = false;
                        return;
                    }
                    // Reached only when every type and member above was found.
                    m_isValid = true;
                }
                catch
                {
                    m_isValid = false;
                    Console.WriteLine("QTMDotNetKernelInterface not foud. Use local Env.");
                }
            }
            else
            {
                m_isValid = false;
            }
        }
        public static QTMDotNetInterfaceManager GetInstance()
        {
            return m_instance;
        }

        object m_gvClass;
        MethodInfo setGlobalVariableFnc;
        MethodInfo getGlobalVariableFnc;

        object m_dmClass;
        MethodInfo debugMessageWriteFnc;
        MethodInfo debugMessageTPLStartContextFnc;
        MethodInfo debugMessageTPLStopContextFnc;

        object m_qtmInfoClass;
        PropertyInfo qtmInfoCurrentTestName;
        /// <summary>
        /// Defaults to false, so every early return above leaves the interface marked invalid.
        /// </summary>
        bool m_isValid;
        /// <summary>
        /// Set variable into Environment variable. will add if not exist, otherwise override.
        /// </summary>
        /// <param name="name">string variable name</param>
        /// <param name="value">string variable value</param>
        public void SetGlobalVariable(string name, string value)
        {
            // The argument order must match the (name, value) parameters of the method found in
            // the constructor.
            object[] parameters = new object[2];
            parameters[0] = name;
            parameters[1] = value;
            setGlobalVariableFnc.Invoke(m_gvClass, parameters);
        }

        /// <summary>
        /// Get User input from Environment variable.
        /// </summary>
        /// <param name="name">string variable name</param>
        /// <returns>variable values</returns>
        public string GetGlobalVariable(string name)
        {
            // If the target declares the second parameter ref or out, reflection writes its final
            // value back into parameters[1]. The method returns that element, otherwise the empty
            // string passed in.
            object[] parameters = new object[2];
            parameters[0] = name;
            parameters[1] = "";
            getGlobalVariableFnc.Invoke(m_gvClass, parameters);
            return (string)parameters[1];
        }

        /// <summary>
        /// Write message into QSPR debug window
        /// </summary>
        /// <param name="name">owner name</param>
        /// <param name="text">debug message</param>
        public void DebugMessageWrite(string name, string text)
        {
            object[] parameters = new object[2];
            parameters[0] = name;
            parameters[1] = text;
            debugMessageWriteFnc.Invoke(m_dmClass, parameters);
        }

        public void DebugMessageTPLStartContext(string name, string testName, string text)
        {
            object[] parameters = new object[3];
            parameters[0] = name;
            parameters[1] = testName;
            parameters[2] = text;
            debugMessageTPLStartContextFnc.Invoke(m_dmClass, parameters);
        }

        public void DebugMessageTPLStopContext(string name)
        {
            object[] parameters = new object[1];
            parameters[0] = name;
            debugMessageTPLStopContextFnc.Invoke(m_dmClass, parameters);
        }

        public string QTMInfoCurrentTestName()
        {
            // Reads the non-indexed property from the QTMInfo instance and converts it with
            // ToString.
            return qtmInfoCurrentTestName.GetValue(m_qtmInfoClass, null).ToString();
        }

        public bool isValid()
        {
            // EnvManager checks this before every delegation, and the other members here rely on
            // it having returned true.
            return m_isValid;
        }
    }
}
