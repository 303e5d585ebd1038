/*
 * Registers a tree XML file in a SQL database and shows its progress in a small Windows Forms
 * dialog. When the form loads it shows the configured server and database, then starts
 * RegistrationThread on a worker thread. StartRegistration_Automation runs the same work on the
 * calling thread and shows no error message boxes. Connection, XmlTreeName, Comment and CreatedBy
 * must be set before the form loads, because the work reads them. Progress events and the final
 * outcome reach the label, status bar and button through setters that marshal to the UI thread.
 * The one button cancels while work runs; once its text becomes "Ok", it closes the dialog.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Data.SqlClient;
using System.Data.SqlTypes;
using System.Xml;
using System.Threading;
using System.IO;
using System.Diagnostics;

using QsprMiscShared.Utilities;
using RALNOZA.QTMTreeXMLHandler;

namespace RALNOZA.TreeRegistration
{
	/// <summary>
	/// Summary description for ProgressDialog.
	/// </summary>
	public class ProgressDialog : System.Windows.Forms.Form
	{
		/*
			Constants
		*/

		private const string SUCCESS = "Success";
		private const string FAILURE = "Failure";

		private SqlConnection sqlConnection;
		private Thread _objThread;

		private System.Windows.Forms.StatusBar statusBar;
		private System.Windows.Forms.Button btnCancel;
		private System.Windows.Forms.Label lblStatus;
		private System.Windows.Forms.StatusBar ultraStatusBarTop;

		private System.ComponentModel.Container components = null;

		private string XMLTreeFileName = "";
		private string comment = "";
		private string createdBy = "";
		private System.Windows.Forms.StatusBarPanel serverStatusPanel;
		private System.Windows.Forms.StatusBarPanel databaseStatusPanel;

		private bool automationMode;

		/// <summary>
		/// Shared by the UI thread, which sets its Cancel flag, and by the registration work, which
		/// reads the flag and the result IDs.
		/// </summary>
		private QTMTreeXMLRegistration treeXMLRegistration = new QTMTreeXMLRegistration();

		public ProgressDialog()
		{
			InitializeComponent();
			// The handler may run on the worker thread, so it changes controls only through the
			// Set methods.
			treeXMLRegistration.RegisteringNodeChanged += new RegisteringNodeChangedEventHandler(treeXMLRegistration_RegisteringNodeChanged);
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

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.statusBar = new System.Windows.Forms.StatusBar();
			this.btnCancel = new System.Windows.Forms.Button();
			this.lblStatus = new System.Windows.Forms.Label();
			this.ultraStatusBarTop = new System.Windows.Forms.StatusBar();
			this.serverStatusPanel = new System.Windows.Forms.StatusBarPanel();
			this.databaseStatusPanel = new System.Windows.Forms.StatusBarPanel();
			((System.ComponentModel.ISupportInitialize)(this.serverStatusPanel)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.databaseStatusPanel)).BeginInit();
			this.SuspendLayout();
			// 
			// statusBar
			// 
			this.statusBar.Location = new System.Drawing.Point(0, 89);
			this.statusBar.Name = "statusBar";
			this.statusBar.Size = new System.Drawing.Size(472, 23);
			this.statusBar.TabIndex = 0;
			// 
			// btnCancel
			// 
			this.btnCancel.Location = new System.Drawing.Point(140, 64);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(193, 23);
			this.btnCancel.TabIndex = 1;
			this.btnCancel.Text = "Cancel Registration";
			this.btnCancel.UseVisualStyleBackColor = true;
			this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
			// 
			// lblStatus
			// 
			this.lblStatus.Location = new System.Drawing.Point(104, 32);
			this.lblStatus.Name = "lblStatus";
			this.lblStatus.Size = new System.Drawing.Size(264, 23);
			this.lblStatus.TabIndex = 2;
			this.lblStatus.Text = "Registration Started";
			this.lblStatus.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// ultraStatusBarTop
			// 
			this.ultraStatusBarTop.Dock = System.Windows.Forms.DockStyle.Top;
			this.ultraStatusBarTop.Location = new System.Drawing.Point(0, 0);
			this.ultraStatusBarTop.Name = "ultraStatusBarTop";
			this.ultraStatusBarTop.Panels.AddRange(new System.Windows.Forms.StatusBarPanel[] {
            this.serverStatusPanel,
            this.databaseStatusPanel});
			this.ultraStatusBarTop.ShowPanels = true;
			this.ultraStatusBarTop.Size = new System.Drawing.Size(472, 23);
			this.ultraStatusBarTop.TabIndex = 3;
			// 
			// serverStatusPanel
			// 
			this.serverStatusPanel.Alignment = System.Windows.Forms.HorizontalAlignment.Center;
			this.serverStatusPanel.AutoSize = System.Windows.Forms.StatusBarPanelAutoSize.Spring;
			this.serverStatusPanel.Name = "serverStatusPanel";
			this.serverStatusPanel.Text = "Server";
			// 
			// databaseStatusPanel
			// 
			this.databaseStatusPanel.Alignment = System.Windows.Forms.HorizontalAlignment.Center;
			this.databaseStatusPanel.AutoSize = System.Windows.Forms.StatusBarPanelAutoSize.Spring;
			this.databaseStatusPanel.Name = "databaseStatusPanel";
			this.databaseStatusPanel.Text = "Database";
			// 
			// ProgressDialog
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.BackColor = System.Drawing.Color.White;
			this.ClientSize = new System.Drawing.Size(472, 112);
			this.ControlBox = false;
			this.Controls.Add(this.ultraStatusBarTop);
			this.Controls.Add(this.lblStatus);
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.statusBar);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
			this.Name = "ProgressDialog";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Registration";
			this.Load += new System.EventHandler(this.ProgressDialog_Load);
			((System.ComponentModel.ISupportInitialize)(this.serverStatusPanel)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.databaseStatusPanel)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion

		#region EventHandlers

		/// <summary>
		/// The button's text decides its role: until RegistrationThread sets it to "Ok", a click
		/// only raises the Cancel flag and leaves the dialog open; afterwards it closes with Cancel
		/// or OK depending on that flag.
		/// </summary>
		private void btnCancel_Click(object sender, System.EventArgs e)
		{
			// 
			// It went through successfully so just Ok it
			//
			if( btnCancel.Text != "Ok" )
			{
				treeXMLRegistration.Cancel = true;
			}
			else if( treeXMLRegistration.Cancel )
			{
				DialogResult = DialogResult.Cancel;
				Close();
			}
			else
			{
				DialogResult = DialogResult.OK;
				Close();
			}
		}

		private void ProgressDialog_Load(object sender, System.EventArgs e)
		{
			serverStatusPanel.Text = "Server: " + RALNOZA.TreeRegistration.Registration.CurrentConfig.DatabaseServerName;
			databaseStatusPanel.Text = "Database: " + RALNOZA.TreeRegistration.Registration.CurrentConfig.DatabaseName;
			// Registration begins as soon as the form loads, so every input property has to be
			// assigned before the form is shown.
			StartRegistration();
		}

		#endregion

		
		/// <summary>
		///		Delegate for setting the information in the statusBar object
		/// </summary>
		/// <param name="text"></param>
		private delegate void SetTextCallback( string text );

		/// <summary>
		///		Sets the Text of the StatusBar in a thread Safe Manner 
		/// </summary>
		/// <param name="text"></param>
		private void SetStatusBarText( string text )
		{
			// Off the UI thread, this calls itself again through the form's Invoke, which blocks
			// the caller until the UI thread has set the text.
			if ( statusBar.InvokeRequired )
			{
				SetTextCallback d = new SetTextCallback( SetStatusBarText );
				this.Invoke( d, new object[] { text } );
				return;
			}
			statusBar.Text = text;
		}

		/// <summary>
		///		Sets the Text of the Label Object in a thread Safe Manner 
		/// </summary>
		/// <param name="text"></param>
		private void SetStatusText( string text )
		{
			if ( lblStatus.InvokeRequired )
			{
				SetTextCallback d = new SetTextCallback( SetStatusText );
				this.Invoke( d, new object[] { text } );
				return;
			}
			lblStatus.Text = text;
		}

		/// <summary>
		///		Sets the Text of the Button Object in a thread Safe Manner 
		/// </summary>
		/// <param name="text"></param>
		private void SetButtonText( string text )
		{
			if ( btnCancel.InvokeRequired )
			{
				SetTextCallback d = new SetTextCallback( SetButtonText );
				this.Invoke( d, new object[] { text } );
				return;
			}
			btnCancel.Text = text;
		}

		public void StartRegistration()
		{
			_objThread = new Thread( new ThreadStart( this.RegistrationThread ) );
			// The thread is not marked as a background thread, so it keeps the process alive until
			// registration finishes.
			_objThread.Priority = ThreadPriority.Lowest;
			_objThread.Start();
		}

		/// <summary>
		///		This starts the registration thread with a flag that enables
		///		silent unmattended registration.
		/// </summary>
		public void StartRegistration_Automation()
		{
			// The flag only suppresses the error message box; the work runs synchronously on the
			// caller's thread.
			automationMode = true;
			RegistrationThread();
		}

		private void RegistrationThread( )
		{
			string strError = "";

			try
			{
				// With an empty file name nothing is done: the button never changes to "Ok" and
				// DialogResult is left unchanged.
				if ( XmlTreeName != "" )
				{
					XmlDocument xmlDoc = new XmlDocument();
					// A null resolver stops the load from fetching external DTDs or entities.
					xmlDoc.XmlResolver = null;
					string xmlFileName = XmlTreeName;

					//If the xml tree file name ends in .compressedXtt (.cxtt), 
					//decompress the file.
					if(xmlFileName.ToLower().EndsWith(".cxtt"))
					{
						int currentProcID = Process.GetCurrentProcess().Id;
						// The temp name includes the process ID, for example process 4120 gives
						// registrationPlugin_tempTree4120.xtt, so concurrent processes use
						// different files.
						xmlFileName = Path.Combine(Path.GetTempPath(), "registrationPlugin_tempTree" + currentProcID + ".xtt");
						FileCompressionUtility.DecompressFile(XmlTreeName, xmlFileName);
					}

					xmlDoc.Load(xmlFileName);

					QTMTreeHandler qtmTreeInfo = new QTMTreeHandler(xmlDoc.OuterXml);
					// The current computer name is written into the tree before registering, and
					// that updated XML is what gets stored.
					qtmTreeInfo.UpdateRegisteredMachine(SystemInformation.ComputerName);
					
					// A false result with Cancel set means the user cancelled. A false result
					// otherwise is a failure, with its message in strError.
					if( treeXMLRegistration.RegisterTree( sqlConnection, qtmTreeInfo.XmlDoc.OuterXml, comment, createdBy, out strError ) )
					{
						SetStatusBarText( "Registration Done" );
						SetStatusText( "Tree Registered with ID: " + treeXMLRegistration.TreeStringID + "(" + treeXMLRegistration.TreeID + ")" );
					}
					else if( treeXMLRegistration.Cancel )
					{
						SetStatusBarText( "Registration Cancelled" );
						SetStatusText( "Tree registration cancelled by user." );
					}
					else
					{
						// Failure goes to the catch block, so the button keeps its cancel role and
						// is not switched to "Ok".
						throw new Exception( strError );
					}

					SetButtonText( "Ok" );
				}
			}
			catch( Exception ex )
			{
				if( !automationMode )
				{
					MessageBox.Show( "Registration Failed.\n" + ex.Message, "Registration - ERROR", 
									MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1, MessageBoxOptions.DefaultDesktopOnly );			
				}
				
				// Every exception, including a load or decompression error, ends with a
				// DialogResult of Cancel.
				DialogResult = DialogResult.Cancel;
			}
		}

		#region XML Handler Tree Registration Event

		private void treeXMLRegistration_RegisteringNodeChanged(object sender, RegisteringNodeChangedEventArgs e)
		{
			SetStatusText( "Registering " + e.CurrentNode );
			SetStatusBarText( "Registering " + e.CurrentNode );
		}

		#endregion

		#region Properties

		/// <summary>
		///		Sets the connection to pass to the registration DB
		///		class.
		/// </summary>
		public SqlConnection Connection 
		{ 
			set { sqlConnection = value; }
		}

		/// <summary>
		///		The name of the XML Tree File to Register
		/// </summary>
		public string XmlTreeName 
		{ 
			get { return XMLTreeFileName; }
			set { XMLTreeFileName = value; }
		}

		/// <summary>
		///		The coment that is to be added when the tree is registered.
		/// </summary>
		public string Comment 
		{ 
			set { comment = value; }
		}

		/// <summary>
		///		The name of who is creating the tree to put with the registration
		///		information in the database
		/// </summary>
		public string CreatedBy
		{ 
			set { createdBy = value; }
		}

		public string QTMTreeXML
		{
			// Reads back the tree XML held by the registration object, as that object reports it.
			get { return treeXMLRegistration.TreeXml; }
		}

		#endregion
	}
}
