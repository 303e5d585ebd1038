/*
 * Runs an external script as a test on a pool thread and reports its outcome through events.
 * RunTest converts the caller's parameter and property arrays, checks that the file exists and
 * queues RunScriptTest. RunScriptTest sets up and starts the process, passes Input values as
 * arguments and starts reader threads when output is redirected. On exit, script_Exited collects
 * both streams, lets ScriptParser pull result values into Output parameters, logs the text and
 * raises OnScriptDone with a mapped exit code; with ExitAfterStart a timer reports a pass instead.
 * A static mutex serializes setup and exit handling, and the parameter list, properties and
 * process are instance fields shared by these steps.
 */
using System;
using System.Collections;
using System.Threading;
using System.IO;
using System.Diagnostics;

namespace RALNOZA.QTMScriptKernel
{
    /// <summary>
    /// State handed to the pool thread: the script path and the properties captured when the run
    /// was queued.
    /// </summary>
    public struct ScriptData
    {
        public string ScriptFullName;
        public Properties ScriptProperties;
    }
    
    public class ScriptKernel
    {
        /// <summary>
        /// Result codes passed to OnScriptDone; ExitCode maps process exit codes onto them.
        /// </summary>
        public const int iFailed = 0;
        public const int iPassed = 1;
        public const int iException = 2;

        /// <summary>
        /// Static, so it is shared by every instance: one run's setup or exit handling blocks all
        /// others.
        /// </summary>
        public static Mutex mutTest = new Mutex(false);

        /// <summary>
        /// These stay null until a redirected run starts; script_Exited joins them before reading
        /// the captured text.
        /// </summary>
        private Thread readStandardOutputThread;
        private Thread readStandardErrorThread;

        private string standardOutput = "";
        private string standardError = "";
        private Process pScript = new Process();
        private ArrayList parameters = new ArrayList();
        private Properties properties = new Properties();
        private string scriptFile = "";

        public event ScriptDoneEventHandler OnScriptDone;
        public event ScriptTextOutEventHandler OnScriptTextOut;

        public ScriptKernel()
        {
        }

        /// <summary>
        /// Returns true once the run is queued, before the script starts; the outcome arrives later
        /// through OnScriptDone. A missing file or a failure to queue surfaces as an exception with
        /// a fixed message.
        /// </summary>
        public bool RunTest(string scriptFullName, ref object objParameters, ref object scriptProperties)
        {
            try
            {
                // These fill instance fields, so the queued run and its exit handler read whatever
                // the latest RunTest call stored.
                ParameterHandler.CreateParameters(objParameters, out parameters);
                CreateProperties(scriptProperties);

                if (!File.Exists(scriptFullName))
                {
                    throw (new Exception());
                }

                ScriptData sData = new ScriptData();
                sData.ScriptFullName = scriptFullName;
                sData.ScriptProperties = properties;

                ThreadPool.QueueUserWorkItem(new WaitCallback(RunScriptTest), sData);
                return true;
            }
            catch
            {
                throw (new Exception("Test couldn't be started"));
            }
        }

        /// <summary>
        /// Holds the mutex only while configuring and starting the process. Any exception releases
        /// it and reports iException, with the exception itself as the parameters object.
        /// </summary>
        internal void RunScriptTest(object stateInfo)
        {
            try
            {
                mutTest.WaitOne();
                scriptFile = "";
                ScriptData data = (ScriptData)stateInfo;
                pScript = new Process();

                standardError = "";
                standardOutput = "";


                pScript.StartInfo.FileName = data.ScriptFullName;

                pScript.StartInfo.RedirectStandardOutput = data.ScriptProperties.RedirectStandardOutput;
                // Standard error follows the standard-output flag, so both streams are either
                // captured or both left alone.
                pScript.StartInfo.RedirectStandardError = data.ScriptProperties.RedirectStandardOutput;
                pScript.StartInfo.CreateNoWindow = data.ScriptProperties.CreateNoWindow;

                // A verb containing ".EXE" (case-insensitive) becomes the program, and the script
                // path becomes its first argument through scriptFile. Any other non-blank verb is
                // passed as a shell verb. For example, verb "runner.exe" with script C:\t\a.txt
                // starts runner.exe with "C:\t\a.txt " followed by the inputs.
                if (data.ScriptProperties.Verb.Trim().Length > 0)
                {
                    if (data.ScriptProperties.Verb.Trim().ToUpper().Contains(".EXE"))
                    {
                        pScript.StartInfo.FileName = data.ScriptProperties.Verb.Trim();
                        scriptFile = data.ScriptFullName;
                    }
                    else
                    {
                        pScript.StartInfo.Verb = data.ScriptProperties.Verb;
                    }
                }

                if (data.ScriptProperties.WorkingDirectory.Trim().Length > 0)
                {
                    pScript.StartInfo.WorkingDirectory = data.ScriptProperties.WorkingDirectory;
                }

                pScript.StartInfo.UseShellExecute = data.ScriptProperties.UseShellExecute;

                pScript.StartInfo.Arguments = Arguments;

                pScript.EnableRaisingEvents = true;
                if (!data.ScriptProperties.ExitAfterStart)
                {
                    pScript.Exited += new EventHandler(script_Exited);
                }

                ScriptTextOut(properties.DebugWindowName, "CommandLine :" + data.ScriptFullName + " " + Arguments);
                pScript.Start();

                // Each stream is read to its end on its own thread, so a full pipe on one does not
                // stall the child while the other is read.
                if (pScript.StartInfo.RedirectStandardOutput)
                {
                    readStandardOutputThread = new Thread(new ThreadStart(ReadStandardOutput));
                    readStandardErrorThread = new Thread(new ThreadStart(ReadStandardError));

                    readStandardOutputThread.Start();
                    readStandardErrorThread.Start();
                }

                mutTest.ReleaseMutex();
                if (data.ScriptProperties.ExitAfterStart)
                {
                    OnScriptSimulationData sim = new OnScriptSimulationData();
                    TimerCallback timerDelegate = new TimerCallback(TimerDone);
                    // First fires after 300 ms; TimerDone disposes the timer on that call, so the
                    // 1000 ms period never repeats it.
                    Timer timer = new Timer(timerDelegate, sim, 300, 1000);
                    sim.timer = timer;
                    sim.Test = data;
                }

            }
            catch (Exception e)
            {
                mutTest.ReleaseMutex();
                ScriptDone(properties.DescriptiveName, iException, e);
            }
        }

        private void ReadStandardOutput()
        {
            standardOutput = pScript.StandardOutput.ReadToEnd();
        }

        private void ReadStandardError()
        {
            standardError = pScript.StandardError.ReadToEnd();
        }

        /// <summary>
        /// The reported flag stops a failure after OnScriptDone from raising it a second time with
        /// iException.
        /// </summary>
        private void script_Exited(object sender, System.EventArgs e)
        {
            bool reported = false;
            try
            {
                mutTest.WaitOne();
                if (readStandardOutputThread != null)
                {
                    // Waits at most 2 seconds per reader; a reader that has not finished by then
                    // leaves its text empty.
                    readStandardOutputThread.Join(2000);
                }

                if (readStandardErrorThread != null)
                {
                    readStandardErrorThread.Join(2000);
                }

                 ScriptParser sp = new ScriptParser();

                sp.InputString = standardOutput;
                // Lines starting with '.' become Output parameter values and are dropped from the
                // logged text. Parse returns false only for blank output, which leaves the log
                // unchanged.
                if (sp.Parse())
                {
                    UpdateParameters(sp.ParameterList);
                    standardOutput = sp.OutputString;
                }                

                object objParameters = ParameterHandler.GetParameterObject(parameters);

                ScriptTextOut(properties.DebugWindowName, standardOutput);
                ScriptTextOut(properties.DebugWindowName + " - ERROR", standardError);


                int result = ExitCode(pScript.ExitCode);
                reported = true;
                ScriptDone(properties.DescriptiveName, result, objParameters);
                mutTest.ReleaseMutex();
            }
            catch (Exception ex)
            {
                mutTest.ReleaseMutex();
                if (!reported)
                {
                    ScriptDone(properties.DescriptiveName, iException, ex);
                }
            }
        }

        private class OnScriptSimulationData
        {
            public ScriptData Test;
            public Timer timer;
        }

        /// <summary>
        /// Reports a pass with no parameters, named by the trimmed descriptive name or, if that is
        /// empty, by the full script path. The report sits in finally, so it is sent even if
        /// disposing the timer fails.
        /// </summary>
        public void TimerDone(object state)
        {
            OnScriptSimulationData simulationData = null;
            try
            {
                simulationData = (OnScriptSimulationData)state;
                simulationData.timer.Dispose();
                simulationData.timer = null;
            }
            catch
            {
            }
            finally
            {
                if (simulationData != null)
                {
                    string testName = simulationData.Test.ScriptFullName;
                    if (simulationData.Test.ScriptProperties.DescriptiveName != "")
                    {
                        testName = simulationData.Test.ScriptProperties.DescriptiveName.Trim();
                    }
                    ScriptDone(testName, iPassed, null);
                }
            }
        }

        /// <summary>
        /// -1 maps to iException, any other negative code to iFailed, and zero or positive to
        /// iPassed, so exit codes 0 and 3 both pass and -2 fails.
        /// </summary>
        private int ExitCode(int code)
        {
            if (code == -1)
            {
                return iException;
            }

            if (code < 0)
            {
                return iFailed;
            }

            return iPassed;

        }

        protected virtual void ScriptDone(string testFullPath, int testResult, object parameters)
        {
            if (OnScriptDone != null)
            {
                OnScriptDone(testFullPath, testResult, parameters);
            }
        }

        /// <summary>
        /// Whitespace-only text is dropped, so an empty error stream produces no window output.
        /// </summary>
        protected virtual void ScriptTextOut(string windowName, string windowText)
        {
            if (OnScriptTextOut != null)
            {
                if (windowText.Trim() != "")
                {
                    OnScriptTextOut(windowName, windowText);
                }
            }
        }

        /// <summary>
        /// Expects nine entries in this order: descriptive name, target name, redirect output,
        /// create no window, use shell execute, verb, working directory, debug window name, exit
        /// after start. Booleans go through Convert.ToBoolean on their text, so "True" or "false"
        /// both work. On any failure, fields already read keep their values and the rest keep their
        /// defaults.
        /// </summary>
        internal void CreateProperties(object objProperties)
        {
            try
            {
                properties = new Properties();

                object[] sPair = (object[])objProperties;

                properties.DescriptiveName = sPair[0].ToString();
                properties.TargetName = sPair[1].ToString();
                properties.RedirectStandardOutput = Convert.ToBoolean(sPair[2].ToString());
                properties.CreateNoWindow = Convert.ToBoolean(sPair[3].ToString());
                properties.UseShellExecute = Convert.ToBoolean(sPair[4].ToString());

                properties.Verb = sPair[5].ToString();
                properties.WorkingDirectory = sPair[6].ToString();
                properties.DebugWindowName = sPair[7].ToString();

                properties.ExitAfterStart = Convert.ToBoolean(sPair[8].ToString());
            }
            catch
            {
            }
        }

        /// <summary>
        /// Same rule as ParameterHandler.UpdateParameters, applied to this instance's list.
        /// </summary>
        private void UpdateParameters(Hashtable parameterTable)
        {
            foreach (Parameter p in parameters)
            {
                if (p.IOType == "Output")
                {
                    if (parameterTable.ContainsKey(p.Name.ToUpper()))
                    {
                        p.Value = (string)parameterTable[p.Name.ToUpper()];
                    }
                }
            }
        }

        /// <summary>
        /// Made of scriptFile (empty unless the verb names an .EXE) followed by each Input value in
        /// list order, each with a trailing space. With no .EXE verb and inputs 5 and x, the result
        /// is " 5 x ".
        /// </summary>
        private string Arguments
        {
            get
            {
                string arg = "";
                try
                {
                    arg = scriptFile + " ";
                    foreach (Parameter p in parameters)
                    {
                        if (p.IOType == "Input")
                        {
                            arg += p.Value + " ";
                        }
                    }
                }
                catch
                {
                }
                return arg;
            }
        }

        /// <summary>
        /// Nothing is loaded; the result is the file name plus a comma, so C:\t\a.vbs gives
        /// "a.vbs,".
        /// </summary>
        public bool LoadTestDLL(string testDLL, ref string listOfTests)
        {
            FileInfo finfo = new FileInfo(testDLL);
            listOfTests = finfo.Name + ",";
            return true;
        }

        public bool UnloadTestDLL(string TestDLL)
        {
            return true;
        }

        /// <summary>
        /// Kill raises for a process that never started or has already exited; that is ignored, so
        /// the result is always true.
        /// </summary>
        public bool CloseKernel()
        {
            try
            {
                pScript.Kill();
            }
            catch
            {
            }
            return true;
        }

        /// <summary>
        /// Takes the text after the last backslash if there is one, otherwise after the last slash,
        /// and trims it. "C:\t\a.vbs" and "t/a.vbs" both give "a.vbs", and "a/b\c" gives "c".
        /// </summary>
        public static string GetNameFromFullPath(string fullPath)
        {
            string name = fullPath;
            try
            {
                string[] p1 = fullPath.Split(new char[] { '\\' });
                string[] p2 = fullPath.Split(new char[] { '/' });

                if (p1.Length > 1)
                {
                    name = p1[p1.Length - 1];
                }
                else if ((p1.Length == 1) && (p2.Length == 1))
                {
                    name = p1[0];
                }
                else if (p2.Length > 1)
                {
                    name = p2[p2.Length - 1];
                }
            }
            catch
            {
            }
            return name.Trim();
        }
    }
}
