/*
 * Builds a WLAN page from two left-pane controls, a pageWLANPritebexQC followed by a
 * pageWLANBoardDataXmlEditor. CreatePanes lays them out, and the constructor then sets the frame's
 * name, its 750 by 450 size and the title.
 */
namespace QRCT.GUI
{
    using QCAT.UI.Extension;
    using QMSL;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;

    public class frameWLANPritebexQC : genericPage
    {
        private IContainer components = null;

        public frameWLANPritebexQC()
        {
            this.CreateCtls();
            this.InitializeComponent();
            this.Title = "WLAN QC98XX/QC6174/QC99XX";
        }

        /// <summary>
        /// The container is disposed only on an explicit Dispose call and only if it is set, before
        /// the base class releases the rest.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
           base.Name = "frameWLANPritebexQC";
           base.Size = new Size(750, 450);
        }

        private void CreateCtls()
        {
            // leftCtls receives the main page first and the board data editor second, and both
            // must be added before CreatePanes runs.
            pageWLANPritebexQC pritebexPage = new pageWLANPritebexQC();
            leftCtls.Add(pritebexPage);

            pageWLANBoardDataXmlEditor boardCtls = new pageWLANBoardDataXmlEditor();
            leftCtls.Add(boardCtls);

            // Create auto size pane
            CreatePanes();
        }
    }
}
