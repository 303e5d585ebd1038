namespace RALNOZA.QTMApplication
{
    using System;
    using System.Diagnostics;
    using System.Linq;
    using System.Resources;
    using System.Threading;
    using System.Windows;
    using RALNOZA.QTMApplication;
    using RALNOZA.QsprShared.Dialogs;
    using System.Windows.Forms;

    /// <summary>
    /// Shows a dialog for unhandled errors and shuts down on Abort or when the dialog cannot be
    /// shown.
    /// </summary>
    class CustomExceptionHandler
    {
        // Handle the UI exceptions by showing a dialog box, and asking the user whether
        // or not they wish to abort execution.

        /// <summary>
        /// Custom Exception Handlers
        /// </summary>
        /// <param name="sender">Sender Object</param>
        /// <param name="t">ThreadException information</param>
        public void OnUIThreadException(object sender, System.Threading.ThreadExceptionEventArgs t)
        {
            // Cancel is the default, so if the dialog fails the Abort check below does not shut
            // down a second time.
            DialogResult result = DialogResult.Cancel;
            try
            {
                result = this.ShowThreadExceptionDialog(t.Exception, "Windows Forms");
            }
            catch
            {
                try
                {
                    AppMessageDialog.Show("Fatal Windows Forms Error", "Fatal Windows Forms Error",
                 MessageBoxButtons.AbortRetryIgnore, MessageBoxIcon.Stop, System.Windows.Forms.DialogResult.Ignore, MessageDialogType.SystemError);
                }
                finally
                {
                    // When even the fallback dialog fails, the application still shuts down.
                    System.Windows.Application.Current.Shutdown();
                }
            }

            // Exits the program when the user clicks Abort.
            if (result == System.Windows.Forms.DialogResult.Abort)
            {
                System.Windows.Application.Current.Shutdown();
            }
        }

        /// <summary>
        /// Custom Exception Dialog
        /// </summary>
        /// <param name="e">Exception Information</param>
        /// <param name="generatedFrom">Source</param>
        /// <returns></returns>
        private DialogResult ShowThreadExceptionDialog(Exception e, string generatedFrom)
        {
            string message = "An error occurred from " + generatedFrom
                + " Source: " + e.Source + "\n Please contact the adminstrator with the following information:\n\n"
                + e.Message + ", InnerException: " + e.InnerException
                + "\n\nStack Trace:\n" + e.StackTrace;

            return AppMessageDialog.Show(message, "Application Error", MessageBoxButtons.AbortRetryIgnore, MessageBoxIcon.Stop, System.Windows.Forms.DialogResult.Ignore, MessageDialogType.SystemError);
        }

        /// <summary>
        /// Custom Exceptions that log's errors to the event log
        /// </summary>
        /// <param name="sender">Sender object</param>
        /// <param name="e">Exception Information</param>
        public void OnThreadException(object sender, UnhandledExceptionEventArgs e)
        {
            DialogResult result = DialogResult.Cancel;
            try
            {
                Exception ex = (Exception)e.ExceptionObject;

                // Only one argument is supplied, so source and inner exception fill the first
                // placeholder, and the text after it ends with "Source:".
                string message = string.Format("An application error occurred from {0}. Please contact the administrator with the following information:\n\n Source:",
                    ex.Source + "\n\nInner Exception:" + ex.InnerException);

                // Log the exception...
                if (!EventLog.SourceExists("QSPR ThreadException"))
                {
                    EventLog.CreateEventSource("QSPR ThreadException", "Application");
                }

                EventLog serverLog = new EventLog();
                // This source name matches the one checked and created above.
                serverLog.Source = "QSPR ThreadException";
                serverLog.WriteEntry(message + ex.Message + "\n\nStack Trace:\n" + ex.StackTrace + "\nTargetSite" + ex.TargetSite);

                result = this.ShowThreadExceptionDialog(ex, "ThreadException Errors");
            }
            catch (Exception exc)
            {
                try
                {
                    AppMessageDialog.Show("Fatal Non-UI Error", "Fatal Non-UI Error, Could not write the error to the event log. Reason: "
                        + exc.Message, MessageBoxButtons.AbortRetryIgnore, MessageBoxIcon.Stop, System.Windows.Forms.DialogResult.Ignore, MessageDialogType.SystemError);
                }
                finally
                {
                    // Reached when logging or the dialog fails; the application always shuts down
                    // after the fallback message.
                    System.Windows.Application.Current.Shutdown();
                }
            }

            // Exits the program when the user clicks Abort.
            if (result == DialogResult.Abort)
            {
                System.Windows.Application.Current.Shutdown();
            }
        }
    }

}
