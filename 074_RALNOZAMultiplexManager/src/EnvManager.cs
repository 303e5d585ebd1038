/*
 * Gives one access point for global variables and debug messages. It uses the QTM kernel interface
 * when QTMDotNetInterfaceManager reports it valid, and otherwise falls back to a local dictionary
 * backed by MCI_EnvManager. Without that interface, debug output is dropped and the test name
 * falls back to "Test".
 */
using System.Collections.Generic;
using System.Windows.Forms;
using RALNOZA.MCI;

namespace RALNOZA.MultiplexManager
{
    public class EnvManager
    {
        Dictionary<string, string> m_globalVariables;
        /// <summary>
        /// Created once, when the class is first used; GetInstance always returns this same object.
        /// </summary>
        private static EnvManager m_instance = new EnvManager();
        private EnvManager()
        {
            m_globalVariables = new Dictionary<string, string>();
        }

        public static EnvManager GetInstance()
        {
            return m_instance;
        }

        public string GetGlobalVariable(string name)
        {
            // Without QTM, a value set earlier through this class takes priority, and only names
            // never set here are fetched from MCI_EnvManager.
            string ret = "";
            if (QTMDotNetInterfaceManager.GetInstance().isValid())
            {
                ret = QTMDotNetInterfaceManager.GetInstance().GetGlobalVariable(name);
            }
            else
            {
                bool hasValue = false;
                hasValue = m_globalVariables.TryGetValue(name, out ret);
                if (hasValue)
                {
                    return ret;
                }
                ret = MCI.MCI_EnvManager.GetInstance().GetGlobalVariable(name);
            }
            return ret;
        }

        // Note: For backward compatibility with the MPS source there will be a problem when variables 
        //       with the same name exist in various equipment sets.
        public void SetGlobalVariable(string name, string value)
        {
            if (QTMDotNetInterfaceManager.GetInstance().isValid())
            {
                QTMDotNetInterfaceManager.GetInstance().SetGlobalVariable(name, value);
                return;
            }
            // The local copy is added or overwritten, then also pushed to MCI_EnvManager so both
            // stores hold the same value.
            if (!m_globalVariables.ContainsKey(name))
            {
                m_globalVariables.Add(name, value);
            }
            else
            {
                m_globalVariables[name] = value;
            }
            MCI.MCI_EnvManager.GetInstance().SetGlobalVariable(name, value);
        }

        public void DebugMessageWrite(string name, string text)
        {
            // Messages are dropped silently when the QTM interface is not valid.
            if (QTMDotNetInterfaceManager.GetInstance().isValid())
            {
                QTMDotNetInterfaceManager.GetInstance().DebugMessageWrite(name, text);
            }
        }

        public void DebugMessageTPLStartContext(string name, string testName, string text)
        {
            if (QTMDotNetInterfaceManager.GetInstance().isValid())
            {
                QTMDotNetInterfaceManager.GetInstance().DebugMessageTPLStartContext(name, testName, text);
            }
        }

        public void DebugMessageTPLStopContext(string name)
        {
            if (QTMDotNetInterfaceManager.GetInstance().isValid())
            {
                QTMDotNetInterfaceManager.GetInstance().DebugMessageTPLStopContext(name);
            }
        }
        public string QTMInfoGetTestName()
        {
            // Returns the fixed name "Test" whenever the QTM interface is unavailable.
            if (QTMDotNetInterfaceManager.GetInstance().isValid())
            {
                return QTMDotNetInterfaceManager.GetInstance().QTMInfoCurrentTestName();
            }
            return "Test";
        }
    }
}
