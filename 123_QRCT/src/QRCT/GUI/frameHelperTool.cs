using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using QCN;
using xoogler;
using xoogler.strings;
using Global;
using BalambanTechGen;
using QMSL;

namespace QRCT.GUI
{
    /// <summary>
    /// Summary description for frameHelperTool.
    /// </summary>
    public class frameHelperTool : QRCT.GUI.genericPage
    {
        private System.ComponentModel.IContainer components;

        public frameHelperTool()
        {
            //
            // Required for Windows Form Designer support
            //

            CreateCtls();
            InitializeComponent();

            Title = "Helper Tool";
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
            // frameHelperTool
            // 
            this.Name = "frameHelperTool";
            this.Size = new System.Drawing.Size(750, 450);

        }
        #endregion

        /// <summary>
        /// Helper utilities need no mode ID; the three helpers are stacked in the top pane in this
        /// order.
        /// </summary>
        private void CreateCtls()
        {
            basicView = new basicViewHelper();

            pageAGCHelper pageAGCHelper = new pageAGCHelper();
            topCtls.Add(pageAGCHelper);

            pageBandHelper pageBandHelper = new pageBandHelper();
            topCtls.Add(pageBandHelper);

            pageMFBandHelper pageMFBandElement = new pageMFBandHelper();
            topCtls.Add(pageMFBandElement);

            // Runs after the helpers are added so they are laid out.
            CreatePanes();
        }
    }
}
