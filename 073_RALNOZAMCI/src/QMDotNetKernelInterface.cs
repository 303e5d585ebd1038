using System;
using System.IO;
using System.Diagnostics;
using System.Runtime.InteropServices;
using System.Reflection;
using System.Windows.Forms;
using System.Collections.Generic;

namespace RALNOZA.MCI
{
/**
 * The common base class for all MCI implementations.
 */
public abstract class MultiplexControlInterface
{
   /**
    * Implement in a derived class to control the multiplexer configuration(bus.xml) file.
    */
   abstract public string BusConfiguration { get; set; }
   
   /**
    * Implement in a derived class to control the multiplexer routing(routing.xml) file.
    */
   abstract public string RoutingConfiguration { get; set; }
   
   /**
    * Implement in a derived class to control the multiplexer simulation mode. Set to true
    * if you want to simulate what path would be enabled; else false.
    */
   abstract public bool SimulationMode { get; set; }
   
   /**
    * Implement in a derived class to control the multiplexer.
    */
   abstract public void EnablePath(int path, string TechInfo);

   /**
    * Implement in a derived class to control the multiplexer.
    */
   abstract public bool Configure();

   /**
    * Write a message to the log window
    */
   public void WriteLogMessage(string msg)
   {
      // All writes go through MCI_EnvManager, which silently drops the message when the host
      // interface is not valid.
      MCI_EnvManager.GetInstance().DebugMessageWrite("Log", msg);
   }

   /**
    * Write a message to the debug window. The messages written to this file are sent 
    * to the debug window for this test step.
    */
   public void WriteDebugMessage(string msg)
   {
      MCI_EnvManager.GetInstance().DebugMessageWrite("Debug", msg);
   }
   
   /**
    * Write a message to the error message window of the main test program. The error 
    * messages written to this file are sent to the error message file for the
    * entire test program.
    */
   public void WriteErrorMessage(string msg)
   {
      MCI_EnvManager.GetInstance().DebugMessageWrite("Error", msg);
   }
   
	/**
	* Print TPL message with user quick filter.
	*/
	public void WriteTPLMessage(string filter, string msg)
	{
		// The channel name is fixed to "TPL2"; only the filter and text vary per call.
		MCI_EnvManager.GetInstance().DebugMessageTPLPrintMessage("TPL2", filter, msg);
	 }
}

public class QTMDotNetInterfaceManager
{   
   /// <summary>
   /// Created eagerly on first use of the type, so the kernel load, and any failure dialogs, happen
   /// once per process and are never retried.
   /// </summary>
   private static QTMDotNetInterfaceManager m_instance = new QTMDotNetInterfaceManager();   
   
   public static QTMDotNetInterfaceManager GetInstance()
   {
      return m_instance;
   }   

   // GetGlobalVariable
   private object m_gvClass;
   private MethodInfo setGlobalVariableFnc;
   private MethodInfo getGlobalVariableFnc;

   // DebugMessage
   private object m_dmClass;
   private MethodInfo debugMessageWriteFnc;
   private MethodInfo debugMessageTPLStartContextFnc;
   private MethodInfo debugMessageTPLStopContextFnc;
   private MethodInfo debugMessageTPLPrintMessageFnc;

   // QTMInfo
   private object m_qtmInfoClass;
   private PropertyInfo qtmInfoCurrentTestName;

   private bool m_valid;

   /// <summary>
   /// Only call after isValid() returns true; otherwise the cached MethodInfo is null and Invoke
   /// throws. MCI_EnvManager performs that check.
   /// </summary>
   public void SetGlobalVariable(string name, string value)
   {
      object[] p = new object[2];
      p[0] = name;
      p[1] = value;
      setGlobalVariableFnc.Invoke(m_gvClass, p);
   }   

   public string GetGlobalVariable(string name)
   {
      object[] p = new object[2];
      p[0] = name;
      p[1] = "";
      // The host method fills its second argument as an out/ref parameter; reflection writes the
      // result back into this array slot, so the value must be read from p[1] after Invoke, not
      // from the return value.
      getGlobalVariableFnc.Invoke(m_gvClass, p);
      return (string)p[1];
   }

   public void DebugMessageWrite(string name, string text)
   {
      object[] p = new object[2];
      p[0] = name;
      p[1] = text;
      debugMessageWriteFnc.Invoke(m_dmClass, p);
   }

   public void DebugMessageTPLStartContext(string name, string testName, string text)
   {
      object[] p = new object[3];
      p[0] = name;
      p[1] = testName;
      p[2] = text;
      debugMessageTPLStartContextFnc.Invoke(m_dmClass, p);
   }

   public void DebugMessageTPLPrintMessage(string name, string filter, string msg)
   {
      object[] p = new object[3];
      p[0] = name;
      p[1] = filter;
      p[2] = msg;
      debugMessageTPLPrintMessageFnc.Invoke(m_dmClass, p);
   }

   public void DebugMessageTPLStopContext(string name)
   {
      object[] p = new object[1];
      p[0] = name;
      debugMessageTPLStopContextFnc.Invoke(m_dmClass, p);
   }

   public string QTMInfoCurrentTestName()
   {
      // Throws if the host property returns null.
      return qtmInfoCurrentTestName.GetValue(m_qtmInfoClass, null).ToString();
   }

   public bool isValid()
   {
      return m_valid;
   }

   private QTMDotNetInterfaceManager()
   {
      string dotnetFolderPath = Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location);      
      // The presence of this marker file next to the assembly skips loading the host kernel
      // entirely, so every forwarded call is dropped and global variables stay in the local
      // dictionary.
      if (!File.Exists(Path.Combine(dotnetFolderPath, "BYPASS_QTM_DOT_NET_INTERFACE.TXT")))
      {
         try
         {
            string kernalAssemblyPath = Path.Combine(dotnetFolderPath, "QTMDotNetKernelInterface.dll");
            Assembly kernalAssembly = System.Reflection.Assembly.LoadFrom(kernalAssemblyPath);

            Type gvType = kernalAssembly.GetType("RALNOZA.QTMDotNetKernelInterface.GlobalVariable");
            m_gvClass = Activator.CreateInstance(gvType);
            MethodInfo[] bMethod = gvType.GetMethods();

            foreach (MethodInfo mi in bMethod)
            {
               // Matching by name plus a parameter count of 2 picks one overload; if several
               // two-parameter overloads exist, the last one returned by GetMethods wins.
               if((mi.Name == "SetGlobalVariable")&&(mi.GetParameters().Length == 2))
				      setGlobalVariableFnc = mi;
               if((mi.Name == "GetGlobalVariable")&&(mi.GetParameters().Length == 2))
				      getGlobalVariableFnc = mi;
            }

            // Each failed step shows a blocking dialog and returns before m_valid is set true, so
            // a partly bound manager is never reported valid.
            if((setGlobalVariableFnc == null)||(getGlobalVariableFnc == null))
            {
               MessageBox.Show("Failed to get Global Variable Interface from QSPR", 
                               "MCI", MessageBoxButtons.OK, MessageBoxIcon.Stop);
               m_valid = false;
               return;
            }

            Type dmType = kernalAssembly.GetType("RALNOZA.QTMDotNetKernelInterface.DebugMessage");
            m_dmClass = Activator.CreateInstance(dmType);
            // The explicit (string, string) signature selects one Write overload; the TPL lookups
            // below pass no signature and would throw AmbiguousMatchException if those names were
            // overloaded, which the catch turns into an invalid manager.
            debugMessageWriteFnc           = dmType.GetMethod("Write", new Type[]{typeof(string), typeof(string)});
            debugMessageTPLStartContextFnc = dmType.GetMethod("TPLStartContext");
            debugMessageTPLStopContextFnc  = dmType.GetMethod("TPLStopContext");
            debugMessageTPLPrintMessageFnc  = dmType.GetMethod("TPLPrintMessage");

            if((debugMessageWriteFnc == null)||(debugMessageTPLStartContextFnc == null)||(debugMessageTPLStopContextFnc == null)||(debugMessageTPLPrintMessageFnc == null))
            {
               MessageBox.Show("Failed to get User Interface (Debug/TPL) from QSPR", 
                               "MCI", MessageBoxButtons.OK, MessageBoxIcon.Stop);
               m_valid = false;
               return;
            }

            Type qtmInfoType = kernalAssembly.GetType("RALNOZA.QTMDotNetKernelInterface.QTMInfo");
            // Passing true allows a non-public parameterless constructor to be used.
            m_qtmInfoClass = Activator.CreateInstance(qtmInfoType, true);
            qtmInfoCurrentTestName = qtmInfoType.GetProperty("CurrentTestName");

            if(qtmInfoCurrentTestName == null)
            {
               MessageBox.Show("Failed to property, CurrentTestName, from QSPR", 
                               "MCI", MessageBoxButtons.OK, MessageBoxIcon.Stop);
               m_valid = false;
               return;
            }
            m_valid = true;
         }
         catch (Exception ex)
         {
            m_valid = false;
            Console.WriteLine(ex.ToString());
         }
      }
      else
      {
         m_valid = false;
      }
   }
}

/// <summary>
/// Routes every call through the host kernel when it loaded; otherwise messages are dropped and
/// global variables are held in this process only.
/// </summary>
public class MCI_EnvManager
{
   private static MCI_EnvManager m_instance = new MCI_EnvManager();
   private Dictionary<string, string> m_globalVariables;

   public static MCI_EnvManager GetInstance()
   {
      return m_instance;
   }

   // Global Variable Functions 
   public string GetGlobalVariable(string name)
   {
      // Without the host, an unknown name yields null, because TryGetValue sets the out value to
      // its default on a miss; with the host, the result is whatever the host wrote back.
      string value = "";
      if (QTMDotNetInterfaceManager.GetInstance().isValid())
      {
         value = QTMDotNetInterfaceManager.GetInstance().GetGlobalVariable(name);
      }
      else
      {
         m_globalVariables.TryGetValue(name, out value);
      }
      return value;
   }

   public void SetGlobalVariable(string name, string value)
   {
      if (QTMDotNetInterfaceManager.GetInstance().isValid())
      {
         QTMDotNetInterfaceManager.GetInstance().SetGlobalVariable(name, value);
      }
      else
      {
         // Overwrites an existing entry so repeated sets keep the latest value; a null name throws
         // ArgumentNullException from the dictionary.
         if (m_globalVariables.ContainsKey(name))
            m_globalVariables[name] = value;
         else
            m_globalVariables.Add(name, value);
      }
   }   

   // Debug Message Functions
   public void DebugMessageWrite(string name, string text)
   {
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

   public void DebugMessageTPLPrintMessage(string name, string filter, string msg)
   {
      if (QTMDotNetInterfaceManager.GetInstance().isValid())
      {
         QTMDotNetInterfaceManager.GetInstance().DebugMessageTPLPrintMessage(name, filter, msg);
      }
   }

   // QTM Info Functions
   public string QTMInfoGetTestName()
   {
      if (QTMDotNetInterfaceManager.GetInstance().isValid())
      {
         return QTMDotNetInterfaceManager.GetInstance().QTMInfoCurrentTestName();
      }
      else
      {
         // Callers get this fixed text rather than null, so it must not be treated as a real test
         // name.
         return "Test Name not available when QTM is inactive";
      }
   }

    private MCI_EnvManager()
   {
      m_globalVariables = new Dictionary<string, string>();
   }            
   

}
} // namespace end;


namespace RALNOZA.MCI
{
/**
 * This class contains functions to handle dynamic link libraries. It is for use in
 * this assembly only and should not be accessed by client code.
 */
internal static class DynamicLibrary
{
   /**
    * Load a DLL from disc.
    */
   [DllImport("kernel32.dll", EntryPoint="LoadLibrary")]
   public static extern IntPtr LoadLibrary(string dllName);
   
   /**
    * Obtain the address of a function within a DLL.
    */
   [DllImport("kernel32.dll", EntryPoint="GetProcAddress")]
   public static extern IntPtr GetProcAddress(IntPtr hHandle,string functionName);
   
   /**
    * Unload a dll from memory.
    */
   [DllImport("kernel32.dll", EntryPoint="FreeLibrary")]
   public static extern bool FreeLibrary(IntPtr hHandle);
}
} // namespace
