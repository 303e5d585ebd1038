/*
 * Drives a phone camera one command at a time from a test page, through named FTM library calls.
 * The constructor builds the controls, fills the shared combo lists, then runs one Config method
 * per section. Each Config method does three things: it creates an ftmAction naming a call, binds
 * controls to it as sized inputs or outputs, and hands the action to a base-class helper that
 * wires it to a button or combo box. Controls that take part are registered in ctrlTable under
 * their Name, and some get a starting value in their Tag. The Take Picture button also copies the
 * returned data size into the embedded Get Entire Picture sub-page.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;

namespace QRCT.GUI
{
	/// <summary>
	/// Summary description for pageCameraManual.
	/// </summary>
	public class PageCameraManual : genericTestApi
	{
		#region Designer members

		private System.Windows.Forms.GroupBox groupBox4;
		private System.Windows.Forms.Button bnPreviewStart;
		private System.Windows.Forms.Button bnPreviewStop;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.Button bnStart;
		private System.Windows.Forms.Button bnStop;
		private System.Windows.Forms.GroupBox groupBox2;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.TextBox txtParamValue;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Button bnSetParam;
		private System.Windows.Forms.ComboBox cboParamID;
		private System.Windows.Forms.GroupBox groupBox3;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.TextBox txtPicWidth;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.TextBox txtLCDWidth;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.TextBox txtPicHeight;
		private System.Windows.Forms.Button bnSetDimensions;
		private System.Windows.Forms.GroupBox groupBox5;
		private System.Windows.Forms.Label label8;
		private System.Windows.Forms.TextBox txtData;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.TextBox txtQuality;
		private System.Windows.Forms.Label label7;
		private System.Windows.Forms.Button bnTakePicAndEncode;
		private System.Windows.Forms.ComboBox cboFormat;
		private System.Windows.Forms.GroupBox groupBox7;
		private System.Windows.Forms.Label label17;
		private System.Windows.Forms.TextBox txtMin;
		private System.Windows.Forms.Label label16;
		private System.Windows.Forms.TextBox txtCurrent;
		private System.Windows.Forms.Label label15;
		private System.Windows.Forms.TextBox txtStep;
		private System.Windows.Forms.Label label13;
		private System.Windows.Forms.TextBox txtDefault;
		private System.Windows.Forms.Label label12;
		private System.Windows.Forms.TextBox txtMax;
		private System.Windows.Forms.Label label14;
		private System.Windows.Forms.Button bnGetParams;
		private System.Windows.Forms.ComboBox cboGetParamId;
		private System.Windows.Forms.GroupBox groupBox8;
		private System.Windows.Forms.Label label23;
		private System.Windows.Forms.TextBox txtWidth;
		private System.Windows.Forms.Label label18;
		private System.Windows.Forms.TextBox txtHeight;
		private System.Windows.Forms.Label label19;
		private System.Windows.Forms.TextBox txtDefaultOrientation;
		private System.Windows.Forms.Label label20;
		private System.Windows.Forms.TextBox txtRotationSensing;
		private System.Windows.Forms.Label label21;
		private System.Windows.Forms.TextBox txtDefaultRotation;
		private System.Windows.Forms.Label label22;
		private System.Windows.Forms.TextBox txtFPS;
		private System.Windows.Forms.Button bnGetSensorInfo;
        private GroupBox groupBox6;
        /// <summary>
        /// Embedded sub-pages; the click handler at the end of the class reads the ctrlTable of
        /// pageCameraGetEntirePicture1 by key.
        /// </summary>
        private pageCameraSetSensorID pageCameraSetSensorID1;
        private GroupBox groupBox9;
        private pageCameraGetEntirePicture pageCameraGetEntirePicture1;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.ComboBox cboRecommendedDimension;
        /// <summary>
        /// Container for designer components; Dispose releases it when it is not null.
        /// </summary>
        private IContainer components;
		#endregion

		#region Class methods
		//////////////////////////////////////////////////////////////////
		// Public methods
		//////////////////////////////////////////////////////////////////
		public PageCameraManual()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();

			//
			// Fill controls
			//
			testApiTitle = "Manual";
			// Fills the parameter-ID and format lists before the sections that register those
			// combos and set their Tag values.
			ConfigCommonControls();

			//
			// Camera Services Start
			//
			ConfigCameraServicesStart();

			//
			// Camera Services Stop
			//
			ConfigCameraServicesStop();

			// 
			// Set Params
			//
			ConfigSetParams();

			//
			// Set Dimensions
			//
			ConfigSetDimensions();

			//
			// Preview Start
			//
			ConfigPreviewStart();

			//
			// Preview Stop
			//
			ConfigPreviewStop();

			//
			// Take Picture & Encode
			//
			ConfigTakePictureAndEncode();

			//
			// Get Params
			//
			ConfigGetParams();

			//
			// Get Sensor Info
			//
			ConfigGetSensorInfo();

			// Hooked last, so every control has been registered and given its Tag before the
			// page's Load event can fire.
			Load += new EventHandler(loadDefaultValues_Load);
		}

		private void ConfigCommonControls()
		{
			//
			// Set Param ID - Don't change the sequences
			//
			ArrayList p = new ArrayList();
			// Each pair's number is the ID sent to the phone, and the pairs are added in ascending
			// ID order, so a combo position equals its ID; for example position 17 is "Preview
			// Mode" with ID 17, which is what the Tag of 17 in ConfigSetParams selects.
			p.Add(new CFtmDataPair("State (Read Only)", 0));
			p.Add(new CFtmDataPair("Active Cmd (Read Only)", 1));
			p.Add(new CFtmDataPair("Zoom", 2));
			p.Add(new CFtmDataPair("Encode Rotation", 3));
			p.Add(new CFtmDataPair("Sensor Position", 4));
			p.Add(new CFtmDataPair("Contrast", 5));
			p.Add(new CFtmDataPair("Brightness", 6));
			p.Add(new CFtmDataPair("Sharpness", 7));
			p.Add(new CFtmDataPair("Exposure", 8));
			p.Add(new CFtmDataPair("WB", 9));
			p.Add(new CFtmDataPair("Effect", 10));
			p.Add(new CFtmDataPair("Audio FMT", 11));
			p.Add(new CFtmDataPair("FPS", 12));
			p.Add(new CFtmDataPair("Flash", 13));
			p.Add(new CFtmDataPair("Red Eye Reduction", 14));
			p.Add(new CFtmDataPair("Nightshot Mode", 15));
			p.Add(new CFtmDataPair("Reflect", 16));
			p.Add(new CFtmDataPair("Preview Mode", 17));
            p.Add(new CFtmDataPair("Antibanding", 18));
            /* new in API Ver3 */
            p.Add(new CFtmDataPair("Thumbnail Width", 19));
            p.Add(new CFtmDataPair("Thumbnail Height", 20));
            p.Add(new CFtmDataPair("Thumbnail Quality", 21));

            // The same list object is passed to both the Set Params and Get Params combos, so they
            // offer identical IDs.
            ComboDataBind(this.cboParamID, p);
			ComboDataBind(this.cboGetParamId, p);
			
			//
			// Take Picture and Encode - Format
			//
			ArrayList p1 = new ArrayList();
			// Don't change the sequence.
			p1.Add(new CFtmDataPair("Raw", 0));
			// Value 1 is JPEG, matching the Tag of 1 given to cboFormat in
			// ConfigTakePictureAndEncode.
			p1.Add(new CFtmDataPair("JPEG", 1));
			ComboDataBind(this.cboFormat, p1);

		}

		private void ConfigCameraServicesStart()
		{
			// No inputs or outputs are bound, so this action carries only the command name.
			ftmAction action = new ftmAction(this);
			action.apiTestName = "QLIB_FTM_CAMERA_START";
			action.testBriefDesp = "Starts the camera services. The power to the sensor is turned on and set to the power-up state for operation. The sensor and the device driver are initialized. Setting picture dimensions and taking pictures cannot happen until this command is executed.";

			ArrayList p = new ArrayList();
			p.Add(action);

			// Actions2Button attaches the action list to the button; the same pattern is used by
			// every button section below.
			Actions2Button(p, this.bnStart);
		}

		private void ConfigCameraServicesStop()
		{
			// Like Start, this action has no bound data.
			ftmAction action = new ftmAction(this);
			action.apiTestName = "QLIB_FTM_CAMERA_STOP";
			action.testBriefDesp = "Terminates the camera services. The power sensor is turned off. This command also de-allocates the memory heap allocated for picture storage.";

			ArrayList p = new ArrayList();
			p.Add(action);

			Actions2Button(p, this.bnStop);
		}

		private void ConfigSetParams()
		{
			// Registered under the control's Name so the control can be looked up by that string
			// key.
			ctrlTable.Add(this.cboParamID.Name, this.cboParamID);
			ctrlTable.Add(this.txtParamValue.Name, this.txtParamValue);
			// Starting selection is ID 17 (Preview Mode) with value "0".
			this.cboParamID.Tag = 17; /* Preview Mode */
			this.txtParamValue.Tag = "0";

			ftmAction action = new ftmAction(this);
			// The ID is sent as FTM_USHORT and the value as FTM_ULONG; the ID input is added
			// first, then the value.
			ftmCtrlData ctrlData1 = new ftmCtrlData(this.cboParamID, FTMDATASIZE.FTM_USHORT);
			ftmCtrlData ctrlData2 = new ftmCtrlData(this.txtParamValue, FTMDATASIZE.FTM_ULONG);

			action.addInput(ctrlData1);
			action.addInput(ctrlData2);
			action.apiTestName = "QLIB_FTM_CAMERA_SET_PARM";
			action.testBriefDesp = "Sets the operational parameters of the camera sensor.";

			ArrayList p = new ArrayList();
			p.Add(action);

			Actions2Button(p, this.bnSetParam);
		}

		private void ConfigSetDimensions()
		{
			// All four dimension controls are registered, including the recommended-size combo.
			ctrlTable.Add(this.txtPicWidth.Name, this.txtPicWidth);
			ctrlTable.Add(this.txtPicHeight.Name, this.txtPicHeight);
			ctrlTable.Add(this.txtLCDWidth.Name, this.txtLCDWidth);
            ctrlTable.Add(this.cboRecommendedDimension.Name, this.cboRecommendedDimension);
            
            //
            // Set Picture Width to 48 and Height to 80
            //
            this.txtPicWidth.Tag = "48";
			this.txtPicHeight.Tag = "80";

            //
            // Recommended Dimension
            //
            ArrayList s = new ArrayList();
            // The number is the position in the list, so entry 0, "48 x 80", matches the 48 and 80
            // Tag defaults above.
            s.Add(new CFtmDataPair("48 x 80", 0));
            s.Add(new CFtmDataPair("160 x 120", 1));
            s.Add(new CFtmDataPair("176 x 144", 2));
            s.Add(new CFtmDataPair("320 x 240", 3));
            s.Add(new CFtmDataPair("352 x 288", 4));
            s.Add(new CFtmDataPair("640 x 480", 5));
            s.Add(new CFtmDataPair("1024 x 768", 6));
            s.Add(new CFtmDataPair("1280 x 968", 7));
            s.Add(new CFtmDataPair("1280 x 1024", 8));
            s.Add(new CFtmDataPair("1600 x 1200", 9));

            ComboDataBind(this.cboRecommendedDimension, s);


            // Despite its name, this binding wraps the dimension combo and sends its selected
            // value as a single FTM_UCHAR.
            ftmCtrlData getPicWidth = new ftmCtrlData(this.cboRecommendedDimension, FTMDATASIZE.FTM_UCHAR);
            ftmCtrlData getRecomPicWidth = new ftmCtrlData(this.txtPicWidth, FTMDATASIZE.FTM_USHORT);
            ftmCtrlData getRecomPicHeight = new ftmCtrlData(this.txtPicHeight, FTMDATASIZE.FTM_USHORT);

            ftmAction getAction = new ftmAction(this);
            getAction.addInput(getPicWidth);
            // The recommended width and height returned by the query are written into txtPicWidth
            // and txtPicHeight.
            getAction.addOutput(getRecomPicWidth);
            getAction.addOutput(getRecomPicHeight);
            
            getAction.apiTestName = "QMCC_Camera_Get_Recommended_Settings";
            getAction.testBriefDesp = "Gets the recommended settings";
            
            ArrayList q = new ArrayList();
            q.Add(getAction);

            // The query is attached to the combo box rather than to a button.
            Actions2ComboBox(q, cboRecommendedDimension);

            //
            // Set Dimension
            //
            ftmCtrlData ctrlData3 = new ftmCtrlData(this.txtLCDWidth, FTMDATASIZE.FTM_USHORT);

            ftmAction action = new ftmAction(this);
			// The same two ftmCtrlData objects used as outputs of the query are reused here as
			// inputs. Whatever the query wrote into the width and height boxes, or whatever the
			// user typed there, is what Set Dimensions sends, in the order width, height, then LCD
			// width.
			action.addInput(getRecomPicWidth);
			action.addInput(getRecomPicHeight);
            action.addInput(ctrlData3);

			action.apiTestName = "QLIB_FTM_CAMERA_SET_DIMENSIONS";
			action.testBriefDesp = "Sets the picture dimensions. The picture width is the horizontal width of the picture in number of pixels and the picture height is the vertical height of the picture in number of lines. The Camera Start command must be executed before using this command.";

			ArrayList p = new ArrayList();
			p.Add(action);

			Actions2Button(p, this.bnSetDimensions);
		}

		private void ConfigPreviewStart()
		{
			ftmAction action = new ftmAction(this);
			action.apiTestName = "QLIB_FTM_CAMERA_START_PREVIEW";
			// The description text states the required order: preview start is needed after each
			// Camera Start or Set Dimensions.
			action.testBriefDesp = "Enters the preview state of camera services. This command must be executed each time the Camera Start or the Camera Set Dimensions command is called.";

			ArrayList p = new ArrayList();
			p.Add(action);

			Actions2Button(p, this.bnPreviewStart);
		}

		private void ConfigPreviewStop()
		{
			ftmAction action = new ftmAction(this);
			action.apiTestName = "QLIB_FTM_CAMERA_STOP_PREVIEW";
			// Per its description, this must come after Start Preview and before Take Picture.
			action.testBriefDesp = "Exits the preview state of camera services. This command must be executed after Camera Start Preview command and before a picture is taken.";

			ArrayList p = new ArrayList();
			p.Add(action);

			Actions2Button(p, this.bnPreviewStop);
		}

		private void ConfigTakePictureAndEncode()
		{
			ctrlTable.Add(this.cboFormat.Name, this.cboFormat);
			ctrlTable.Add(this.txtQuality.Name, this.txtQuality);
			ctrlTable.Add(this.txtData.Name, this.txtData);
			// Starts on JPEG with quality 90, inside the 1 to 99 range shown on the label.
			this.cboFormat.Tag = 1; // 0x0: Raw  0x1: JPEG
			this.txtQuality.Tag = "90";

			ftmAction action = new ftmAction(this);
			// Inputs go quality first, then format. The data size comes back as an output into the
			// read-only txtData.
			ftmCtrlData ctrlData1 = new ftmCtrlData(this.txtQuality, FTMDATASIZE.FTM_ULONG);
			ftmCtrlData ctrlData2 = new ftmCtrlData(this.cboFormat, FTMDATASIZE.FTM_USHORT);
			ftmCtrlData ctrlData3 = new ftmCtrlData(this.txtData, FTMDATASIZE.FTM_ULONG);

			action.addInput(ctrlData1);
			action.addInput(ctrlData2);
			action.addOutput(ctrlData3);
			action.apiTestName = "QLIB_FTM_CAMERA_TAKE_PICTURE_AND_ENCODE";
			action.testBriefDesp = "Takes the picture, encodes the picture, and saves it in the phone’s allocated memory heap.";

			ArrayList p = new ArrayList();
			p.Add(action);

			Actions2Button(p, this.bnTakePicAndEncode);
            // A second Click handler is added alongside the one from Actions2Button; it copies
            // txtData into the entire-picture sub-page.
            this.bnTakePicAndEncode.Click += new EventHandler(bnTakePicAndEncode_Click);
		}

		private void ConfigGetParams()
		{
			ctrlTable.Add(this.cboGetParamId.Name, this.cboGetParamId);
			ctrlTable.Add(this.txtMin.Name, this.txtMin);
			ctrlTable.Add(this.txtMax.Name, this.txtMax);
			ctrlTable.Add(this.txtStep.Name, this.txtStep);
			ctrlTable.Add(this.txtDefault.Name, this.txtDefault);
			ctrlTable.Add(this.txtCurrent.Name, this.txtCurrent);


			ftmAction action = new ftmAction(this);
			// One input (the parameter ID as FTM_USHORT) and five FTM_ULONG outputs, added in the
			// order min, max, step, default, current.
			ftmCtrlData ctrlData1 = new ftmCtrlData(this.cboGetParamId, FTMDATASIZE.FTM_USHORT);
			ftmCtrlData ctrlData2 = new ftmCtrlData(this.txtMin, FTMDATASIZE.FTM_ULONG);
			ftmCtrlData ctrlData3 = new ftmCtrlData(this.txtMax, FTMDATASIZE.FTM_ULONG);
			ftmCtrlData ctrlData4 = new ftmCtrlData(this.txtStep, FTMDATASIZE.FTM_ULONG);
            ftmCtrlData ctrlData5 = new ftmCtrlData(this.txtDefault, FTMDATASIZE.FTM_ULONG);
            ftmCtrlData ctrlData6 = new ftmCtrlData(this.txtCurrent, FTMDATASIZE.FTM_ULONG);

			action.addInput(ctrlData1);
			action.addOutput(ctrlData2);
			action.addOutput(ctrlData3);
			action.addOutput(ctrlData4);
			action.addOutput(ctrlData5);
			action.addOutput(ctrlData6);
			action.apiTestName = "QLIB_FTM_CAMERA_GET_PARM";
			action.testBriefDesp = "Retrieves the operational parameters of the camera sensor.";

			ArrayList p = new ArrayList();
			p.Add(action);

			Actions2Button(p, this.bnGetParams);
		}

		private void ConfigGetSensorInfo()
		{
			ctrlTable.Add(this.txtWidth.Name, this.txtWidth);
			ctrlTable.Add(this.txtHeight.Name, this.txtHeight);
			ctrlTable.Add(this.txtFPS.Name, this.txtFPS);
			ctrlTable.Add(this.txtRotationSensing.Name, this.txtRotationSensing);
			ctrlTable.Add(this.txtDefaultRotation.Name, this.txtDefaultRotation);
			ctrlTable.Add(this.txtDefaultOrientation.Name, this.txtDefaultOrientation);


			ftmAction action = new ftmAction(this);
			// This call takes no inputs and fills six read-only boxes. Every output is FTM_USHORT
			// except rotation sensing, which is a single FTM_UCHAR.
			ftmCtrlData ctrlData1 = new ftmCtrlData(this.txtWidth, FTMDATASIZE.FTM_USHORT);
			ftmCtrlData ctrlData2 = new ftmCtrlData(this.txtHeight, FTMDATASIZE.FTM_USHORT);
			ftmCtrlData ctrlData3 = new ftmCtrlData(this.txtFPS, FTMDATASIZE.FTM_USHORT);
			ftmCtrlData ctrlData4 = new ftmCtrlData(this.txtRotationSensing, FTMDATASIZE.FTM_UCHAR);
			ftmCtrlData ctrlData5 = new ftmCtrlData(this.txtDefaultRotation, FTMDATASIZE.FTM_USHORT);
			ftmCtrlData ctrlData6 = new ftmCtrlData(this.txtDefaultOrientation, FTMDATASIZE.FTM_USHORT);

			action.addOutput(ctrlData1);
			action.addOutput(ctrlData2);
			action.addOutput(ctrlData3);
			action.addOutput(ctrlData4);
			action.addOutput(ctrlData5);
			action.addOutput(ctrlData6);
			action.apiTestName = "QLIB_FTM_CAMERA_GET_INFO";
			action.testBriefDesp = "Retrieves camera information such as the sensor width, height, rotation and orientation.";

			ArrayList p = new ArrayList();
			p.Add(action);

			Actions2Button(p, this.bnGetSensorInfo);
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			// Managed components are released only when disposing is true; the base class is
			// disposed in both cases.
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
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.bnPreviewStart = new System.Windows.Forms.Button();
            this.bnPreviewStop = new System.Windows.Forms.Button();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.bnStart = new System.Windows.Forms.Button();
            this.bnStop = new System.Windows.Forms.Button();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.label1 = new System.Windows.Forms.Label();
            this.txtParamValue = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.bnSetParam = new System.Windows.Forms.Button();
            this.cboParamID = new System.Windows.Forms.ComboBox();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.label9 = new System.Windows.Forms.Label();
            this.cboRecommendedDimension = new System.Windows.Forms.ComboBox();
            this.label5 = new System.Windows.Forms.Label();
            this.txtPicWidth = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.txtLCDWidth = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.txtPicHeight = new System.Windows.Forms.TextBox();
            this.bnSetDimensions = new System.Windows.Forms.Button();
            this.groupBox5 = new System.Windows.Forms.GroupBox();
            this.label8 = new System.Windows.Forms.Label();
            this.txtData = new System.Windows.Forms.TextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.txtQuality = new System.Windows.Forms.TextBox();
            this.label7 = new System.Windows.Forms.Label();
            this.bnTakePicAndEncode = new System.Windows.Forms.Button();
            this.cboFormat = new System.Windows.Forms.ComboBox();
            this.groupBox7 = new System.Windows.Forms.GroupBox();
            this.label17 = new System.Windows.Forms.Label();
            this.txtMin = new System.Windows.Forms.TextBox();
            this.label16 = new System.Windows.Forms.Label();
            this.txtCurrent = new System.Windows.Forms.TextBox();
            this.label15 = new System.Windows.Forms.Label();
            this.txtStep = new System.Windows.Forms.TextBox();
            this.label13 = new System.Windows.Forms.Label();
            this.txtDefault = new System.Windows.Forms.TextBox();
            this.label12 = new System.Windows.Forms.Label();
            this.txtMax = new System.Windows.Forms.TextBox();
            this.label14 = new System.Windows.Forms.Label();
            this.bnGetParams = new System.Windows.Forms.Button();
            this.cboGetParamId = new System.Windows.Forms.ComboBox();
            this.groupBox8 = new System.Windows.Forms.GroupBox();
            this.label23 = new System.Windows.Forms.Label();
            this.txtWidth = new System.Windows.Forms.TextBox();
            this.label18 = new System.Windows.Forms.Label();
            this.txtHeight = new System.Windows.Forms.TextBox();
            this.label19 = new System.Windows.Forms.Label();
            this.txtDefaultOrientation = new System.Windows.Forms.TextBox();
            this.label20 = new System.Windows.Forms.Label();
            this.txtRotationSensing = new System.Windows.Forms.TextBox();
            this.label21 = new System.Windows.Forms.Label();
            this.txtDefaultRotation = new System.Windows.Forms.TextBox();
            this.label22 = new System.Windows.Forms.Label();
            this.txtFPS = new System.Windows.Forms.TextBox();
            this.bnGetSensorInfo = new System.Windows.Forms.Button();
            this.groupBox6 = new System.Windows.Forms.GroupBox();
            this.pageCameraSetSensorID1 = new pageCameraSetSensorID();
            this.groupBox9 = new System.Windows.Forms.GroupBox();
            this.pageCameraGetEntirePicture1 = new pageCameraGetEntirePicture();
            this.groupBox4.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.groupBox5.SuspendLayout();
            this.groupBox7.SuspendLayout();
            this.groupBox8.SuspendLayout();
            this.groupBox6.SuspendLayout();
            this.groupBox9.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox4
            // 
            this.groupBox4.Controls.Add(this.bnPreviewStart);
            this.groupBox4.Controls.Add(this.bnPreviewStop);
            this.groupBox4.Location = new System.Drawing.Point(8, 472);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Size = new System.Drawing.Size(208, 80);
            this.groupBox4.TabIndex = 4;
            this.groupBox4.TabStop = false;
            this.groupBox4.Text = "Preview";
            // 
            // bnPreviewStart
            // 
            this.bnPreviewStart.Location = new System.Drawing.Point(8, 24);
            this.bnPreviewStart.Name = "bnPreviewStart";
            this.bnPreviewStart.Size = new System.Drawing.Size(110, 20);
            this.bnPreviewStart.TabIndex = 0;
            this.bnPreviewStart.Text = "Start";
            // 
            // bnPreviewStop
            // 
            this.bnPreviewStop.Location = new System.Drawing.Point(8, 48);
            this.bnPreviewStop.Name = "bnPreviewStop";
            this.bnPreviewStop.Size = new System.Drawing.Size(110, 20);
            this.bnPreviewStop.TabIndex = 1;
            this.bnPreviewStop.Text = "Stop";
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.bnStart);
            this.groupBox1.Controls.Add(this.bnStop);
            this.groupBox1.Location = new System.Drawing.Point(8, 112);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(208, 80);
            this.groupBox1.TabIndex = 1;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Camera Services";
            // 
            // bnStart
            // 
            this.bnStart.Location = new System.Drawing.Point(8, 24);
            this.bnStart.Name = "bnStart";
            this.bnStart.Size = new System.Drawing.Size(110, 20);
            this.bnStart.TabIndex = 0;
            this.bnStart.Text = "Start";
            // 
            // bnStop
            // 
            this.bnStop.Location = new System.Drawing.Point(8, 48);
            this.bnStop.Name = "bnStop";
            this.bnStop.Size = new System.Drawing.Size(110, 20);
            this.bnStop.TabIndex = 1;
            this.bnStop.Text = "Stop";
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.label1);
            this.groupBox2.Controls.Add(this.txtParamValue);
            this.groupBox2.Controls.Add(this.label2);
            this.groupBox2.Controls.Add(this.bnSetParam);
            this.groupBox2.Controls.Add(this.cboParamID);
            this.groupBox2.Location = new System.Drawing.Point(8, 200);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(208, 104);
            this.groupBox2.TabIndex = 2;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Set Params";
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(112, 44);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(48, 16);
            this.label1.TabIndex = 13;
            this.label1.Text = "Value";
            // 
            // txtParamValue
            // 
            this.txtParamValue.Location = new System.Drawing.Point(8, 42);
            this.txtParamValue.Name = "txtParamValue";
            this.txtParamValue.TabIndex = 1;
            this.txtParamValue.Text = "";
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(152, 18);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(52, 16);
            this.label2.TabIndex = 11;
            this.label2.Text = "Param ID";
            // 
            // bnSetParam
            // 
            this.bnSetParam.Location = new System.Drawing.Point(8, 72);
            this.bnSetParam.Name = "bnSetParam";
            this.bnSetParam.Size = new System.Drawing.Size(110, 20);
            this.bnSetParam.TabIndex = 2;
            this.bnSetParam.Text = "Set Param";
            // 
            // cboParamID
            // 
            this.cboParamID.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboParamID.Location = new System.Drawing.Point(8, 16);
            this.cboParamID.Name = "cboParamID";
            this.cboParamID.Size = new System.Drawing.Size(144, 21);
            this.cboParamID.TabIndex = 0;
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.label9);
            this.groupBox3.Controls.Add(this.cboRecommendedDimension);
            this.groupBox3.Controls.Add(this.label5);
            this.groupBox3.Controls.Add(this.txtPicWidth);
            this.groupBox3.Controls.Add(this.label4);
            this.groupBox3.Controls.Add(this.txtLCDWidth);
            this.groupBox3.Controls.Add(this.label3);
            this.groupBox3.Controls.Add(this.txtPicHeight);
            this.groupBox3.Controls.Add(this.bnSetDimensions);
            this.groupBox3.Location = new System.Drawing.Point(8, 312);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(208, 152);
            this.groupBox3.TabIndex = 3;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "Set Dimensions";
            // 
            // label9
            // 
            this.label9.Location = new System.Drawing.Point(112, 18);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(88, 16);
            this.label9.TabIndex = 19;
            this.label9.Text = "Recommended";
            // 
            // cboRecommendedDimension
            // 
            this.cboRecommendedDimension.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboRecommendedDimension.Location = new System.Drawing.Point(8, 16);
            this.cboRecommendedDimension.Name = "cboRecommendedDimension";
            this.cboRecommendedDimension.Size = new System.Drawing.Size(100, 21);
            this.cboRecommendedDimension.TabIndex = 0;
            // 
            // label5
            // 
            this.label5.Location = new System.Drawing.Point(112, 42);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(64, 16);
            this.label5.TabIndex = 17;
            this.label5.Text = "Pic Width";
            // 
            // txtPicWidth
            // 
            this.txtPicWidth.Location = new System.Drawing.Point(8, 40);
            this.txtPicWidth.Name = "txtPicWidth";
            this.txtPicWidth.TabIndex = 1;
            this.txtPicWidth.Text = "";
            // 
            // label4
            // 
            this.label4.Location = new System.Drawing.Point(112, 90);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(64, 16);
            this.label4.TabIndex = 15;
            this.label4.Text = "LCD Width";
            // 
            // txtLCDWidth
            // 
            this.txtLCDWidth.Location = new System.Drawing.Point(8, 88);
            this.txtLCDWidth.Name = "txtLCDWidth";
            this.txtLCDWidth.TabIndex = 3;
            this.txtLCDWidth.Text = "";
            // 
            // label3
            // 
            this.label3.Location = new System.Drawing.Point(112, 66);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(64, 16);
            this.label3.TabIndex = 13;
            this.label3.Text = "Pic Height";
            // 
            // txtPicHeight
            // 
            this.txtPicHeight.Location = new System.Drawing.Point(8, 64);
            this.txtPicHeight.Name = "txtPicHeight";
            this.txtPicHeight.TabIndex = 2;
            this.txtPicHeight.Text = "";
            // 
            // bnSetDimensions
            // 
            this.bnSetDimensions.Location = new System.Drawing.Point(8, 120);
            this.bnSetDimensions.Name = "bnSetDimensions";
            this.bnSetDimensions.Size = new System.Drawing.Size(110, 20);
            this.bnSetDimensions.TabIndex = 4;
            this.bnSetDimensions.Text = "Set Dimensions";
            // 
            // groupBox5
            // 
            this.groupBox5.Controls.Add(this.label8);
            this.groupBox5.Controls.Add(this.txtData);
            this.groupBox5.Controls.Add(this.label6);
            this.groupBox5.Controls.Add(this.txtQuality);
            this.groupBox5.Controls.Add(this.label7);
            this.groupBox5.Controls.Add(this.bnTakePicAndEncode);
            this.groupBox5.Controls.Add(this.cboFormat);
            this.groupBox5.Location = new System.Drawing.Point(8, 560);
            this.groupBox5.Name = "groupBox5";
            this.groupBox5.Size = new System.Drawing.Size(208, 128);
            this.groupBox5.TabIndex = 5;
            this.groupBox5.TabStop = false;
            this.groupBox5.Text = "Take Picture and Encode";
            // 
            // label8
            // 
            this.label8.Location = new System.Drawing.Point(112, 70);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(64, 16);
            this.label8.TabIndex = 15;
            this.label8.Text = "Data Size";
            // 
            // txtData
            // 
            this.txtData.Location = new System.Drawing.Point(8, 68);
            this.txtData.Name = "txtData";
            this.txtData.ReadOnly = true;
            this.txtData.TabIndex = 2;
            this.txtData.Text = "";
            // 
            // label6
            // 
            this.label6.Location = new System.Drawing.Point(112, 44);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(72, 16);
            this.label6.TabIndex = 13;
            this.label6.Text = "Quality(1-99)";
            // 
            // txtQuality
            // 
            this.txtQuality.Location = new System.Drawing.Point(8, 42);
            this.txtQuality.Name = "txtQuality";
            this.txtQuality.TabIndex = 1;
            this.txtQuality.Text = "";
            // 
            // label7
            // 
            this.label7.Location = new System.Drawing.Point(112, 18);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(56, 16);
            this.label7.TabIndex = 11;
            this.label7.Text = "Format";
            // 
            // bnTakePicAndEncode
            // 
            this.bnTakePicAndEncode.Location = new System.Drawing.Point(8, 96);
            this.bnTakePicAndEncode.Name = "bnTakePicAndEncode";
            this.bnTakePicAndEncode.Size = new System.Drawing.Size(110, 20);
            this.bnTakePicAndEncode.TabIndex = 3;
            this.bnTakePicAndEncode.Text = "Take Picture";
            // 
            // cboFormat
            // 
            this.cboFormat.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboFormat.Location = new System.Drawing.Point(8, 16);
            this.cboFormat.Name = "cboFormat";
            this.cboFormat.Size = new System.Drawing.Size(100, 21);
            this.cboFormat.TabIndex = 0;
            // 
            // groupBox7
            // 
            this.groupBox7.Controls.Add(this.label17);
            this.groupBox7.Controls.Add(this.txtMin);
            this.groupBox7.Controls.Add(this.label16);
            this.groupBox7.Controls.Add(this.txtCurrent);
            this.groupBox7.Controls.Add(this.label15);
            this.groupBox7.Controls.Add(this.txtStep);
            this.groupBox7.Controls.Add(this.label13);
            this.groupBox7.Controls.Add(this.txtDefault);
            this.groupBox7.Controls.Add(this.label12);
            this.groupBox7.Controls.Add(this.txtMax);
            this.groupBox7.Controls.Add(this.label14);
            this.groupBox7.Controls.Add(this.bnGetParams);
            this.groupBox7.Controls.Add(this.cboGetParamId);
            this.groupBox7.Location = new System.Drawing.Point(224, 200);
            this.groupBox7.Name = "groupBox7";
            this.groupBox7.Size = new System.Drawing.Size(360, 264);
            this.groupBox7.TabIndex = 7;
            this.groupBox7.TabStop = false;
            this.groupBox7.Text = "Get Params";
            // 
            // label17
            // 
            this.label17.Location = new System.Drawing.Point(112, 43);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(64, 16);
            this.label17.TabIndex = 23;
            this.label17.Text = "Min";
            // 
            // txtMin
            // 
            this.txtMin.Location = new System.Drawing.Point(8, 41);
            this.txtMin.Name = "txtMin";
            this.txtMin.ReadOnly = true;
            this.txtMin.TabIndex = 1;
            this.txtMin.Text = "";
            // 
            // label16
            // 
            this.label16.Location = new System.Drawing.Point(112, 140);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(64, 16);
            this.label16.TabIndex = 21;
            this.label16.Text = "Current";
            // 
            // txtCurrent
            // 
            this.txtCurrent.Location = new System.Drawing.Point(8, 138);
            this.txtCurrent.Name = "txtCurrent";
            this.txtCurrent.ReadOnly = true;
            this.txtCurrent.TabIndex = 5;
            this.txtCurrent.Text = "";
            // 
            // label15
            // 
            this.label15.Location = new System.Drawing.Point(112, 91);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(64, 16);
            this.label15.TabIndex = 19;
            this.label15.Text = "Step";
            // 
            // txtStep
            // 
            this.txtStep.Location = new System.Drawing.Point(8, 89);
            this.txtStep.Name = "txtStep";
            this.txtStep.ReadOnly = true;
            this.txtStep.TabIndex = 3;
            this.txtStep.Text = "";
            // 
            // label13
            // 
            this.label13.Location = new System.Drawing.Point(112, 115);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(64, 16);
            this.label13.TabIndex = 17;
            this.label13.Text = "Default";
            // 
            // txtDefault
            // 
            this.txtDefault.Location = new System.Drawing.Point(8, 113);
            this.txtDefault.Name = "txtDefault";
            this.txtDefault.ReadOnly = true;
            this.txtDefault.TabIndex = 4;
            this.txtDefault.Text = "";
            // 
            // label12
            // 
            this.label12.Location = new System.Drawing.Point(112, 67);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(64, 16);
            this.label12.TabIndex = 15;
            this.label12.Text = "Max";
            // 
            // txtMax
            // 
            this.txtMax.Location = new System.Drawing.Point(8, 65);
            this.txtMax.Name = "txtMax";
            this.txtMax.ReadOnly = true;
            this.txtMax.TabIndex = 2;
            this.txtMax.Text = "";
            // 
            // label14
            // 
            this.label14.Location = new System.Drawing.Point(154, 18);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(56, 16);
            this.label14.TabIndex = 11;
            this.label14.Text = "Param ID";
            // 
            // bnGetParams
            // 
            this.bnGetParams.Location = new System.Drawing.Point(8, 168);
            this.bnGetParams.Name = "bnGetParams";
            this.bnGetParams.Size = new System.Drawing.Size(110, 20);
            this.bnGetParams.TabIndex = 6;
            this.bnGetParams.Text = "Get Params";
            // 
            // cboGetParamId
            // 
            this.cboGetParamId.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboGetParamId.Location = new System.Drawing.Point(8, 16);
            this.cboGetParamId.Name = "cboGetParamId";
            this.cboGetParamId.Size = new System.Drawing.Size(144, 21);
            this.cboGetParamId.TabIndex = 0;
            // 
            // groupBox8
            // 
            this.groupBox8.Controls.Add(this.label23);
            this.groupBox8.Controls.Add(this.txtWidth);
            this.groupBox8.Controls.Add(this.label18);
            this.groupBox8.Controls.Add(this.txtHeight);
            this.groupBox8.Controls.Add(this.label19);
            this.groupBox8.Controls.Add(this.txtDefaultOrientation);
            this.groupBox8.Controls.Add(this.label20);
            this.groupBox8.Controls.Add(this.txtRotationSensing);
            this.groupBox8.Controls.Add(this.label21);
            this.groupBox8.Controls.Add(this.txtDefaultRotation);
            this.groupBox8.Controls.Add(this.label22);
            this.groupBox8.Controls.Add(this.txtFPS);
            this.groupBox8.Controls.Add(this.bnGetSensorInfo);
            this.groupBox8.Location = new System.Drawing.Point(224, 472);
            this.groupBox8.Name = "groupBox8";
            this.groupBox8.Size = new System.Drawing.Size(360, 216);
            this.groupBox8.TabIndex = 11;
            this.groupBox8.TabStop = false;
            this.groupBox8.Text = "Get Sensor Info";
            // 
            // label23
            // 
            this.label23.Location = new System.Drawing.Point(112, 18);
            this.label23.Name = "label23";
            this.label23.Size = new System.Drawing.Size(64, 16);
            this.label23.TabIndex = 25;
            this.label23.Text = "Width";
            // 
            // txtWidth
            // 
            this.txtWidth.Location = new System.Drawing.Point(8, 16);
            this.txtWidth.Name = "txtWidth";
            this.txtWidth.ReadOnly = true;
            this.txtWidth.TabIndex = 0;
            this.txtWidth.Text = "";
            // 
            // label18
            // 
            this.label18.Location = new System.Drawing.Point(112, 43);
            this.label18.Name = "label18";
            this.label18.Size = new System.Drawing.Size(64, 16);
            this.label18.TabIndex = 23;
            this.label18.Text = "Height";
            // 
            // txtHeight
            // 
            this.txtHeight.Location = new System.Drawing.Point(8, 41);
            this.txtHeight.Name = "txtHeight";
            this.txtHeight.ReadOnly = true;
            this.txtHeight.TabIndex = 1;
            this.txtHeight.Text = "";
            // 
            // label19
            // 
            this.label19.Location = new System.Drawing.Point(112, 139);
            this.label19.Name = "label19";
            this.label19.Size = new System.Drawing.Size(104, 16);
            this.label19.TabIndex = 21;
            this.label19.Text = "Default Orientation";
            // 
            // txtDefaultOrientation
            // 
            this.txtDefaultOrientation.Location = new System.Drawing.Point(8, 137);
            this.txtDefaultOrientation.Name = "txtDefaultOrientation";
            this.txtDefaultOrientation.ReadOnly = true;
            this.txtDefaultOrientation.TabIndex = 5;
            this.txtDefaultOrientation.Text = "";
            // 
            // label20
            // 
            this.label20.Location = new System.Drawing.Point(112, 91);
            this.label20.Name = "label20";
            this.label20.Size = new System.Drawing.Size(96, 16);
            this.label20.TabIndex = 19;
            this.label20.Text = "Rotation Sensing";
            // 
            // txtRotationSensing
            // 
            this.txtRotationSensing.Location = new System.Drawing.Point(8, 89);
            this.txtRotationSensing.Name = "txtRotationSensing";
            this.txtRotationSensing.ReadOnly = true;
            this.txtRotationSensing.TabIndex = 3;
            this.txtRotationSensing.Text = "";
            // 
            // label21
            // 
            this.label21.Location = new System.Drawing.Point(112, 115);
            this.label21.Name = "label21";
            this.label21.Size = new System.Drawing.Size(88, 16);
            this.label21.TabIndex = 17;
            this.label21.Text = "Default Rotation";
            // 
            // txtDefaultRotation
            // 
            this.txtDefaultRotation.Location = new System.Drawing.Point(8, 113);
            this.txtDefaultRotation.Name = "txtDefaultRotation";
            this.txtDefaultRotation.ReadOnly = true;
            this.txtDefaultRotation.TabIndex = 4;
            this.txtDefaultRotation.Text = "";
            // 
            // label22
            // 
            this.label22.Location = new System.Drawing.Point(112, 67);
            this.label22.Name = "label22";
            this.label22.Size = new System.Drawing.Size(88, 16);
            this.label22.TabIndex = 15;
            this.label22.Text = "Frames Per Sec";
            // 
            // txtFPS
            // 
            this.txtFPS.Location = new System.Drawing.Point(8, 65);
            this.txtFPS.Name = "txtFPS";
            this.txtFPS.ReadOnly = true;
            this.txtFPS.TabIndex = 2;
            this.txtFPS.Text = "";
            // 
            // bnGetSensorInfo
            // 
            this.bnGetSensorInfo.Location = new System.Drawing.Point(8, 167);
            this.bnGetSensorInfo.Name = "bnGetSensorInfo";
            this.bnGetSensorInfo.Size = new System.Drawing.Size(110, 20);
            this.bnGetSensorInfo.TabIndex = 6;
            this.bnGetSensorInfo.Text = "Get Sensor Info";
            // 
            // groupBox6
            // 
            this.groupBox6.Controls.Add(this.pageCameraSetSensorID1);
            this.groupBox6.Location = new System.Drawing.Point(8, 8);
            this.groupBox6.Name = "groupBox6";
            this.groupBox6.Size = new System.Drawing.Size(208, 96);
            this.groupBox6.TabIndex = 0;
            this.groupBox6.TabStop = false;
            this.groupBox6.Text = "Set Sensor ID";
            // 
            // pageCameraSetSensorID1
            // 
            this.pageCameraSetSensorID1.AutoScroll = true;
            this.pageCameraSetSensorID1.Location = new System.Drawing.Point(8, 16);
            this.pageCameraSetSensorID1.Name = "pageCameraSetSensorID1";
            this.pageCameraSetSensorID1.Size = new System.Drawing.Size(176, 72);
            this.pageCameraSetSensorID1.TabIndex = 0;
            // 
            // groupBox9
            // 
            this.groupBox9.Controls.Add(this.pageCameraGetEntirePicture1);
            this.groupBox9.Location = new System.Drawing.Point(224, 8);
            this.groupBox9.Name = "groupBox9";
            this.groupBox9.Size = new System.Drawing.Size(360, 184);
            this.groupBox9.TabIndex = 6;
            this.groupBox9.TabStop = false;
            this.groupBox9.Text = "Get Entire Picture";
            // 
            // pageCameraGetEntirePicture1
            // 
            this.pageCameraGetEntirePicture1.AutoScroll = true;
            this.pageCameraGetEntirePicture1.Location = new System.Drawing.Point(8, 16);
            this.pageCameraGetEntirePicture1.Name = "pageCameraGetEntirePicture1";
            this.pageCameraGetEntirePicture1.Size = new System.Drawing.Size(344, 136);
            this.pageCameraGetEntirePicture1.TabIndex = 0;
            // 
            // PageCameraManual
            // 
            this.Controls.Add(this.groupBox7);
            this.Controls.Add(this.groupBox8);
            this.Controls.Add(this.groupBox4);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.groupBox3);
            this.Controls.Add(this.groupBox5);
            this.Controls.Add(this.groupBox6);
            this.Controls.Add(this.groupBox9);
            this.Controls.Add(this.groupBox1);
            this.Name = "PageCameraManual";
            this.Size = new System.Drawing.Size(592, 696);
            this.groupBox4.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            this.groupBox2.ResumeLayout(false);
            this.groupBox3.ResumeLayout(false);
            this.groupBox5.ResumeLayout(false);
            this.groupBox7.ResumeLayout(false);
            this.groupBox8.ResumeLayout(false);
            this.groupBox6.ResumeLayout(false);
            this.groupBox9.ResumeLayout(false);
            this.ResumeLayout(false);

		}
		#endregion

		#endregion

        private void bnTakePicAndEncode_Click(object sender, EventArgs e)
        {
            // Looks up the key "txtDataSize" in the sub-page's ctrlTable. The cast to Control
            // yields null if nothing is registered under that key.
            Control picDataSize = (Control)pageCameraGetEntirePicture1.ctrlTable["txtDataSize"];
            if (picDataSize != null)
            {
                // Copies whatever text txtData holds when the handler runs. If the lookup found
                // nothing, the copy is skipped.
                picDataSize.Text = this.txtData.Text;
            }
        }
	}
}
