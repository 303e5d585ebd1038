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
	/// Summary description for frameGSMPolarExt.
	/// </summary>
	public class frameGSMPolarExt : QRCT.GUI.genericPage
	{
		private System.ComponentModel.IContainer components;

		public frameGSMPolarExt()
		{
			//
			// Required for Windows Form Designer support
			//
            
			CreateCtls();
			InitializeComponent();
			
			Title = "GSM External Polar Cal";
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
            // frameGSMPolarExt
            // 
            this.Name = "frameGSMPolarExt";
            this.Size = new System.Drawing.Size(750, 450);

		}
		#endregion

		/// <summary>
		/// External polar cal: the same right-hand cal pages as the internal frame, without auto
		/// cal and calpath RSB, plus sweep and file generator pages below.
		/// </summary>
		private void CreateCtls()
		{
			// Create new panes
			basicView = new basicViewGSMPolarExt();

			pageGSMBaseBWCal pageBaseBW  = new pageGSMBaseBWCal();
			rightCtls.Add(pageBaseBW);

			pageGSMPolarRefCal pageRefCal = new pageGSMPolarRefCal();
			rightCtls.Add(pageRefCal);
            
			pageGSMSetOPLLBW pageOPLLBW = new pageGSMSetOPLLBW();
			rightCtls.Add(pageOPLLBW);

			pageGSMSetPathDelay pagePathDelay = new pageGSMSetPathDelay();
			rightCtls.Add(pagePathDelay);

			pageGSMTwoToneOffset pageOffset = new pageGSMTwoToneOffset();
			rightCtls.Add(pageOffset);

			pageGSMPolarTxSweepCal pageTxCal = new pageGSMPolarTxSweepCal();
			bottomCtls.Add(pageTxCal);

			pageGSMTxRsbDcSweep pageRsbDc = new pageGSMTxRsbDcSweep();
			bottomCtls.Add(pageRsbDc);

			pageGSMTxRsbDcSweepFileGenerator pageFile = new pageGSMTxRsbDcSweepFileGenerator();
			bottomCtls.Add(pageFile);

			// Runs after all lists are filled so every page is laid out.
			CreatePanes();
		}


	}
}
