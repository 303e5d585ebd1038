using System.Drawing;
using System.Windows.Forms;

namespace AlraDor
{
    /// <summary>The compare form's About: the tool's name and version.</summary>
    public class frmCompareAboutBox : Form
    {
        public frmCompareAboutBox()
        {
            Label lblProduct = new Label();
            Button btnOK = new Button();
            lblProduct.Location = new Point(12, 12);
            lblProduct.Size = new Size(300, 40);
            lblProduct.Text = "QSPR tree diff tool\nVersion " + Application.ProductVersion;
            btnOK.DialogResult = DialogResult.OK;
            btnOK.Location = new Point(237, 60);
            btnOK.Text = "OK";
            Controls.Add(lblProduct);
            Controls.Add(btnOK);
            AcceptButton = btnOK;
            ClientSize = new Size(324, 95);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            StartPosition = FormStartPosition.CenterParent;
            Text = "About QSPR tree diff tool";
        }
    }
}
