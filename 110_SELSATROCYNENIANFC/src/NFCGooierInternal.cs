/*
 * Extends the NFC UI with device-maintenance tools: menu items and toolbar buttons that load an
 * NVM file or a firmware patch file, a patch progress bar, and peek/poke and ATE translation
 * controls. Each load action takes a path either from the config settings or from a file dialog,
 * then hands it to the NFCMainWorkerThreadInternal object. The new items are enabled only while a
 * connection is open, through an override of SetControlEnables that runs the base logic first.
 * Firmware patch progress reaches the progress bar through an observer registered with NFCAPI.
 */
using System;
using System.Windows.Forms;
using System.Reflection;
using System.IO;
using SELSATRO.Framework;

namespace SELSATRO.CYNENIA.NFC
{
	public class NFCGooierInternal : NFCGooier
	{
		/// <summary>
		/// Each text is used both as menu text and, through SetDropDownMenuItemNames, as the key
		/// SetControlEnables looks the item up by.
		/// </summary>
		private const string menuTextLoadDefaultNVMFile		= "Load Default NVM File";
		private const string menuTextLoadNVMFile					= "Load NVM File";
		private const string menuTextLoadDefaultPatchFile	= "Load Default Patch File";
		private const string menuTextLoadPatchFile				= "Load Patch File";


		//members
		private ToolStripButton toolStripButtonLoadDefaultNvm;
		private ToolStripButton toolStripButtonLoadNvm;
		private ToolStripButton toolStripButtonLoadDefaultPatch;
		private ToolStripButton toolStripButtonLoadPatch;
		private ToolStripProgressBar toolStripProgressBarLoadPatch;
	
		/// <summary>
		/// Each flag is set once the first dialog of its kind has been pointed at the executable's
		/// folder; later dialogs leave InitialDirectory unset and the dialog picks its own start
		/// folder.
		/// </summary>
		private bool nvmInitialDirectorySet = false;
		private bool patchInitialDirectorySet = false;

		private NFCPeekPokeUserControl nfcPeekPokeUserControl;
		private NFCATETranslationUserControl nfcATETranslationUserControl;
		/// <summary>
		/// The same object as the base's nfcMainWorkerThread, kept with its subtype so that
		/// WriteNVM and the other members of the subtype can be reached.
		/// </summary>
		private NFCMainWorkerThreadInternal nfcMainWorkerThreadInternal;
		
		public NFCGooierInternal(string technologyName, Logger logger,
			Configurer configurer, NFCAPI nfcAPI,
			PacketListBase packetList, NFCConfigSettings nfcConfigSettings,
			NFCMainWorkerThreadInternal nfcMainWorkerThreadInternal)
			: base(technologyName, logger, configurer, nfcAPI, packetList, nfcConfigSettings, nfcMainWorkerThreadInternal)
		{
			this.nfcMainWorkerThreadInternal = nfcMainWorkerThreadInternal;
			// This runs after the base constructor has hidden the internal parts, so this class
			// shows them again.
			this.nfcConfigUserControl.SetInternalControlVisibility(true);

			// The peek/poke control is given the worker object, while the ATE translation control
			// takes nothing.
			this.nfcPeekPokeUserControl = new NFCPeekPokeUserControl(nfcMainWorkerThreadInternal);
			this.nfcATETranslationUserControl = new NFCATETranslationUserControl();
		}

		//user controls
		protected override void AddUserControls()
		{
			userControls.Add(packetUserControl);
			userControls.Add(nfcConfigUserControl);
			userControls.Add(nfcPeekPokeUserControl);
			userControls.Add(nfcATETranslationUserControl);

			this.configurer.RegisterConfigurableObject(this.packetUserControl, "PacketUserControlSettings");
			this.configurer.RegisterConfigurableObject(this.nfcConfigUserControl, "NFCConfigUserControlSettings");
			this.configurer.RegisterConfigurableObject(this.nfcPeekPokeUserControl, "NFCPeekPokeUserControl");
		}

		//drop down menu
		protected override void BuildDropDownMenu()
		{
			this.dropDownMenu.Text = technologyName;

			AddOpenCloseDropDownMenuItems();
			AddNvmDropDownMenuItems();
			// Runs last so the four NVM and patch items get Names too; without it
			// SetControlEnables would find no item for their texts.
			SetDropDownMenuItemNames();
		}

		private void AddNvmDropDownMenuItems()
		{
			this.dropDownMenu.DropDownItems.Add(menuTextLoadDefaultNVMFile, null, this.LoadDefaultNvmHandler);
			this.dropDownMenu.DropDownItems.Add(menuTextLoadNVMFile, null, this.LoadNvmHandler);
			this.dropDownMenu.DropDownItems.Add(menuTextLoadDefaultPatchFile, null, this.LoadDefaultPatchHandler);
			this.dropDownMenu.DropDownItems.Add(menuTextLoadPatchFile, null, this.LoadPatchHandler);
		}

		// custom tool strip
		protected override void BuildCustomToolStrip()
		{
			AddOpenCloseToolStripItems();
			AddNvmCustomToolStripItems();
		}

		private void AddNvmCustomToolStripItems()
		{
			// These buttons are fields because SetControlEnables toggles them together with the
			// matching menu items; each Click shares its menu item's handler.
			this.toolStripButtonLoadDefaultNvm = new ToolStripButton(Resources.GetImage("LoadDefaultNvm.png"));
			this.toolStripButtonLoadDefaultNvm.DisplayStyle = ToolStripItemDisplayStyle.Image;
			this.toolStripButtonLoadDefaultNvm.AutoToolTip = true;
			this.toolStripButtonLoadDefaultNvm.ToolTipText = "Load the default NFC NVM file specified in the config";
			this.toolStripButtonLoadDefaultNvm.Click += this.LoadDefaultNvmHandler;
			this.customToolStripItems.Add(this.toolStripButtonLoadDefaultNvm);

			this.toolStripButtonLoadNvm = new ToolStripButton(Resources.GetImage("LoadNvm.png"));
			this.toolStripButtonLoadNvm.DisplayStyle = ToolStripItemDisplayStyle.Image;
			this.toolStripButtonLoadNvm.AutoToolTip = true;
			this.toolStripButtonLoadNvm.ToolTipText = "Choose and load an NFC NVM file";
			this.toolStripButtonLoadNvm.Click += this.LoadNvmHandler;
			this.customToolStripItems.Add(this.toolStripButtonLoadNvm);

			this.toolStripButtonLoadDefaultPatch = new ToolStripButton(Resources.GetImage("LoadDefaultPatch.png"));
			this.toolStripButtonLoadDefaultPatch.DisplayStyle = ToolStripItemDisplayStyle.Image;
			this.toolStripButtonLoadDefaultPatch.AutoToolTip = true;
			this.toolStripButtonLoadDefaultPatch.ToolTipText = "Load the default NFC firmware patch file specified in the config";
			this.toolStripButtonLoadDefaultPatch.Click += this.LoadDefaultPatchHandler;
			this.customToolStripItems.Add(this.toolStripButtonLoadDefaultPatch);

			this.toolStripButtonLoadPatch = new ToolStripButton(Resources.GetImage("LoadPatch.png"));
			this.toolStripButtonLoadPatch.DisplayStyle = ToolStripItemDisplayStyle.Image;
			this.toolStripButtonLoadPatch.AutoToolTip = true;
			this.toolStripButtonLoadPatch.ToolTipText = "Choose and load an NFC firmware patch file";
			this.toolStripButtonLoadPatch.Click += this.LoadPatchHandler;
			this.customToolStripItems.Add(this.toolStripButtonLoadPatch);

			this.toolStripProgressBarLoadPatch = new ToolStripProgressBar();
			// The size doesn't seem to be determined by setting the width.
			// However, the AutoSize property needs to be set to false
			this.toolStripProgressBarLoadPatch.AutoSize = false;
			// The new width is derived from the bar's current width; for example, a bar 100 wide
			// becomes 50.
			this.toolStripProgressBarLoadPatch.Width = toolStripProgressBarLoadPatch.Width / 2;
			this.customToolStripItems.Add(this.toolStripProgressBarLoadPatch);
			// The progress handler wraps the bar and is registered with NFCAPI each time this
			// method runs, so patch percentages reported by NFCAPI can move the bar.
			this.nfcAPI.RegisterPatchFirmwarePercentCompleteObserver(new NFCFirmwarePatchProgressHandler(this.toolStripProgressBarLoadPatch));
		}

		//handlers
		private void LoadDefaultNvmHandler(object sender, EventArgs e)
		{
			// Uses the configured path as it is, without checking it; the worker object does the
			// write.
			this.nfcMainWorkerThreadInternal.WriteNVM(this.nfcConfigSettings.DefaultNFCNVMFile);
		}

		private void LoadNvmHandler(object sender, EventArgs e)
		{
			OpenFileDialog openFileDialog = new OpenFileDialog();

			if (nvmInitialDirectorySet == false)
			{
				// The folder of the running assembly's file, taken from its full location.
				openFileDialog.InitialDirectory = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
				nvmInitialDirectorySet = true;
			}
			openFileDialog.Filter = "Xml Files (*.xml)|*.xml|All Files (*.*)|*.*";

			if (openFileDialog.ShowDialog() != DialogResult.OK)
			{
				return;
			}

			// Reached only after the user pressed OK, when FileName holds the chosen path.
			nfcMainWorkerThreadInternal.WriteNVM(openFileDialog.FileName);
		}

		private void LoadDefaultPatchHandler(object sender, EventArgs e)
		{
			// PatchFirmware only stores the name and signals the worker thread, so this returns at
			// once; any failure is logged and shown as a message box from the worker.
			this.nfcMainWorkerThreadInternal.PatchFirmware(this.nfcConfigSettings.DefaultNFCPatchFile);
		}

		private void LoadPatchHandler(object sender, EventArgs e)
		{
			OpenFileDialog openFileDialog = new OpenFileDialog();

			if (patchInitialDirectorySet == false)
			{
				openFileDialog.InitialDirectory = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
				patchInitialDirectorySet = true;
			}
			openFileDialog.Filter = "Out Files (*.out)|*.out|All Files (*.*)|*.*";

			if (openFileDialog.ShowDialog() != DialogResult.OK)
			{
				return;
			}
			
			nfcMainWorkerThreadInternal.PatchFirmware(openFileDialog.FileName);
		}
		
		/// <summary>
		/// The base call sets Open and Close first, and the code below adds the NVM and patch
		/// items. For DEFAULT, the base call already sends CONNECTION_CLOSED back to this override,
		/// and the block below applies it a second time. Both leave every item in the closed state.
		/// </summary>
		protected override void SetControlEnables(ControlEnableMode controlEnableMode)
		{
			// Call base					
			base.SetControlEnables(controlEnableMode);
			
			if (controlEnableMode == ControlEnableMode.DEFAULT)
			{
				this.SetControlEnables(ControlEnableMode.CONNECTION_CLOSED);
				return;
			}

			if (controlEnableMode == ControlEnableMode.CONNECTION_OPENED)
			{
				// While a connection is open, all four load actions are available in both the menu
				// and the toolbar.
				this.dropDownMenu.DropDownItems[menuTextLoadDefaultNVMFile].Enabled = true;
				this.dropDownMenu.DropDownItems[menuTextLoadNVMFile].Enabled = true;
				this.toolStripButtonLoadDefaultNvm.Enabled = true;
				this.toolStripButtonLoadNvm.Enabled = true;

				this.dropDownMenu.DropDownItems[menuTextLoadDefaultPatchFile].Enabled = true;
				this.dropDownMenu.DropDownItems[menuTextLoadPatchFile].Enabled = true;
				this.toolStripButtonLoadDefaultPatch.Enabled = true;
				this.toolStripButtonLoadPatch.Enabled = true;
			}
			else if (controlEnableMode == ControlEnableMode.CONNECTION_CLOSED)
			{
				// While closed, all four load actions are disabled in both the menu and the
				// toolbar, together with Close.
				this.dropDownMenu.DropDownItems[menuTextLoadDefaultNVMFile].Enabled = false;
				this.dropDownMenu.DropDownItems[menuTextLoadNVMFile].Enabled = false;
				this.toolStripButtonLoadDefaultNvm.Enabled = false;
				this.toolStripButtonLoadNvm.Enabled = false;

				this.dropDownMenu.DropDownItems[menuTextLoadDefaultPatchFile].Enabled = false;
				this.dropDownMenu.DropDownItems[menuTextLoadPatchFile].Enabled = false;
				this.toolStripButtonLoadDefaultPatch.Enabled = false;
				this.toolStripButtonLoadPatch.Enabled = false;

			}
			else
			{
				throw new Exception("Unhandled control enable mode: " + controlEnableMode.ToString());
			}
		}
	}
}
