using System;
using System.Windows.Forms;

namespace ServiceProgramming
{
    /// <summary>
    /// Dialog that asks the operator for a number (ESN, MEID, A-key, BD address...) through a masked
    /// text box; on OK the entered text is in sXMEIX.
    /// </summary>
    public class ManualEnter : Form
    {
        public Label label1;
        public MaskedTextBox mtbInput;
        public string sXMEIX = "";
        private Button btnOK;
        private Button btnCancel;

        public ManualEnter()
        {
            label1 = new Label { Left = 12, Top = 12, Width = 360, Height = 32 };
            mtbInput = new MaskedTextBox { Left = 12, Top = 50, Width = 360 };
            btnOK = new Button { Text = "OK", Left = 216, Top = 84, DialogResult = DialogResult.OK };
            btnCancel = new Button { Text = "Cancel", Left = 297, Top = 84, DialogResult = DialogResult.Cancel };
            btnOK.Click += new EventHandler(btnOK_Click);
            ClientSize = new System.Drawing.Size(384, 120);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterScreen;
            AcceptButton = btnOK;
            CancelButton = btnCancel;
            Controls.AddRange(new Control[] { label1, mtbInput, btnOK, btnCancel });
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            sXMEIX = mtbInput.Text;
        }
    }
}
