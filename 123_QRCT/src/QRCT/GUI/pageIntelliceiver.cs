/*
 * Builds the Intelliceiver test page out of six action groups. Each config method registers its
 * controls by Name in ctrlTable, fills its drop-downs with label/number pairs, and wraps the
 * controls in an ftmAction as typed inputs or outputs. It then sets the library API name and a
 * short description, and passes a one-action list to Actions2Button with the button that group
 * owns. The constructor must run InitializeComponent before any config method, because those
 * methods read the control fields it creates; called earlier, `cboPowerMode.Name` and the like
 * would throw NullReferenceException. The groups share ctrlTable and the page itself, which each
 * ftmAction receives in its constructor.
 */
using System;
using System.Collections;
using System.Windows.Forms;

using QRCT.ExternDevice;
using QRCT.ExternDevice.AMSS;
using QMSL_CS;

namespace QRCT.GUI
{
	public partial class pageIntelliceiver : genericTestApi
	{
		public pageIntelliceiver( ) {
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent( );

			// Set after the controls exist, though the title does not depend on them.
			testApiTitle = "Intelliceiver";

			// All control names registered below are distinct across the six methods, so their
			// call order only sets the order entries reach ctrlTable.
			configSetPowerMode( );
			configCalibrateDVGA( );
			configCalibrateLNA( );
			configCalibrateIM2( );
			configCalibrateIntelliceiver( );
			configCommitToNV( );
		}

		private void configSetPowerMode( ) {
			// The key is the designer-assigned Name ("cboPowerMode"), so renaming the control in
			// the designer changes the key as well.
			ctrlTable.Add( cboPowerMode.Name, cboPowerMode );
	
			ArrayList cboDataList = new ArrayList( );
			
			// Fills the list with numbers starting at 0; whether 32 itself is included is decided
			// by loadNumberSequenceIntoArraylist.
			loadNumberSequenceIntoArraylist( 0, 32, cboDataList );

			ComboDataBind( cboPowerMode, cboDataList );

			ftmAction ftmactSetPowerMode = new ftmAction( this );
			// The selected mode is declared as one unsigned byte, so the 0-based sequence fits
			// easily.
			ftmCtrlData ctrlPowerMode = new ftmCtrlData( cboPowerMode, FTMDATASIZE.FTM_UCHAR );
			// Only an input is attached; this action has no output control on the page.
			ftmactSetPowerMode.addInput( ctrlPowerMode );
			
			ftmactSetPowerMode.apiTestName = "QLIB_FTM_SET_RF_POWER_MODE";
			ftmactSetPowerMode.testBriefDesp = ""
				+ "Overrides the automatic IntelliCeiver Power mode decision. This setting will be lost "
				+ "when changing the channel with the FTM_SET_CHAN API, or when the phone is returned to "
				+ "Online mode.";

			ArrayList ftmactList = new ArrayList( );
			ftmactList.Add( ftmactSetPowerMode );

			// Actions2Button takes a list, here holding a single action, and ties it to the Set
			// Mode button.
			Actions2Button( ftmactList, bnSetPowerMode );
		}

		private void configCalibrateDVGA( ) {
			// The input text box and the read-only rich text box are registered alongside the
			// combo, so all three can be found by name.
			ctrlTable.Add( cboDVGAPath.Name, cboDVGAPath );
			ctrlTable.Add( txtDVGAInputPwr.Name, txtDVGAInputPwr );
			ctrlTable.Add( rtbDVGACalData.Name, rtbDVGACalData );

			ArrayList cbo1DataList = new ArrayList( );
			// The number in each pair matches its list position, 0 through 4; only the first two
			// entries carry descriptive labels.
			cbo1DataList.Add( new CFtmDataPair( "Primary(C0)", 0 ) );
			cbo1DataList.Add( new CFtmDataPair( "Secondary(C1)", 1 ) );
			cbo1DataList.Add( new CFtmDataPair( "(C2)", 2 ) );
			cbo1DataList.Add( new CFtmDataPair( "(C3)", 3 ) );
			cbo1DataList.Add( new CFtmDataPair( "(C4)", 4 ) );
	
			ComboDataBind( cboDVGAPath, cbo1DataList );
	
			ftmAction ftmactCalibrateDVGA = new ftmAction( this );
			ftmCtrlData ctrlDVGAPath = new ftmCtrlData( cboDVGAPath, FTMDATASIZE.FTM_UCHAR );
			// Input power is declared a signed short (range -32768 to 32767), unlike the
			// byte-sized path.
			ftmCtrlData ctrlPwrLevel = new ftmCtrlData( txtDVGAInputPwr, FTMDATASIZE.FTM_SHORT );
			// The rich text box is an output, read-only in the designer, meant to hold the string
			// the API returns.
			ftmCtrlData ctrlDVGACalData = new ftmCtrlData( rtbDVGACalData, FTMDATASIZE.FTM_STRING );
			ftmactCalibrateDVGA.addInput( ctrlDVGAPath );
			ftmactCalibrateDVGA.addInput( ctrlPwrLevel );
			// Inputs are attached path first, then power; the single output comes last.
			ftmactCalibrateDVGA.addOutput( ctrlDVGACalData );
			
			ftmactCalibrateDVGA.apiTestName = "QLIB_FTM_CDMA_API2_CALIBRATE_DVGA_Return_String";
			ftmactCalibrateDVGA.testBriefDesp = ""
				+ "This command calculates and returns the DVGA offset for the current channel of "
				+ "operation. This is a frequency-dependent API, and the DVGA offset returned will be "
				+ "automatically associated\twith the correct bin in the channel list.";

			ArrayList ftmactList = new ArrayList( );
			ftmactList.Add( ftmactCalibrateDVGA );

			Actions2Button( ftmactList, bnCalDVGA );
		}

		private void configCalibrateLNA( ) {
			ctrlTable.Add( cboLNAPath.Name, cboLNAPath );
			// The gain-step combo is the extra control that separates this group from the DVGA
			// one.
			ctrlTable.Add( cboLNAGainStep.Name, cboLNAGainStep );
			ctrlTable.Add( txtLNAInputPwr.Name, txtLNAInputPwr );
			ctrlTable.Add( rtbLNACalData.Name, rtbLNACalData );

			ArrayList cbo1DataList = new ArrayList( );
			cbo1DataList.Add( new CFtmDataPair( "Primary(C0)", 0 ) );
			cbo1DataList.Add( new CFtmDataPair( "Secondary(C1)", 1 ) );
			cbo1DataList.Add( new CFtmDataPair( "(C2)", 2 ) );
			cbo1DataList.Add( new CFtmDataPair( "(C3)", 3 ) );
			cbo1DataList.Add( new CFtmDataPair( "(C4)", 4 ) );
	
			ComboDataBind( cboLNAPath, cbo1DataList );
	
			ArrayList cbo2DataList = new ArrayList( );
			// Gain steps are labelled by ordinal word but carry 0-based numbers: "First" is 0,
			// "Fourth" is 3.
			cbo2DataList.Add( new CFtmDataPair( "First", 0 ) );
			cbo2DataList.Add( new CFtmDataPair( "Second", 1 ) );
			cbo2DataList.Add( new CFtmDataPair( "Third", 2 ) );
			cbo2DataList.Add( new CFtmDataPair( "Fourth", 3 ) );
	
			ComboDataBind( cboLNAGainStep, cbo2DataList );

			ftmAction ftmactCalibrateLNA = new ftmAction( this );
			ftmCtrlData ctrlLNAPath = new ftmCtrlData( cboLNAPath, FTMDATASIZE.FTM_UCHAR );
			ftmCtrlData ctrlPwrLevel = new ftmCtrlData( txtLNAInputPwr, FTMDATASIZE.FTM_SHORT );
			// The gain step is declared as an unsigned byte, like the path.
			ftmCtrlData ctrlGainStatus = new ftmCtrlData( cboLNAGainStep, FTMDATASIZE.FTM_UCHAR );
			ftmCtrlData ctrlLNACalData = new ftmCtrlData( rtbLNACalData, FTMDATASIZE.FTM_STRING );
			ftmactCalibrateLNA.addInput( ctrlLNAPath );
			ftmactCalibrateLNA.addInput( ctrlPwrLevel );
			// The gain step is attached after input power, although it sits above the power box on
			// the form.
			ftmactCalibrateLNA.addInput( ctrlGainStatus );
			ftmactCalibrateLNA.addOutput( ctrlLNACalData );
			
			ftmactCalibrateLNA.apiTestName = "QLIB_FTM_CDMA_API2_CALIBRATE_LNA_Return_String";
			ftmactCalibrateLNA.testBriefDesp = ""
				+ "This command calculates and returns the LNA offset for a particular gain state for the current\t"
				+ "channel of operation. This is a frequency-dependent API, and the LNA offset returned "
				+ "will be automatically associated with the correct bin in the channel list.";

			ArrayList ftmactList = new ArrayList( );
			ftmactList.Add( ftmactCalibrateLNA );

			Actions2Button( ftmactList, bnCalLNA );
		}

		private void configCalibrateIM2( ) {
			ctrlTable.Add( cboIM2Path.Name, cboIM2Path );
			ctrlTable.Add( txtIM2Suppression.Name, txtIM2Suppression );
			ctrlTable.Add( rtbIM2CalData.Name, rtbIM2CalData );

			// The path list is built again rather than shared, so each combo is bound to its own
			// ArrayList instance.
			ArrayList cboDataList = new ArrayList( );
			cboDataList.Add( new CFtmDataPair( "Primary(C0)", 0 ) );
			cboDataList.Add( new CFtmDataPair( "Secondary(C1)", 1 ) );
			cboDataList.Add( new CFtmDataPair( "(C2)", 2 ) );
			cboDataList.Add( new CFtmDataPair( "(C3)", 3 ) );
			cboDataList.Add( new CFtmDataPair( "(C4)", 4 ) );
	
			ComboDataBind( cboIM2Path, cboDataList );
	
			ftmAction ftmactCalibrateIM2 = new ftmAction( this );
			ftmCtrlData ctrlIM2Path = new ftmCtrlData( cboIM2Path, FTMDATASIZE.FTM_UCHAR );
			// The suppression box is declared an unsigned short and is attached as an output
			// below, matching its read-only setting in the designer.
			ftmCtrlData ctrlIM2Suppr = new ftmCtrlData( txtIM2Suppression, FTMDATASIZE.FTM_USHORT );
			ftmCtrlData ctrlIM2CalData = new ftmCtrlData( rtbIM2CalData, FTMDATASIZE.FTM_STRING );
			ftmactCalibrateIM2.addInput( ctrlIM2Path );
			// Unlike the DVGA, LNA and Intelliceiver groups, this action takes only the path as
			// input and returns two outputs.
			ftmactCalibrateIM2.addOutput( ctrlIM2Suppr );
			ftmactCalibrateIM2.addOutput( ctrlIM2CalData );
			
			ftmactCalibrateIM2.apiTestName = "QLIB_FTM_CDMA_API2_CALIBRATE_IM2_Return_String";
			ftmactCalibrateIM2.testBriefDesp = ""
				+ "This command returns the optimum IM2 value for the current band. This is a\t"
				+ "frequency-independent calibration item.";

			ArrayList ftmactList = new ArrayList( );
			ftmactList.Add( ftmactCalibrateIM2 );

			Actions2Button( ftmactList, bnCalIM2 );

		}

		private void configCalibrateIntelliceiver( ) {
			ctrlTable.Add( cboIntelliceiverPath.Name, cboIntelliceiverPath );
			ctrlTable.Add( txtIntellInputPwr.Name, txtIntellInputPwr );
			ctrlTable.Add( rtbIntelliCalData.Name, rtbIntelliCalData );

			ArrayList cbo1DataList = new ArrayList( );
			cbo1DataList.Add( new CFtmDataPair( "Primary(C0)", 0 ) );
			cbo1DataList.Add( new CFtmDataPair( "Secondary(C1)", 1 ) );
			cbo1DataList.Add( new CFtmDataPair( "(C2)", 2 ) );
			cbo1DataList.Add( new CFtmDataPair( "(C3)", 3 ) );
			cbo1DataList.Add( new CFtmDataPair( "(C4)", 4 ) );
	
			ComboDataBind( cboIntelliceiverPath, cbo1DataList );

			ftmAction ftmactCalibrateIntelliceiverIP2 = new ftmAction( this );
			// The controls follow the DVGA group's shape: path as a byte, power as a signed short,
			// and a string output.
			ftmCtrlData ctrlIntellPath = new ftmCtrlData( cboIntelliceiverPath, FTMDATASIZE.FTM_UCHAR );
			ftmCtrlData ctrlPwrLevel = new ftmCtrlData( txtIntellInputPwr, FTMDATASIZE.FTM_SHORT );
			ftmCtrlData ctrlIntellCalData = new ftmCtrlData( rtbIntelliCalData, FTMDATASIZE.FTM_STRING );
			ftmactCalibrateIntelliceiverIP2.addInput( ctrlIntellPath );
			ftmactCalibrateIntelliceiverIP2.addInput( ctrlPwrLevel );
			ftmactCalibrateIntelliceiverIP2.addOutput( ctrlIntellCalData );
			
			// The API name differs from the DVGA one only in its calibration item.
			ftmactCalibrateIntelliceiverIP2.apiTestName = "QLIB_FTM_CDMA_API2_CALIBRATE_INTELLICEIVER_Return_String";
			ftmactCalibrateIntelliceiverIP2.testBriefDesp = ""
				+ "This command calibrates the internal circuitry of IntelliCeiver chips. This is a "
				+ "frequency-independent calibration item.";

			ArrayList ftmactList = new ArrayList( );
			ftmactList.Add( ftmactCalibrateIntelliceiverIP2 );

			Actions2Button( ftmactList, bnCalIntelliceiver );
		}

		private void configCommitToNV( ) {
		
			ctrlTable.Add( cboCommitBand.Name, cboCommitBand );

			ArrayList cboDataList = new ArrayList( );
			// Band values are not contiguous (2, 7–9, 12 and 13 are absent), so list position and
			// value diverge from the third entry on. For example, "BC10" sits at index 6 but
			// carries 10.
			cboDataList.Add( new CFtmDataPair( "BC0", 0 ) );
			cboDataList.Add( new CFtmDataPair( "BC1", 1 ) );
			cboDataList.Add( new CFtmDataPair( "BC3", 3 ) );
			cboDataList.Add( new CFtmDataPair( "BC4", 4 ) );
			cboDataList.Add( new CFtmDataPair( "BC5", 5 ) );
			cboDataList.Add( new CFtmDataPair( "BC6", 6 ) );
			cboDataList.Add( new CFtmDataPair( "BC10", 10 ) );
			cboDataList.Add( new CFtmDataPair( "BC11", 11 ) );
			cboDataList.Add( new CFtmDataPair( "BC14", 14 ) );
			cboDataList.Add( new CFtmDataPair( "BC15", 15 ) );
	
			ComboDataBind( cboCommitBand, cboDataList );
			// The combo is bound before the action is built, so cboCommitBand already holds its
			// band entries when ftmCtrlData wraps it.
			ftmAction ftmactCommitRFToNv = new ftmAction( this );
			ftmCtrlData ctrlBandCommit = new ftmCtrlData( cboCommitBand, FTMDATASIZE.FTM_UCHAR );
			// The band is the only control attached, and no output is added to this action.
			ftmactCommitRFToNv.addInput( ctrlBandCommit );
			
			ftmactCommitRFToNv.apiTestName = "QLIB_FTM_CDMA_API2_COMMIT_RF_TO_NV";
			ftmactCommitRFToNv.testBriefDesp = ""
				+ "The Commit RF Cal command is used to store the current state of the RF calibration into "
				+ "NV. The Version 2 RF calibration APIs maintain states internally, temporarily recording "
				+ "any receiver calibration updates. When calibration is complete, all values can be written "
				+ "once to NV with a single command, eliminating the need to externally compute Rx calibration "
				+ "NV and resend the values to the mobile. In platforms that support Rx diversity, Rx "
				+ "calibration for both Rx chains are written to NV with a single execution of this command.";

			ArrayList ftmactList = new ArrayList( );
			ftmactList.Add( ftmactCommitRFToNv );

			// The commit button is wired last, after the five other groups' buttons have their
			// actions.
			Actions2Button( ftmactList, bnCommit );
		}
	}
}
