using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Airborn;
using Global;

namespace QRCT.GUI
{
    /// <summary>
    /// Summary description for frameLogHDRAGCCh0.
    /// </summary>
    public class frameLogHDRAGCCh0 : QRCT.GUI.genericPage
    {
        private System.ComponentModel.IContainer components;

        public frameLogHDRAGCCh0()
        {
            //
            // Required for Windows Form Designer support
            //

            CreateCtls();
            InitializeComponent();

            this.Title = "HDR AGC Status - Chain 0";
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
            // frameLogHDRAGCCh0
            // 
            this.Name = "frameLogHDRAGCCh0";
            this.Size = new System.Drawing.Size(750, 450);

        }
        #endregion

        private void CreateCtls()
        {
            // Create new panes
            logCDMAAGCStatusCh0 logLNAStatus = new logCDMAAGCStatusCh0();
            // Chain 0 uses log packet argument 5; the chain 1 frame uses 7 with the same kind of
            // log class.
            logLNAStatus.InitLogPacket(5, "HDR AGC Status - Chain 0");
            leftCtls.Add(logLNAStatus);

            // Runs after the log pane is added so it is laid out.
            CreatePanes();
        }
    }
}
