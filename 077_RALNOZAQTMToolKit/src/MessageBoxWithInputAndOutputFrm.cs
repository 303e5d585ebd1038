using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace RALNOZA.QTMToolKit
{
    /// <summary>
    /// The dialog of MessageBoxWithInputAndImage: the message, a drop-down of the "; " separated
    /// ComboValues, an optional image beside them, and OK/Cancel. Comments gets the selection and
    /// result the text of the button pressed.
    /// </summary>
    public class MessageBoxWithInputAndOutputFrm : Form
    {
        private readonly Label lblMessage = new Label();
        private readonly ComboBox cmbValues = new ComboBox();
        private readonly PictureBox picture = new PictureBox();
        private readonly Button btnOK = new Button();
        private readonly Button btnCancel = new Button();
        public string result = "";

        public MessageBoxWithInputAndOutputFrm()
        {
            Size = new Size(760, 350);
            picture.Dock = DockStyle.Right;
            picture.Width = 300;
            picture.SizeMode = PictureBoxSizeMode.Zoom;
            lblMessage.SetBounds(12, 12, 420, 200);
            cmbValues.SetBounds(12, 220, 420, 24);
            btnOK.SetBounds(12, 256, 100, 28);
            btnCancel.SetBounds(120, 256, 100, 28);
            btnOK.DialogResult = DialogResult.OK;
            btnCancel.DialogResult = DialogResult.Cancel;
            btnOK.Click += ButtonClick;
            btnCancel.Click += ButtonClick;
            Controls.AddRange(new Control[] { picture, lblMessage, cmbValues, btnOK, btnCancel });
        }

        private void ButtonClick(object sender, EventArgs e)
        {
            result = ((Button)sender).Text;
            Comments = cmbValues.Text;
        }

        public string Caption { get { return Text; } set { Text = value; } }

        /// <summary>"\n" and "\r" in the text become line breaks.</summary>
        public string Message
        {
            get { return lblMessage.Text; }
            set { lblMessage.Text = (value ?? "").Replace("\\n", Environment.NewLine).Replace("\\r", Environment.NewLine); }
        }

        public string OKBtnLabel { get { return btnOK.Text; } set { btnOK.Text = value; } }

        public string CancelBtnLabel { get { return btnCancel.Text; } set { btnCancel.Text = value; } }

        public string ComboValues
        {
            set
            {
                cmbValues.Items.Clear();
                foreach (string item in (value ?? "").Split(new char[] { ';' }, StringSplitOptions.RemoveEmptyEntries))
                    cmbValues.Items.Add(item.Trim());
                if (cmbValues.Items.Count > 0)
                    cmbValues.SelectedIndex = 0;
            }
        }

        /// <summary>No image is shown when the name is blank or the file is missing.</summary>
        public string ImageFile
        {
            set
            {
                if (!string.IsNullOrWhiteSpace(value) && File.Exists(value.Trim()))
                    picture.Image = Image.FromFile(value.Trim());
            }
        }

        public string Comments { get; set; }
    }
}
