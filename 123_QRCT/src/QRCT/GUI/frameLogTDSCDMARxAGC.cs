/*
 * Hosts one logTDSCDMARxAGCStatus control as the page's only left-pane control and titles the page
 * with the log ID it shows. CreatePanes lays that control out before InitializeComponent sets the
 * name and the 750 by 450 size.
 */
using QMSL;
using QCAT.UI.Extension;
using System.Windows.Forms;
using System.Drawing;

namespace QRCT.GUI
{
    public class frameLogTDSCDMARxAGC : genericPage
    {
        private System.ComponentModel.IContainer components = null;

        public frameLogTDSCDMARxAGC()
        {
            CreateCtls();
            InitializeComponent();

            #region generate title
            Title = "TD-SCDMA Rx AGC (FTM LOG ID: 0x1120) Status";
            #endregion
        }

        /// <summary>
        /// The container is disposed only on an explicit Dispose call and only if it is set, and
        /// the base class then releases the rest.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }


        /// <summary>
        /// This runs after the panes already exist, so the name and size are applied to an already
        /// populated frame.
        /// </summary>
        private void InitializeComponent()
        {
            this.Name = "frameLogTDSCDMAAGC";
            this.Size = new System.Drawing.Size(750, 450);
        }

        private void CreateCtls()
        {
            logTDSCDMARxAGCStatus StatusCtls = new logTDSCDMARxAGCStatus();
            leftCtls.Add(StatusCtls);

            // Create auto size pane
            CreatePanes();
        }
    }
}
