/*
 * Wraps MessageBox.Show in two static helpers that show a modal box with an OK button, an
 * "Information" or "Error" caption and the matching icon.
 */
using System.Windows.Forms;

namespace SELSATRO.Framework
{
    public class MessageBoxes
    {
        public static void ShowNormalBox(string message)
        {
            // MessageBoxIcon.Asterisk shows the same icon as MessageBoxIcon.Information.
            MessageBox.Show(message, "Information", MessageBoxButtons.OK, MessageBoxIcon.Asterisk,
                                    MessageBoxDefaultButton.Button1);
        }

        public static void ShowErrorBox(string message)
        {
            MessageBox.Show(message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error,
                            MessageBoxDefaultButton.Button1);
        }
    }
}
