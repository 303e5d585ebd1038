using System.Windows.Forms;

namespace RALNOZA.QsprShared.Dialogs
{
    /// <summary>
    /// The plug-ins' Help window.
    /// </summary>
    public class HelpDialog : Form
    {
        public HelpDialog()
        {
            Text = "Help";
            Label label = new Label();
            label.Dock = DockStyle.Fill;
            label.Text = Application.ProductName;
            Controls.Add(label);
        }
    }
}
