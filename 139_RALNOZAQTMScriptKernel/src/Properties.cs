/*
 * Launch settings for one script run, filled by position in ScriptKernel.CreateProperties.
 */
namespace RALNOZA.QTMScriptKernel
{
    public class Properties
    {
        public bool RedirectStandardOutput;
        public bool UseShellExecute;
        public bool CreateNoWindow;

        public bool ExitAfterStart;

        public string DescriptiveName = "";
        public string TargetName = "";
        public string Verb = "";
        public string WorkingDirectory = "";
        public string DebugWindowName = "Script Log";

    }
}
