/*
 * Bundles a window name with a command type and its info into one object, filled by the
 * constructor and read through public fields.
 */
namespace RALNOZA.QTM.Plugins.TPL2Plugin
{
    using System.Runtime.CompilerServices;
    using System.Security.Permissions;
    using System.Windows.Forms;
    public class Tpl2Obj
    {
        public string windowName;
        public RALNOZA.QTMInterface.Tpl2Command commandType;
        public RALNOZA.QTMInterface.Tpl2Info commandInfo;
        /// <summary>
        /// Stores each argument as given, without null checks.
        /// </summary>
        public Tpl2Obj(string winName, RALNOZA.QTMInterface.Tpl2Command command, RALNOZA.QTMInterface.Tpl2Info info)
        {
            this.windowName = winName;
            this.commandType = command;
            this.commandInfo = info;
        }
    }
}
