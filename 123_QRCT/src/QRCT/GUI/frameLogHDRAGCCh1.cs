using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Airborn;
using Global;

namespace QRCT.GUI
{
    /// <summary>
    /// Summary description for frameLogHDRAGCCh1.
    /// </summary>
    public class frameLogHDRAGCCh1 : QRCT.GUI.genericPage
    {
        private System.ComponentModel.IContainer components;

        public frameLogHDRAGCCh1()
        {
            //
            // Required for Windows Form Designer support
            //

            CreateCtls();
            InitializeComponent();

            this.Title = "HDR AGC Status - Chain 1";
        }
        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region Designer generated code
        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            // 
            // frameLogHDRAGCCh1
            // 
            this.Name = "frameLogHDRAGCCh1";
            this.Size = new System.Drawing.Size(750, 450);

        }
        #endregion

        private void CreateCtls()
        {
            // Create new panes
            logCDMAAGCStatusCh1 logLNAStatus = new logCDMAAGCStatusCh1();
            // Chain 1 uses log packet argument 7, against 5 for chain 0; the title must match this
            // frame's title.
            logLNAStatus.InitLogPacket(7, "HDR AGC Status - Chain 1");
            leftCtls.Add(logLNAStatus);

            // Runs after the log pane is added so it is laid out.
            CreatePanes();
        }
    }
}
