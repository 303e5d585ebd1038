using System;
using System.IO;
using System.Threading;
using System.Collections.Generic;
using System.Windows.Forms;
using QC.QMSLPhone;

namespace SELSATRO.Framework {
  public class ScripterBase {
    protected Dictionary<string, JallanorCommandDelegate> jallanorCommandMap = new Dictionary<string, JallanorCommandDelegate>();

    // ScripterBase handles these notifiers as they have no 
    // mode specific information within them, and thus can be handled here
    // since they're fairly generic.  Other notifications such as process data
    // are mode specific since the data within that structure is mode specific 
    private GenericNotifier<ScriptStartedInfo> scriptStartedNotifier = new GenericNotifier<ScriptStartedInfo>();
    private GenericNotifier<ScriptFinishedInfo> scriptFinishedNotifier = new GenericNotifier<ScriptFinishedInfo>();

    // Allow anyone to observe these, not just those that create a ScripterBase
    // derived object.  For example, the log window needs to know of any new
    // log messages, so should be able to register as a listener
    private static GenericNotifier<LogMessage> logMessageNotifier = new GenericNotifier<LogMessage>();
    private static GenericNotifier<AteDelayInfo> ateDelayInfoNotifier = new GenericNotifier<AteDelayInfo>();

    // Initialized at ScripterBase construction, set false when script finished
    // (i.e. when ScriptFinishedHandler called).  
    private static bool scriptRunningFromAnyScripter = false;

    // Only set true when this scripter starts a script via RunScriptAsync or
    // RunScriptSync.  Used to limit the callback to this scripter when the
    // script has finished.  The callback is static, so all scripters can get
    // it, but we only want the scripter that is involved to handle the
    // callback.  Note that use of scriptRunningFromAnyScripter allows us to
    // nicely prohibit a script from being started if there is one already
    // running (provided the scripter that has started the script takes care of
    // setting this)
    private bool scriptRunningFromThisScripter = false;
    
    // Wait on this until when the script that this ScripterBase started runs
    // the script finished callback.  Per MSDN docs, AutoResetEvent is
    // preferred over Semaphore when only one other thread will notify a
    // waiting thread
    private AutoResetEvent scriptFinishedEvent = new AutoResetEvent(false);
    
    // Held while updating the result of a script, and when reading the result
    // which can be done from AteSequencer through ATE_IF
    private Object lockObject = new Object();
    private string jallanorInstallPath = "";
    private string postInitJallanorCode = "";

    private bool btDevices = false;
    private bool leDevices = false;    
    protected Dictionary<string, string> overrideParamVariableList = new Dictionary<string, string>();
    private bool overrideParamVariables = false;

    //script filename to initialize Scripter.
    //test scripts refer to the parameters defined in this script
    private const string PARAMS_INIT_FILE = "wdsParamsInit.jallanor";

    public Dictionary<string, string> OverrideParamVariableList {
      get { return overrideParamVariableList; }
    }
    // Setting anything in the checkbox bits will cause the receiver to instantiate
    // the equivalent tx.rx and ensure that it's functioning correctly for the 
    // mode test request (i.e. WlanTxRx, BluetoothTxRx, etc)    
    protected ModeAgnosticDataReceiver modeAgnosticDataReceiver = null;

    // This is synchronized by lockObject
    private JallanorResult result;
    private string errorInfo;

    public void Initialize(string jallanorInstallPath, string postInitJallanorCode) {
      this.jallanorInstallPath = jallanorInstallPath;
      this.postInitJallanorCode = postInitJallanorCode;
      JallanorWrapper.finishedRunningJallanorCodeHandler += new JallanorWrapper.FinishedRunningJallanorCodeHandler(this.ScriptFinishedHandler);
      EnsureCommonCommandsAreAdded();
    }
    
    // Marks the script running before it starts, since a fast script may finish before
    // RunScript returns; a failed start clears the marks and removes the commands.
    private void StartScript(string filename, string workingDirectory) {
      lock (lockObject) {
          scriptRunningFromThisScripter = true;
          scriptRunningFromAnyScripter = true;
      }

      try {
        JallanorWrapper.RunScript(filename, workingDirectory);
      } catch (Exception e) {
        // Another scripter's script may still be running
        bool anyRunning = JallanorWrapper.IsRunning();
        lock (lockObject) {
          scriptRunningFromThisScripter = false;
          scriptRunningFromAnyScripter = anyRunning;
        }
        RemoveCommands();
        // Rethrow
        throw e;
      }
    }

    public void RunScriptAsync(string filename, string workingDirectory = "") {
      InitializeWrapper();      

      // Generally, the script will use the Wait command instead if it needs to
      // (QMSL Channel ate.jallanor script doesn't, but QMSL Device wait.jallanor does)      
      scriptFinishedEvent.Reset();
      this.StartupReceiver();
      scriptStartedNotifier.NotifyObservers(new ScriptStartedInfo(filename));     

      if (!System.IO.File.Exists(filename)) {
        scriptFinishedNotifier.NotifyObservers(new ScriptFinishedInfo(JallanorResult.ERROR, "File not found: " + filename));
        RemoveCommands();
        return;
      }

      StartScript(filename, workingDirectory);
    }

    // Return 'true' if script completes successfully, otherwise 'false'
    public bool RunScriptSync(string filename, string workingDirectory = "") {
      InitializeWrapper();    

      // This is necessary as the async version previously called could have
      // been invoked and the script just finished notification not called yet.
      // Not a problem for TDMA_ATE, but will cause a quick conflict between
      // the two scripters in WDS.  Causes unknown exception in QMSL handled
      // script.
      scriptFinishedEvent.Reset();
      this.StartupReceiver();
      scriptStartedNotifier.NotifyObservers(new ScriptStartedInfo(filename));

      StartScript(filename, workingDirectory);

      scriptFinishedEvent.WaitOne();
      
      // Some commands will throw an exception in this thread context,
      // for example Log can throw an exception if unparsable markup
      // syntax is encountered.  This exception will not really be seen
      // if RunScriptSync is called on the main thread - nobody catches
      // it at that point.  In SELSATRO we need to make this synchronous
      // so that we can access the results
      if (this.result != JallanorResult.OK) {
        return false;
      }
      return true;

    }

    // Return 'true' if script completes successfully, otherwise 'false' 
    public bool RunScriptSync(string filename, int timeoutMs, string workingDirectory = "") {
      InitializeWrapper();    

      // This is necessary as the async version previously called could have
      // been invoked and the script just finished notification not called yet.
      // Not a problem for TDMA_ATE, but will cause a quick conflict between
      // the two scripters in WDS.  Causes unknown exception in QMSL handled
      // script.
      scriptFinishedEvent.Reset();
      this.StartupReceiver();

      scriptStartedNotifier.NotifyObservers(new ScriptStartedInfo(filename));

      StartScript(filename, workingDirectory);

      if (!scriptFinishedEvent.WaitOne(timeoutMs)) {
        JallanorWrapper.StopCodeOrScript();
        throw new TimeoutException("Timeout");
      }


      // Some commands will throw an exception in this thread context,
      // for example Log can throw an exception if unparsable markup
      // syntax is encountered.  This exception will not really be seen
      // if RunScriptSync is called on the main thread - nobody catches
      // it at that point.  In SELSATRO we need to make this synchronous
      // so that we can access the results
      if (this.result != JallanorResult.OK) {
        return false;
      }
      return true;

    }

    public void StopScript() {
      lock (lockObject) {
        if (!scriptRunningFromAnyScripter) {
          return;
        }
        if (!scriptRunningFromThisScripter) {
          throw new Exception("Can only stop the script from the object that started it");
        }
      }
      JallanorWrapper.StopCodeOrScript();
    }

    public string GetErrorInfo() {
      lock (lockObject) {
        return this.errorInfo;
      }
    }

    public void RegisterScriptStartedObserver(IObserver<ScriptStartedInfo> observer) {
      this.scriptStartedNotifier.RegisterObserver(observer);
    }

    public void UnregisterScriptStartedObserver(IObserver<ScriptStartedInfo> observer) {
      this.scriptStartedNotifier.UnregisterObserver(observer);
    }

    public void RegisterScriptFinishedObserver(IObserver<ScriptFinishedInfo> observer) {
      this.scriptFinishedNotifier.RegisterObserver(observer);
    }

    public void UnregisterScriptFinishedObserver(IObserver<ScriptFinishedInfo> observer) {
      this.scriptFinishedNotifier.UnregisterObserver(observer);
    }

    // Allow anyone to observe what's happening, not just those that call
    // Initialize so that it gets a ScripterBase object.  For example, log windows
    // that aren't affiliated with a particular test mode still want to be
    // aware of what's going on
    public static void RegisterLogMessageObserver(IObserver<LogMessage> observer) {
      logMessageNotifier.RegisterObserver(observer);
    }

    public static void UnregisterLogMessageObserver(IObserver<LogMessage> observer) {
      logMessageNotifier.UnregisterObserver(observer);
    }

    public static void RegisterAteDelayObserver(IObserver<AteDelayInfo> observer) {
      ateDelayInfoNotifier.RegisterObserver(observer);
    }

    public static void UnregisterAteDelayObserver(IObserver<AteDelayInfo> observer) {
      ateDelayInfoNotifier.UnregisterObserver(observer);
    }

    public string[] GetJallanorCommandList() {
      List<string> returnList = new List<string>();
      foreach (string key in this.jallanorCommandMap.Keys) {
        returnList.Add(key);
      }
      return returnList.ToArray();
    }

    // Used for CombinedScripter, since we have to know the internals of the 
    // scripter
    public Dictionary<string, JallanorCommandDelegate> GetJallanorCommandToDelegateMap() {
      return this.jallanorCommandMap;
    }

    private void AddCommands() {
      List<string> commandList = new List<string>();
      foreach (string inCommand in jallanorCommandMap.Keys) {
        JallanorWrapper.AddCommand(inCommand, jallanorCommandMap[inCommand]);
      }
    }

    private void RemoveCommands() {
      List<string> commandList = new List<string>();
      foreach (string inCommand in jallanorCommandMap.Keys) {
        JallanorWrapper.RemoveCommand(inCommand);
      }
    }

    public virtual void StartupReceiver() {
      if (this.modeAgnosticDataReceiver != null) {
        this.modeAgnosticDataReceiver.Startup();
      }
    }

    public virtual void ShutdownReceiver() {
      if (this.modeAgnosticDataReceiver != null) {
        this.modeAgnosticDataReceiver.Shutdown();
      }
    }

    protected void ScriptFinishedHandler(JallanorResult result, string errorInfo) {
      if (!scriptRunningFromThisScripter) {
        return;
      }
      lock (lockObject) {
        this.result = result;
        this.errorInfo = errorInfo;
      }
      RemoveCommands();
      lock (lockObject) {
        scriptRunningFromAnyScripter = false;
        scriptRunningFromThisScripter = false;
      }
      ShutdownReceiver();
      scriptFinishedNotifier.NotifyObservers(new ScriptFinishedInfo(result, errorInfo));
      // Allow any thread blocked on this (only happens with RunScriptSync)
      // to unblock
      scriptFinishedEvent.Set();
    }

    public void EnableOverrideParamVariables(bool overrideParamVariables) {
        this.overrideParamVariables = overrideParamVariables;
    }

    public void SetOverrideParamVariable(string param, string value) {
        this.overrideParamVariableList[param] = value;
    }

    private void InitializeWrapper() {
      // This has to be set at the same time we call RunScript, because the
      // customized tclwrapper DLL allows for multi-instance/multi-layer use.
      // Since there's a generic JallanorWrapper.m_finishedRunningJallanorCodeHandler,
      // CombinedScripter will run into issues if the instances the combined
      // scriptor instantiates (e.g. ate and loss cal) use different values
      // for JallanorInstallPath and PostInitJallanorCode.  In this case, the last
      // modified instance will result in both using the same configuration,
      // which may not work.
      JallanorWrapper.SetJallanorInstallPath(this.jallanorInstallPath);
      JallanorWrapper.SetPostInitJallanorCode(this.postInitJallanorCode);
      this.AddCommands();
      if (this.overrideParamVariables) {
        WriteOverrideParamsInitFile(this.jallanorInstallPath);
      }
    }

    // Handle adding the HCI_Wait_ms or Wait command if no other code added this
    // handler, but requires it
    private void EnsureCommonCommandsAreAdded() {
      List<string> commandList = new List<string>();
      commandList.AddRange(JallanorWrapper.GetCommands());
      if (!commandList.Contains("HCI_Wait_Tm")) {
        JallanorWrapper.AddCommand("HCI_Wait_Tm", new JallanorCommandDelegate(HCI_Wait_Tm_Handler));
      }
      if (!commandList.Contains("Wait")) {
        JallanorWrapper.AddCommand("Wait", new JallanorCommandDelegate(HCI_Wait_Tm_Handler));
      }
      if (!commandList.Contains("Log")) {
        JallanorWrapper.AddCommand("Log", new JallanorCommandDelegate(Log_Handler));
      }
      if (!commandList.Contains("LogATEDelayMicroseconds")) {
        JallanorWrapper.AddCommand("LogATEDelayMicroseconds", new JallanorCommandDelegate(LogATEDelayMicroseconds_Handler));
      }
      if (!commandList.Contains("pause")) {
        JallanorWrapper.AddCommand("pause", new JallanorCommandDelegate(Pause_Handler));
      }      
    }    

    public ScripterBase() {
    }
    private static JallanorResult HCI_Wait_Tm_Handler(string[] args) {
      int delayMs = 0;

      if (args.Length != 2) {
        JallanorWrapper.SetResult(String.Format("Wrong # of arguments.  Usage: {0} ?delayMs?", args[0]), JallanorFreeProcSpecialValue.VOLATILE);
        return JallanorResult.ERROR;
      }

      try {
        delayMs = Conversions.PrefixedStringToInt(args[1]);
      } catch (Exception) {
        JallanorWrapper.SetResult(String.Format("Error converting delayMs {0} to an int", args[1]), JallanorFreeProcSpecialValue.VOLATILE);
        return JallanorResult.ERROR;
      }
      Thread.Sleep(delayMs);
      JallanorWrapper.SetResult("", JallanorFreeProcSpecialValue.VOLATILE);
      return JallanorResult.OK;
    }

    private static JallanorResult Log_Handler(string[] args) {
      if (args.Length != 3) {
        JallanorWrapper.SetResult(String.Format("Wrong # of arguments.  Usage: {0} ?messageType? ?message?", args[0]), JallanorFreeProcSpecialValue.VOLATILE);
        return JallanorResult.ERROR;
      }

      LogMessageType logMessageType;      
      string messageType = args[1].ToUpper();
      if (messageType.StartsWith("INFO")) {
        logMessageType = LogMessageType.Info;
      } else if (messageType.StartsWith("WARN")) {
        logMessageType = LogMessageType.Warning;
      } else if (messageType.StartsWith("ERR")) {
        logMessageType = LogMessageType.Error;
      } else if (messageType.StartsWith("VER")) {
        logMessageType = LogMessageType.Verbose;
      } else {
        JallanorWrapper.SetResult("Invalid log message type: "+messageType, JallanorFreeProcSpecialValue.VOLATILE);
        return JallanorResult.ERROR;
      }

      LogMessage msg = new LogMessage(logMessageType, args[2]);
      logMessageNotifier.NotifyObservers(msg);
      return JallanorResult.OK;      
    }

    // Handles adding ATE delay information, so that a script can report the
    // delay it actually added, optionally with an extra message
    private static JallanorResult LogATEDelayMicroseconds_Handler(string[] args) {
      if (args.Length != 2 && args.Length != 3) {
        JallanorWrapper.SetResult(String.Format("Wrong # of arguments.  Usage: {0} ?delayInMicroseconds? or {0} ?delayInMicroseconds? ?message?", args[0]), JallanorFreeProcSpecialValue.VOLATILE);
        return JallanorResult.ERROR;
      }

      int delayInMicroseconds;

      try {
        delayInMicroseconds = Conversions.PrefixedStringToInt(args[1]);
      } catch (Exception) {
        JallanorWrapper.SetResult(String.Format("Error converting delayInMicroseconds {0} to an int", args[1]), JallanorFreeProcSpecialValue.VOLATILE);
        return JallanorResult.ERROR;
      }
      string extraInfo = "";
      if (args.Length == 3) {
        extraInfo = args[2];
      }

      AteDelayInfo msg = new AteDelayInfo(delayInMicroseconds, extraInfo);
      ateDelayInfoNotifier.NotifyObservers(msg);
      return JallanorResult.OK;      
    }

    // Provide a manually resumable script pause, by displaying a dialog.  If the user
    // hits 'yes', we return OK.  If the user hits 'no' we return ERROR, so the script
    // will know to stop, although the script is still stopped by the script interpreter
    // since this is not a resumable stop
    private static JallanorResult Pause_Handler(string[] args) {
      if (args.Length != 1 && args.Length != 2) {
        JallanorWrapper.SetResult(String.Format("Wrong # of arguments.  Usage: {0} or {0} ?message?", args[0]), JallanorFreeProcSpecialValue.VOLATILE);
        return JallanorResult.ERROR;
      }

      string messagePrefix = "";
      if (args.Length == 2) {
        messagePrefix = String.Format("Mesg '{0}', ", args[1]);
      }
      string message = messagePrefix + "Press 'Yes' to continue, 'No' to stop script";

      DialogResult retVal = MessageBox.Show(message, "Script Pause", MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1);
      if (retVal == DialogResult.No) {
        JallanorWrapper.AppendResult("Script aborted");
        return JallanorResult.ERROR;
      }
      return JallanorResult.OK;
    }

    private bool WriteOverrideParamsInitFile(string workingDirectory = "") {
        using (StreamWriter swParamsInitFile = new StreamWriter(workingDirectory + '\\' + PARAMS_INIT_FILE)) {

        string[] startLines = {
            "## Generated at: " + DateTime.Now.ToString("MMMM dd, yyyy - HH:mm:ss"),
            "##############################################################",
            "## wdsParamsInit.jallanor - Do not edit, created by application",
            "##############################################################",
            "",
            "##############################################################",
            "## Variables used in the scripts",
            "##############################################################",
            "",
            "set tempLine    \"***********************\"",
            "Log WARN \"$tempLine Overriding following parameters $tempLine\"",
            ""
        };


        string[] endLines = {
            "Log WARN \"$tempLine End of Overriding parameters $tempLine\"",
            "##############################################################",
            "## End of wdsParamsInit.jallanor",
            "##############################################################",
        };

        for (int i = 0; i < startLines.Length; i++) {
          swParamsInitFile.WriteLine(startLines[i]);
        }

        foreach (KeyValuePair<string, string> p in this.overrideParamVariableList) {
          swParamsInitFile.WriteLine(string.Format("set {0} {1}", p.Key, p.Value));
          swParamsInitFile.WriteLine(string.Format("Log WARN \"{0} override : {0}: ${0}\" \n", p.Key));
        }

        for (int i = 0; i < endLines.Length; i++) {
          swParamsInitFile.WriteLine(endLines[i]);
        }

        swParamsInitFile.Close();      
        return true;
      }
    }
  }
}
