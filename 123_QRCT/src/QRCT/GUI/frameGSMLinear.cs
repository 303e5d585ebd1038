using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Global;
using QCN;

namespace QRCT.GUI
{
	/// <summary>
	/// Summary description for frameGSMLinear.
	/// </summary>
	public class frameGSMLinear : QRCT.GUI.genericPage
	{
		private System.ComponentModel.IContainer components;

		public frameGSMLinear(QMSL_FTM_MODE_ID modeID)
		{
			//
			// Required for Windows Form Designer support
			//

			CreateCtls(modeID);
			InitializeComponent();
            // The titles reuse the GSM RF mode IDs; any other mode leaves Title unchanged.
            if (modeID == QMSL_FTM_MODE_ID.GSM_RF)
			{
				Title = "GSM Linear";
			}
            else if (modeID == QMSL_FTM_MODE_ID.GSM_C2_RF)
			{
				Title = "GSM Linear(C2)";
			}
		}
		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            // 
            // frameMediaFloRF
            // 
            this.Name = "frameMediaFloRF";
            this.Size = new System.Drawing.Size(750, 450);

		}
		#endregion

		private void CreateCtls(QMSL_FTM_MODE_ID modeID)
		{
			// Create new panes

			basicViewGSMLinear basicview = new basicViewGSMLinear(modeID);
			// The linear view is added as a left pane, not assigned to basicView.
			leftCtls.Add(basicview);

			// Must follow the add so the view is laid out.
			CreatePanes();
		}


	}
}
