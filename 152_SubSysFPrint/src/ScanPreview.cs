using System;
using System.Windows.Forms;

namespace SubSysFPrint
{
    /// <summary>
    /// Live preview of the fingerprint sensor: scans an image through the test class and shows it;
    /// Scan scans again, OK / Cancel close the dialog with that result.
    /// </summary>
    class ScanPreview : Form
    {
        internal FprintTest testclass;
        public bool RawMode;
        internal PictureBox pictureBox;
        private Label lblStatus;

        public ScanPreview()
        {
            Text = "Fingerprint Scan Preview";
            ClientSize = new System.Drawing.Size(400, 440);
            pictureBox = new PictureBox { Left = 8, Top = 8, Width = 384, Height = 384, SizeMode = PictureBoxSizeMode.Zoom };
            lblStatus = new Label { Left = 8, Top = 404, Width = 140 };
            Button btnScan = new Button { Text = "Scan", Left = 152, Top = 400 };
            Button btnOK = new Button { Text = "OK", Left = 232, Top = 400, DialogResult = DialogResult.OK };
            Button btnCancel = new Button { Text = "Cancel", Left = 312, Top = 400, DialogResult = DialogResult.Cancel };
            btnScan.Click += (sender, e) => Scan();
            AcceptButton = btnOK;
            CancelButton = btnCancel;
            Controls.AddRange(new Control[] { pictureBox, lblStatus, btnScan, btnOK, btnCancel });
            Load += (sender, e) => Scan();
        }

        internal void Scan()
        {
            try
            {
                pgm_image image = testclass.ScanImage(10);
                pictureBox.Image = image.ToBitmap();
                lblStatus.Text = string.Format("{0} x {1}{2}", image.width, image.height, RawMode ? " raw" : "");
            }
            catch (Exception ex)
            {
                lblStatus.Text = ex.Message;
            }
        }
    }
}
