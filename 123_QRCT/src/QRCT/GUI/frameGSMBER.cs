using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using Global;
using QCN;
using QMSL;
using QRCT;

namespace QRCT.GUI
{
	/// <summary>
	/// Summary description for frameGSMBER.
	/// </summary>
	public class frameGSMBER : QRCT.GUI.genericPage
	{
		private System.ComponentModel.IContainer components;

		public frameGSMBER(QMSL_FTM_MODE_ID modeID)
		{
			//
			// Required for Windows Form Designer support
			//

			CreateCtls(modeID);
			InitializeComponent();
			// Only GSM_BER and GSM_BER_C2 set a title; other modes leave it unchanged.
			if (modeID == QMSL_FTM_MODE_ID.GSM_BER)
			{
				Title = "GSM BER";
			}
			else if (modeID == QMSL_FTM_MODE_ID.GSM_BER_C2)
			{
				Title = "GSM BER (C2)";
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
            // frameGSMBER
            // 
            this.Name = "frameGSMBER";
            this.Size = new System.Drawing.Size(750, 450);

		}
		#endregion

		private void CreateCtls(QMSL_FTM_MODE_ID modeID)
		{
			// Create new panes

			pageGSMBERSession pageSetBERSession = new pageGSMBERSession(modeID);
			leftCtls.Add(pageSetBERSession);
			
            // The two strings name the status and clear commands this event log calls.
            pageBEREventLog pageBERStatus = new pageBEREventLog("GSM_And_EGPRS_BER_GetStatus", "GSM_And_EGPRS_BER_ClearStatus");
			pageBERStatus.testApiTitle = "GSM NS Event Log";
			rightCtls.Add(pageBERStatus);
			
			// Called after both panes are added so they are laid out.
			CreatePanes();
		}
	}
}
