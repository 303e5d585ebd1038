/*
 * Builds a CDMA2000 RF page for one carrier mode. The mode ID passed in is stored, handed to a
 * basicViewCDMA_Cn that also becomes the only left-pane control, and used to choose a title from
 * C0 to C4.
 */
using QMSL;
using QCAT.UI.Extension;
using System.Windows.Forms;
using System.Drawing;

namespace QRCT.GUI
{
    public class frameCDMA1x_Cn : genericPage
    {
        private QMSL_FTM_MODE_ID m_ModeID;

        private void InitializeComponent()
        {
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, ((System.Drawing.FontStyle)(((System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Italic) | System.Drawing.FontStyle.Underline))), System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ForeColor = System.Drawing.SystemColors.Highlight;
            this.Name = "frameCDMA1x_Cn";
            this.Size = new System.Drawing.Size(750, 500);
        }

        public frameCDMA1x_Cn(QMSL_FTM_MODE_ID modeID)
        {
            // m_ModeID must be assigned before CreateCtls runs, because CreateCtls reads it to
            // build the basic view.
            m_ModeID = modeID;
            CreateCtls();
            InitializeComponent();
            // Mode 0 is tested by its integer value. A mode that matches none of these five checks
            // leaves Title as whatever the base page set.
            if ((int)modeID == 0)
            {
                Title = "CDMA2000 RF (C0)";
            }
            if (modeID == QMSL_FTM_MODE_ID.CDMA_SECONDARY)
            {
                Title = "CDMA2000 RF (C1)";
            }
            if (modeID == QMSL_FTM_MODE_ID.CDMA_C2)
            {
                Title = "CDMA2000 RF (C2)";
            }
            if (modeID == QMSL_FTM_MODE_ID.CDMA_C3)
            {
                Title = "CDMA2000 RF (C3)";
            }
            if (modeID == QMSL_FTM_MODE_ID.CDMA_C4)
            {
                Title = "CDMA2000 RF (C4)";
            }
        }

        private void CreateCtls()
        {
            //
            // Basic View
            //
            basicView = new basicViewCDMA_Cn(m_ModeID);

            // Create auto size pane
            leftCtls.Add(basicView);
            CreatePanes();
        }
    }
}
