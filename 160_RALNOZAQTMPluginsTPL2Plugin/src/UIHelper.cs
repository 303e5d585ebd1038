/*
 * Runs a delegate on the control's owning thread, using a blocking Invoke only when called from
 * another thread.
 */
namespace RALNOZA.QTM.Plugins.TPL2Plugin
{
    using System.Windows.Forms;

    public static class UIHelper
    {
        public static void InvokeOnUIifRequired(Control control, MethodInvoker code)
        {
            if (control.InvokeRequired)
            {
                control.Invoke(code);
                return;
            }

            code();
        }
    }
}
