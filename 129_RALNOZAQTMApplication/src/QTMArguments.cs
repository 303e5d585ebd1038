/*
 * Parses the program's command-line switches into settings that the rest of the application reads.
 * Parse resets the file name, serial number, run-tree flag, debug text and global variables, then
 * walks the arguments. It matches each lower-cased argument against the switch prefix constants in
 * a fixed order. A few switches set flags on GlobalStatus directly instead of on this object. A
 * false result means help was requested, the file named first was not found, or the argument array
 * could not be read; Usage builds and shows the help text.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using RALNOZA.QsprShared.Dialogs;
using RALNOZA.QsprShared.GlobalData;

namespace RALNOZA.QTMApplication
{
    public class QTMArguments
    {
        public bool Locked
        {
            get { return locked; }
            set { locked = value; }
        }

        public string ID
        {
            get { return id; }
            set { id = value; }
        }

        public bool TopMost
        {
            get { return topMost; }
            set { topMost = value; }
        }

        public int MaxTestTime
        {
            get { return maxTestTime; }
            set { maxTestTime = value; }
        }

        public Dictionary<string, string> GlobalVariables
        {
            get { return globalVariables; }
            set { globalVariables = value; }
        }

        public string Filename
        {
            get { return filename; }
            set { filename = value; }
        }

        public Point StartingLocation
        {
            get { return startingLocation; }
            set { startingLocation = value; }
        }

        public bool CloseAfterRunning
        {
            get { return closeAfterRunning; }
            set { closeAfterRunning = value; }
        }

        public string SerialNumber
        {
            get { return serialNumber; }
            set { serialNumber = value; }
        }

        public bool RunTree
        {
            get { return runTree; }
            set { runTree = value; }
        }

        public bool ShowSplashScreen
        {
            get { return showSplashScreen; }
            set { showSplashScreen = value; }
        }

        public string DebugArg
        {
            get { return debugArg; }
            set { debugArg = value; }
        }

        public string BGColor
        {
            get { return bgColor; }
            set { bgColor = value; }
        }

        /// <summary>
        /// This property is read-only, so only the /hide switch in Parse can set it.
        /// </summary>
        public bool HideWindow
        {
            get { return hideWindow; }
        }

        /// <summary>
        /// QSPR runs as the mini QSPR window (ID, location, top-most, lock and colour switches);
        /// it then saves no settings when it closes.
        /// </summary>
        public bool MiniMode
        {
            get { return miniMode; }
            set { miniMode = value; }
        }
        private bool miniMode;

        /// <summary>
        /// Matching uses StartsWith on the lower-cased argument, so switches ignore case. Any
        /// longer word that begins with a switch also matches: /closeNow counts as /close. Because
        /// the checks run in order, the first matching prefix wins. Fields that are not reset here,
        /// such as id, topMost and maxTestTime, keep their values from an earlier call.
        /// </summary>
        public bool Parse(string[] args)
        {
            try
            {
                globalVariables = new Dictionary<string, string>();
                filename = "";
                serialNumber = "";
                runTree = false;
                debugArg = "";

                // No arguments is a normal start, not an error.
                if (args.Length == 0)
                    return true;

                for (int i = 0; i < args.Length; i++)
                {
                    // Each argument is parsed inside its own try with an empty catch. A malformed
                    // value, such as /location:10,abc making int.Parse throw, skips only that
                    // argument, and the loop goes on.
                    try
                    {
                        if (args[i].ToLower().StartsWith(DEBUG_ARG))
                        {
                            // The substring is taken from the original argument, so the value
                            // after the prefix keeps its case; only the prefix test ignores case.
                            debugArg = args[i].Substring(DEBUG_ARG.Length);
                        }
                        else if (args[i].ToLower().StartsWith(USAGE))
                        {
                            // A help switch stops parsing at once and returns false, and any
                            // arguments after it are ignored.
                            return false;
                        }
                        else if (args[i].ToLower().StartsWith(USAGE2))
                        {
                            return false;
                        }
                        else if (args[i].ToLower().StartsWith("/help"))
                        {
                            return false;
                        }
                        else if (args[i].ToLower().StartsWith(SUPPRESS_ALL_MSGS))
                        {
                            // Suppress Exception, Error, Warning and Informtion pop-ups
                            GlobalStatus.SuppressAllMessagesMode = true;
                        }
                        else if (args[i].ToLower().StartsWith(MODE))
                        {
                            string modeType = args[i].Substring(MODE.Length);
                            // Only the value AUTO enables automation, in any case and with
                            // surrounding spaces allowed; any other /mode: value is ignored.
                            if(modeType.Trim().ToUpper() == "AUTO")
                            {
                                GlobalStatus.SuppressAllMessagesMode = true;
                                GlobalStatus.AutomationMode = true;
                                GlobalStatus.RegexSupportEnabled = true;
                            }
                        }
                        else if (args[i].ToLower().StartsWith(GLOBAL_VARIABLE))
                        {
                            string arg = args[i].Substring(GLOBAL_VARIABLE.Length);
                            // Splits on every '='. /gv:A=1 adds A with value 1, while /gv:A=B=C
                            // gives three parts and adds nothing.
                            string[] gv = arg.Split(new char[] {'='});

                            if(gv.Length == 2)
                            {
                                // Dictionary.Add throws on a repeated name, and the inner catch
                                // swallows it, so the first value given for a name is kept. Keys
                                // are case-sensitive, so A and a are stored as separate entries.
                                globalVariables.Add(gv[0].Trim(), gv[1].Trim());
                            }
                        }
                        else if (args[i].ToLower().StartsWith(CLOSE_AFTER_RUNNING))
                        {
                            closeAfterRunning = true;
                        }
                        else if (args[i].ToLower().StartsWith(LOCATION))
                        {
                            string arg = args[i].Substring(LOCATION.Length);
                            string[] coordinates = arg.Split(new char[] { ',' });

                            // Expects exactly two parts, X and Y: /location:100,200 gives
                            // Point(100, 200). Any other number of parts leaves the location at
                            // its previous value.
                            if (coordinates.Length == 2)
                            {
                                startingLocation = new Point(int.Parse(coordinates[0]), int.Parse(coordinates[1]));
                            }
                        }
                        else if (args[i].ToLower().StartsWith(SN))
                        {
                            // The serial number is everything after the prefix, and it is not
                            // trimmed.
                            serialNumber = args[i].Substring(SN.Length);
                        }
                        else if (args[i].ToLower().StartsWith(RUN_TREE))
                        {
                            runTree = true;
                        }
                        else if (args[i].ToLower().StartsWith(QTM_ID))
                        {
                            id = args[i].Substring(QTM_ID.Length);
                        }
                        else if (args[i].ToLower().StartsWith(TOP_MOST))
                        {
                            // Switches that take no value only set their flag to true, and no
                            // switch sets one back to false.
                            topMost = true;
                        }
                        else if (args[i].ToLower().StartsWith(LOCKED))
                        {
                            locked = true;
                        }
                        else if (args[i].ToLower().StartsWith(NO_SPLASH))
                        {
                            // The splash screen is shown by default; this switch only turns it
                            // off.
                            showSplashScreen = false;
                        }
                        else if (args[i].ToLower().StartsWith(HIDE_WINDOW))
                        {
                            hideWindow = true;
                        }
                        else if (args[i].ToLower().StartsWith(MAX_TEST_TIME))
                        {
                            // How many minutes the tree may run before being aborted
                            int maxTime = -1;
                            // A value that is not numeric leaves maxTestTime unchanged.
                            if(int.TryParse(args[i].Substring(MAX_TEST_TIME.Length), out maxTime))
                                maxTestTime = maxTime;
                        }
                        else if (args[i].ToLower().StartsWith(BG_COLOR))
                        {
                            // Stored exactly as given after the prefix; it is not checked against
                            // color names here.
                            BGColor = args[i].Substring(BG_COLOR.Length);
                        }
                        else if (i == 0)
                        {
                            // Checks for the filename, which is in the start
                            filename = args[i].Trim();

                            // Only the first argument is taken as the file, and only when it
                            // matches no switch; an unrecognised argument in any other position is
                            // ignored. A missing file shows a message and makes Parse return
                            // false.
                            if (!File.Exists(filename))
                            {
                                AppMessageDialog.Show(filename + " not found.", "QSPR - Message Center",
                                    MessageBoxButtons.OK, System.Windows.Forms.DialogResult.OK, RALNOZA.QsprShared.Dialogs.MessageDialogType.Exception);

                                return false;
                            }
                        }
                    }
                    catch { }
                }
                // Reached once every argument has been handled or skipped, because an error in a
                // single argument never makes Parse fail.
                return true;
            }
            catch
            {
            }
            // Reached only if the outer try throws, for example when args is null and reading
            // args.Length fails.
            return false;
        }

        public void Usage()
        {
            // Used for showing help screen
            StringBuilder sb = new StringBuilder();
            
            // The path shown is the running executable's folder joined with a fixed executable
            // name.
            sb.AppendLine(Path.GetDirectoryName(System.Windows.Forms.Application.ExecutablePath) + "\\QSPR.exe <FILENAME> /sn:<SERIAL NUMBER> /gv:<NAME>=<VALUE> /location:<X>,<Y> /topmost /locked /id:<QSPR-ID> /maxtesttime:<TIME IN MINUTES> /runtree /close /suppressMessages /bgColor:yellow ");
            sb.AppendLine();
            sb.AppendLine("<FILENAME> - Name of the test tree file to open. ");
            sb.AppendLine();
            sb.AppendLine("/sn - To specify Serial Number of the unit to test.");
            sb.AppendLine("<SERIAL NUMBER> - Serial Number of the unit.");
            sb.AppendLine();
            sb.AppendLine("/gv: - To specify global variable name and value pair. This switch can be repeated for more gloabl variables.");
            sb.AppendLine("<NAME>=<VALUE> - Global Variable name and value pair.");
            sb.AppendLine();
            sb.AppendLine("/nosplashscreen - Opens QSPR without showing the splash screen.");
            sb.AppendLine();
            sb.AppendLine("/location: - To specify the coordinates on screen where mini QSPR should start. Default is '0,0'.");
            sb.AppendLine("<X>,<Y> - X and Y coordinates.");
            sb.AppendLine();
            sb.AppendLine("/runtree - Runs test tree after opening the tree.");
            sb.AppendLine();
            sb.AppendLine("/topmost - Keeps the mini QSPR window as top most");
            sb.AppendLine();
            sb.AppendLine("/locked - Locks the mini QSPR location.");
            sb.AppendLine();
            sb.AppendLine("/id: - Used for specifying ID to QTM. ID is shown on the left side of Mini QSPR.");
            sb.AppendLine("<QSPR-ID> - ID for Mini QSPR.");
            sb.AppendLine();
            sb.AppendLine("/maxtesttime: - Used for specifying time out for a test tree. Tree is aborted on reaching max test time.");
            sb.AppendLine("<TIME IN MINUTES> - Test time in minutes.");
            sb.AppendLine();
            sb.AppendLine("/suppressMessages - Suppress all messages including exception, error, warning, and information messages.");
            sb.AppendLine();
            sb.AppendLine("/bgColor: - To specify the background color. Color name must the color name available in the System.Drawing.Color.");
            sb.AppendLine();
            sb.AppendLine("/hide - To hide window.  This is used for automation. ");
            sb.AppendLine();
            sb.AppendLine("/mode: - To set to a particular mode.  /mode:auto will set QSPR to automation mode where all the messages and dialog boxes are suppressed.  ");
            sb.AppendLine();
            sb.AppendLine("/runtree - Use this switch to run the tree.");
            sb.AppendLine();
            sb.AppendLine("/close - Use this switch if QSPR needs to be closed after running the tree. This switch should only be used in conjunction with /runtree");
            
            // Shows the text in a modal WinForms message box, so the call returns only after the
            // user closes it.
            MessageBox.Show(sb.ToString(), "QSPR - Usage");
        }

        /// <summary>
        /// These switch prefixes are compared against the lower-cased argument, so each constant
        /// must be lower case to ever match. The ones ending in ':' take a value after the colon.
        /// </summary>
        private const string GLOBAL_VARIABLE = "/gv:";
        private const string CLOSE_AFTER_RUNNING = "/close";
        private const string LOCATION = "/location:";
        private const string NO_SPLASH = "/nosplashscreen";
        private const string SN = "/sn:";
        private const string USAGE = "/usage";
        private const string USAGE2 = "/?";
        private const string USAGE3 = "/help";
        private const string RUN_TREE = "/runtree";
        private const string LOCKED = "/locked";
        private const string QTM_ID = "/id:";
        private const string TOP_MOST = "/topmost";
        private const string MAX_TEST_TIME = "/maxtesttime:";
        private const string SUPPRESS_ALL_MSGS = "/suppressmessages";
        private const string HELP = "/help";
        private const string DEBUG_ARG = "/debug:";
        private const string BG_COLOR = "/bgcolor:";
        private const string HIDE_WINDOW = "/hide";
        private const string MODE = "/mode:";

        private bool locked;
        private bool topMost;

        private bool closeAfterRunning;
        
        private bool runTree;              // Run a tree that is open
        private bool hideWindow;

        private string id = "";
        /// <summary>
        /// Stays -1 until a numeric /maxtesttime: value is parsed.
        /// </summary>
        private int maxTestTime = -1;

        private Dictionary<string, string> globalVariables = new Dictionary<string, string>();
        private string filename = "";
        /// <summary>
        /// Used when /location: is absent or malformed.
        /// </summary>
        private Point startingLocation = new Point(0,0);
        private string serialNumber = "";
        private bool showSplashScreen = true;
        private string debugArg = string.Empty;
        private string bgColor = string.Empty;

        public QTMArguments()
        { }

        /// <summary>
        /// The result of Parse is discarded here; call Parse directly to get it.
        /// </summary>
        public QTMArguments(string[] args)
        {
            Parse(args);
        }
    }
}
