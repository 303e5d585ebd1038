using System.Windows.Forms;
using RALNOZA.QsprShared.Trace;

namespace RALNOZA.QsprShared.Dialogs
{
    /// <summary>
    /// What a message is about. The two application versions use different names (and spellings)
    /// for some kinds; each name the callers use is here.
    /// </summary>
    public enum MessageDialogType
    {
        General,
        Normal,
        Information,
        InformationSameLine,
        AppInfoMsg,
        OK,
        OkCancel,
        YesNo,
        YesNoCancel,
        YesCancel,
        Question,
        Confirmation,
        Warning,
        UIWarning,
        CriticalWarning,
        Error,
        ERROR = Error,
        ErrorDialog = Error,
        FAIL,
        SystemError,
        Exception,
        Critical,
        CRITICAL = Critical,
        CritialError,
        CriticalException,
        EngineerMode,
        MainWindow,
        OwnerWindow,
        Registry,
        RegistryBrowser,
        Control,
        Grey
    }

    /// <summary>
    /// The application's message box: records the message in the trace log, shows it, and returns
    /// the answer.
    /// </summary>
    public static class AppMessageDialog
    {
        /// <summary>
        /// Messages are recorded but not shown, each answered with its default result (QSPR's
        /// /mode:auto and /suppressMessages, the automation interface's suppress call).
        /// </summary>
        public static bool SuppressAllMessages { get; set; }

        public static DialogResult Show(string text, DialogResult defaultResult)
        {
            return Show(null, text, "", MessageBoxButtons.OK, MessageBoxIcon.None, defaultResult, MessageDialogType.General);
        }

        public static DialogResult Show(string text, DialogResult defaultResult, MessageDialogType type)
        {
            return Show(null, text, "", MessageBoxButtons.OK, IconOf(type), defaultResult, type);
        }

        public static DialogResult Show(string text, string caption, DialogResult defaultResult, MessageDialogType type)
        {
            return Show(null, text, caption, MessageBoxButtons.OK, IconOf(type), defaultResult, type);
        }

        public static DialogResult Show(string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon)
        {
            return Show(null, text, caption, buttons, icon, DialogResult.None, MessageDialogType.General);
        }

        public static DialogResult Show(string text, string caption, MessageBoxButtons buttons, DialogResult defaultResult)
        {
            return Show(null, text, caption, buttons, MessageBoxIcon.None, defaultResult, MessageDialogType.General);
        }

        public static DialogResult Show(string text, string caption, MessageBoxButtons buttons, DialogResult defaultResult, MessageDialogType type)
        {
            return Show(null, text, caption, buttons, IconOf(type), defaultResult, type);
        }

        public static DialogResult Show(string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon, DialogResult defaultResult)
        {
            return Show(null, text, caption, buttons, icon, defaultResult, MessageDialogType.General);
        }

        public static DialogResult Show(string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon, DialogResult defaultResult, MessageDialogType type)
        {
            return Show(null, text, caption, buttons, icon, defaultResult, type);
        }

        public static DialogResult Show(IWin32Window owner, string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon, DialogResult defaultResult, MessageDialogType type)
        {
            return Show(owner, text, caption, buttons, icon, MessageBoxDefaultButton.Button1, 0, defaultResult, type);
        }

        public static DialogResult Show(IWin32Window owner, string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon, MessageBoxDefaultButton defaultButton, DialogResult defaultResult, MessageDialogType type)
        {
            return Show(owner, text, caption, buttons, icon, defaultButton, 0, defaultResult, type);
        }

        public static DialogResult Show(string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon, MessageBoxDefaultButton defaultButton, MessageBoxOptions options, DialogResult defaultResult, MessageDialogType type)
        {
            return Show(null, text, caption, buttons, icon, defaultButton, options, defaultResult, type);
        }

        /// <summary>
        /// Records the message, shows it and returns the user's answer. defaultResult is the answer
        /// for a run where no one is there to answer: while messages are suppressed it is returned
        /// without showing the dialog.
        /// </summary>
        private static DialogResult Show(IWin32Window owner, string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon, MessageBoxDefaultButton defaultButton, MessageBoxOptions options, DialogResult defaultResult, MessageDialogType type)
        {
            TraceMessage.Write("RALNOZA.QsprShared.Dialogs.AppMessageDialog", type + ": " + caption + ": " + text, TraceOf(type));
            if (SuppressAllMessages)
                return defaultResult;
            return owner != null
                ? MessageBox.Show(owner, text, caption, buttons, icon, defaultButton, options)
                : MessageBox.Show(text, caption, buttons, icon, defaultButton, options);
        }

        private static MessageBoxIcon IconOf(MessageDialogType type)
        {
            switch (type)
            {
                case MessageDialogType.Warning:
                case MessageDialogType.UIWarning:
                case MessageDialogType.CriticalWarning:
                    return MessageBoxIcon.Warning;
                case MessageDialogType.Error:
                case MessageDialogType.FAIL:
                case MessageDialogType.SystemError:
                case MessageDialogType.Exception:
                case MessageDialogType.Critical:
                case MessageDialogType.CritialError:
                case MessageDialogType.CriticalException:
                    return MessageBoxIcon.Error;
                case MessageDialogType.Question:
                case MessageDialogType.Confirmation:
                    return MessageBoxIcon.Question;
                default:
                    return MessageBoxIcon.Information;
            }
        }

        private static TraceMessageType TraceOf(MessageDialogType type)
        {
            switch (IconOf(type))
            {
                case MessageBoxIcon.Error: return TraceMessageType.Error;
                case MessageBoxIcon.Warning: return TraceMessageType.Warning;
                default: return TraceMessageType.Information;
            }
        }
    }
}
