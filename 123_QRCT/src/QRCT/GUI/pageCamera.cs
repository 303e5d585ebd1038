/*
 * A Windows Forms page that hosts two camera sub-pages, manual and automated, as tabs of an
 * ActiveX tab control. The constructor makes each sub-page a child of the tab control and
 * registers its window handle as a tab. It then selects the manual tab so that the page opens on
 * it.
 */
using System.Windows.Forms;
using ELBERIA.QMSL_CommandCenter;
using AxXtremeSuiteControls;

namespace QRCT.GUI
{
    public class pageCamera : genericTestApi
    {
        private AxTabControl cameraTabControl;
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// These are the tab positions; the manual page is inserted first at 0 and the automated
        /// page after it at 1.
        /// </summary>
        private int automatedPageNum = 1;
        private int manualPageNum = 0;
        public pageCamera()
        {
            InitializeComponent();
            testApiTitle = "Camera";
            PageCameraManual lPageCameraManual = new PageCameraManual();
            pageCameraAutomated lPageCameraAutomated = new pageCameraAutomated();

            lPageCameraManual.Parent = cameraTabControl;
            lPageCameraAutomated.Parent = cameraTabControl;

            // Reading Handle creates the sub-page's window if it does not exist yet, and the tab
            // control receives that handle as a 32-bit integer.
            XtremeSuiteControls.TabControlItem lManualPage =
            cameraTabControl.InsertItem(manualPageNum, lPageCameraManual.testApiTitle, lPageCameraManual.Handle.ToInt32(), 0);
            cameraTabControl.InsertItem(automatedPageNum, lPageCameraAutomated.testApiTitle, lPageCameraAutomated.Handle.ToInt32(), 0);

            lManualPage.Selected = true;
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

        #region Component Designer generated code
        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(pageCamera));
            this.cameraTabControl = new AxXtremeSuiteControls.AxTabControl();
            ((System.ComponentModel.ISupportInitialize)(this.cameraTabControl)).BeginInit();
            this.SuspendLayout();
            // 
            // cameraTabControl
            // 
            this.cameraTabControl.Location = new System.Drawing.Point(8, 8);
            this.cameraTabControl.Name = "cameraTabControl";
            this.cameraTabControl.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("cameraTabControl.OcxState")));
            this.cameraTabControl.Size = new System.Drawing.Size(600, 712);
            this.cameraTabControl.TabIndex = 0;
            // 
            // pageCamera
            // 
            this.Controls.Add(this.cameraTabControl);
            this.Name = "pageCamera";
            this.Size = new System.Drawing.Size(616, 728);
            ((System.ComponentModel.ISupportInitialize)(this.cameraTabControl)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion
    }
}
