using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using Global;
using QCN;
using QMSL;
using xoogler;

namespace QRCT.GUI
{
	/// <summary>
	/// Summary description for frameGSMPolarInt.
	/// </summary>
	public class frameGSMPolarInt : QRCT.GUI.genericPage
	{
		private System.ComponentModel.IContainer components;

		public frameGSMPolarInt()
		{
			//
			// Required for Windows Form Designer support
			//

			CreateCtls();
			InitializeComponent();
			
			Title = "GSM Internal Polar Cal";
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
            // frameGSMPolarInt
            // 
            this.Name = "frameGSMPolarInt";
            this.Size = new System.Drawing.Size(750, 450);

		}
		#endregion

		/// <summary>
		/// Internal polar cal: auto cal on the left, then the calibration steps on the right in the
		/// order they are added.
		/// </summary>
		private void CreateCtls()
		{
			// Create new panes
			basicView = new basicViewGSMPolarInt();
			
			pageGSMAutoCal pageCal = new pageGSMAutoCal();
			leftCtls.Add(pageCal);

			pageGSMBaseBWCal pageBaseBW  = new pageGSMBaseBWCal();
			rightCtls.Add(pageBaseBW);

			pageGSMCalpathRSB pageCalpath = new pageGSMCalpathRSB();
			rightCtls.Add(pageCalpath);

			pageGSMPolarRefCal pageRefCal = new pageGSMPolarRefCal();
			rightCtls.Add(pageRefCal);
            
			pageGSMSetOPLLBW pageOPLLBW = new pageGSMSetOPLLBW();
			rightCtls.Add(pageOPLLBW);

			pageGSMSetPathDelay pagePathDelay = new pageGSMSetPathDelay();
			rightCtls.Add(pagePathDelay);

			pageGSMTwoToneOffset pageOffset = new pageGSMTwoToneOffset();
			rightCtls.Add(pageOffset);
			
			// Runs after all lists are filled so every page is laid out.
			CreatePanes();
		}


	}
}
