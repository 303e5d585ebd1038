using System.Drawing;
using System.Windows.Forms;

namespace RALNOZA.QTMApplication
{
    /// <summary>
    /// The plain dialogs' frame: labelled fields one under the other and OK/Cancel buttons
    /// (Enter and Escape). Derived dialogs add their fields in their constructors.
    /// </summary>
    public class InputDialog : Form
    {
        private int top = 12;

        public InputDialog(string caption)
        {
            Text = caption;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = MinimizeBox = ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new Size(380, 60);
        }

        /// <summary>Adds a control under the last one, with a label in front when one is given.</summary>
        protected T AddField<T>(string label, T control) where T : Control
        {
            if (label != null)
                Controls.Add(new Label { Text = label, Left = 12, Top = top + 3, Width = 120 });
            control.Left = label != null ? 135 : 12;
            control.Top = top;
            control.Width = ClientSize.Width - control.Left - 12;
            Controls.Add(control);
            top += control.Height + 8;
            ClientSize = new Size(ClientSize.Width, top + 40);
            return control;
        }

        /// <summary>Adds the OK and Cancel buttons; call it after the fields.</summary>
        protected Button AddButtons(string okText)
        {
            Button ok = new Button { Text = okText, DialogResult = DialogResult.OK, Left = ClientSize.Width - 174, Top = top };
            Button cancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel, Left = ClientSize.Width - 87, Top = top };
            Controls.Add(ok);
            Controls.Add(cancel);
            AcceptButton = ok;
            CancelButton = cancel;
            return ok;
        }
    }
}
