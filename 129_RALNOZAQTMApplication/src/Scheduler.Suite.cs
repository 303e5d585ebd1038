using RALNOZA.QTMInterface;

namespace RALNOZA.QTMApplication
{
    public partial class Scheduler
    {
        /// <summary>
        /// Hands the SUITE logging settings of the workspace to the kernels at once, through the
        /// global variables that StartOfUnitTesting sets at each unit start: the combined-log
        /// flag, and the loop conditions to log (empty when every input condition is sent).
        /// </summary>
        public static void UpdateSUITELoopConditions()
        {
            TraceMessage.Write("RALNOZA.QTMApplication.Scheduler", "UpdateSUITELoopConditions", TraceMessageType.Trace);
            QTM.theRegistry.SetGlobalVariable("COMBINED_SUITE_LOG", QTM.WConfig.EnableSUITEOutParam ? "1" : "0");
            QTM.theRegistry.SetGlobalVariable("SUITE_LOOP_CONDITIONS", QTM.WConfig.SendAllInputConditions ? "" : QTM.WConfig.ListOfSUITELoop);
        }
    }
}
