using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using QCN;
using Global;

namespace QRCT.GUI
{
	/// <summary>
	/// Summary description for frameLTE.
	/// </summary>
	public class frameLTE : QRCT.GUI.genericPage
	{
		private System.ComponentModel.IContainer components;

		public frameLTE(QMSL_FTM_MODE_ID modeID)
		{
			//
			// Required for Windows Form Designer support
			//

			CreateCtls(modeID);
			InitializeComponent();
			// Name is set per mode so the primary and secondary cell frames get different names;
			// modes other than LTE, LTE_C3 and LTE_C5 keep the default name and title.
			if (modeID == QMSL_FTM_MODE_ID.LTE) 
			{
				Title = "LTE RF (Primary cell)";
				this.Name = "frameLTE";
			}
			else if (modeID == QMSL_FTM_MODE_ID.LTE_C3)
			{
				Title = "LTE RF (Secondary cell)";
				this.Name = "frameLTE_SCELL";
			}
			else if (modeID == QMSL_FTM_MODE_ID.LTE_C5)
			{
				Title = "LTE RF (Secondary Cell2)";
				this.Name = "frameLTE_SCELL2";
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
			this.Size = new System.Drawing.Size(750, 450);
		}
		#endregion

		private void CreateCtls(QMSL_FTM_MODE_ID modeID)
		{
			//
			// Create new panes, only left gets implemented now
			//
			PageLTE pageLTE = new PageLTE(modeID);
			// The whole LTE page goes in the left pane only.
			leftCtls.Add(pageLTE);

			CreatePanes();		
		}
	}
}
