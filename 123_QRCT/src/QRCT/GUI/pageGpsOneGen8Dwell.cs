/*
 * Builds the Prescribed Dwell test page for GPS, GLO and BDS. It fills the combo boxes with
 * label/code pairs, registers a default for every input control, and binds each control with a
 * wire size to one ftmAction. The Perform Dwell button runs that action under the test name
 * QLIB_DIAG_GPS_GEN8_PRESCRIBED_DWELL_WithWait. frameMain.InstallLevel decides which list entries
 * and fields appear: INTERNAL_RELEASE gets more search modes, two extra DRx choices and extra
 * visible fields. Leave handlers range-check typed values through textBoxRangeCheck_OnLeave, while
 * the Enable checkboxes switch whole constellation blocks on or off and the automatic-mode
 * checkboxes then disable the fields that mode overrides.
 */
#region Using Directives

using System;
using System.ComponentModel;
using System.Drawing;
using System.Collections;
using System.Windows.Forms;
using QRCT.SYS;

#endregion Using Directives

namespace QRCT.GUI
{
    /// <summary>
    /// FTM Test API GUI Page Controller for User Input Page
    /// </summary>
    public class pageGpsOneGen8Dwell : genericTestApi
    {

        /// <summary>
        /// virtual class constructor to initialize the control object
        /// </summary>
        public pageGpsOneGen8Dwell()
      
        {
            // Must come first: configPrescribedDwellControls reads and binds the controls created
            // here, and every control field is still null before this call.
            InitializeComponent();

            testApiTitle = "Prescribed Dwell";
          
            // This is the only call to configPrescribedDwellControls, so the list contents and
            // hidden fields follow the install level seen when the page is constructed.
            configPrescribedDwellControls();
          
            // Called last, after every AddControl call in configPrescribedDwellControls has run.
            // bnReloadDefaults_Click makes the same call.
            loadDefaultValues_V2();
        }

        //---------------------------------------------------
        // Parameter Initialization and Default Values
        //
        //---------------------------------------------------
        #region Control Parameters Init and Data Binding (configPrescribedDwellControls) ********

        private void configPrescribedDwellControls()
        
        {
            // Default list position for the search-mode combos, set per install level before each
            // AddControl that uses it.
            int index = 0;

            ArrayList dataList = new ArrayList();

            dataList.Clear();
            // Each CFtmDataPair pairs the shown text with the code bound to the control. Outside
            // INTERNAL_RELEASE only 'No DRx' (0) is listed, so there the DRx flag can only carry
            // 0.
            dataList.Add(new CFtmDataPair("No DRx", 0));
            if(frameMain.InstallLevel == QRCT_INSTALL_LEVEL.INTERNAL_RELEASE)
            {
                dataList.Add(new CFtmDataPair("PRx+DRx", 1));
                dataList.Add(new CFtmDataPair("DRx Only", 2));
            }
            ComboDataBind(cboDwell_GpsDrxFlag, dataList);

            //Prescribed Dwell
            dataList.Clear();
            // The codes are not contiguous. Under INTERNAL_RELEASE the list holds 14 entries:
            // codes 0–5, 7–12, 27 and 29. Otherwise it holds five: codes 3, 4, 10, 27 and 29. So
            // an entry's position in the list is not its code, and code 6 never appears.
            if(frameMain.InstallLevel == QRCT_INSTALL_LEVEL.INTERNAL_RELEASE)
            {
                dataList.Add(new CFtmDataPair("LBW Chipx1 10ms PDI", 0));
                dataList.Add(new CFtmDataPair("LBW Chipx2 10ms PDI", 1));
                dataList.Add(new CFtmDataPair("LBW Chipx1 20ms PDI", 2));
            }
            dataList.Add(new CFtmDataPair("LBW Chipx2 20ms PDI", 3));
            dataList.Add(new CFtmDataPair("LBW Chipx2 160ms PDI", 4));
            if(frameMain.InstallLevel == QRCT_INSTALL_LEVEL.INTERNAL_RELEASE)
            {
                dataList.Add(new CFtmDataPair("LBW Chipx2 BET", 5));
                dataList.Add(new CFtmDataPair("LBW Chipx2 20ms PDI 750Hz", 7));
                dataList.Add(new CFtmDataPair("LBW Chipx2 2ms PDI", 8));
                dataList.Add(new CFtmDataPair("LBW Chipx2 2ms PDI BET", 9));
            }
            dataList.Add(new CFtmDataPair("HBW Chipx20 20ms PDI", 10));
            if(frameMain.InstallLevel == QRCT_INSTALL_LEVEL.INTERNAL_RELEASE)
            {
                dataList.Add(new CFtmDataPair("HBW Chipx20 20ms PDI NU4", 11));
                dataList.Add(new CFtmDataPair("HBW Chipx20 20ms PDI NU8", 12));
            }
            dataList.Add(new CFtmDataPair("LBW Chipx1 20ms PDI 750Hz", 27));
            dataList.Add(new CFtmDataPair("GPS LBW Chipx1 2ms PDI, BET", 29));
            ComboDataBind(cboDwell_GpsSrchMode, dataList);

            // GLO modes start at code 12. Outside INTERNAL_RELEASE only 'Chipx2 20ms PDI' (17) is
            // offered.
            dataList.Clear();   //GLO
            if(frameMain.InstallLevel == QRCT_INSTALL_LEVEL.INTERNAL_RELEASE)
            {
                dataList.Add(new CFtmDataPair("Chipx1 5ms PDI", 12));
                dataList.Add(new CFtmDataPair("Chipx2 5ms PDI", 13));

                dataList.Add(new CFtmDataPair("Chipx1 10ms PDI", 14));
                dataList.Add(new CFtmDataPair("Chipx2 10ms PDI", 15));

                dataList.Add(new CFtmDataPair("Chipx1 20ms PDI", 16));
            }
            dataList.Add(new CFtmDataPair("Chipx2 20ms PDI", 17));

            if(frameMain.InstallLevel == QRCT_INSTALL_LEVEL.INTERNAL_RELEASE)
            {
                dataList.Add(new CFtmDataPair("Chipx2 BET 10", 18));
                dataList.Add(new CFtmDataPair("Chipx2 BET 20", 19));
                dataList.Add(new CFtmDataPair("Chipx1 20ms PDI 750Hz", 20));
                dataList.Add(new CFtmDataPair("Chipx2 20ms PDI 750Hz", 28));
            }
            
            ComboDataBind(cboDwell_GloSrchMode, dataList);

            // BDS modes, codes 30 to 34, are the same in every install level.
            dataList.Clear();//BDS
            dataList.Add(new CFtmDataPair("BDS Chipx1 1ms PDI", 30));
            dataList.Add(new CFtmDataPair("BDS Chipx2 1ms PDI", 31));
            dataList.Add(new CFtmDataPair("BDS Chipx1 20ms PDI", 32));
            dataList.Add(new CFtmDataPair("BDS Chipx2 20ms PDI", 33));
            dataList.Add(new CFtmDataPair("BDS Chipx2 20ms BET", 34));
            ComboDataBind(cboDwell_BDSSrchMode, dataList);



            // The text is the GLO frequency number k and the stored code is k + 8. So '-7' maps to
            // 1, ' 0' to 8 and '+6' to 14, and the binding later sends this code as FTM_CHAR.
            dataList.Clear();
            dataList.Add(new CFtmDataPair("-7", 1));
            dataList.Add(new CFtmDataPair("-6", 2));
            dataList.Add(new CFtmDataPair("-5", 3));
            dataList.Add(new CFtmDataPair("-4", 4));
            dataList.Add(new CFtmDataPair("-3", 5));
            dataList.Add(new CFtmDataPair("-2", 6));
            dataList.Add(new CFtmDataPair("-1", 7));
            dataList.Add(new CFtmDataPair(" 0", 8));
            dataList.Add(new CFtmDataPair("+1", 9));
            dataList.Add(new CFtmDataPair("+2", 10));
            dataList.Add(new CFtmDataPair("+3", 11));
            dataList.Add(new CFtmDataPair("+4", 12));
            dataList.Add(new CFtmDataPair("+5", 13));
            dataList.Add(new CFtmDataPair("+6", 14));
            ComboDataBind(cboDwell_GloFreq, dataList);


            // Defaults per control: bools for checkboxes, strings for text boxes, ints for combo
            // boxes and the NumericUpDown. All three constellation Enable flags start checked.
            AddControl(chkDwell_CommandGps, true);
            AddControl(chkDwell_CommandGlo, true);
            AddControl(chkDwell_CommandBds, true);
            // The sequence number box is disabled in the designer, so the user cannot edit it. Its
            // '0' is still bound as an FTM_ULONG input.
            AddControl(txtDwell_SeqNum, "0");
            AddControl(cboDwell_GpsDrxFlag,0);

            AddControl(chkDwell_GpsAutomatic, false);
            AddControl(chkDwell_GpsTruncate, false);
            AddControl(chkDwell_GpsRandomize, false);
            AddControl(txtDwell_GpsSvid, "1");
            // GPS defaults: Doppler 900 and window 500 lie inside the ±1,000,000 Leave check.
            // Code-phase center 32 is one chip in the label's Chip*32 units, and window 1023 is
            // the top of the 0–1023 check.
            AddControl(txtDwell_GpsDopp, "900");
            AddControl(txtDwell_GpsDoppWindow, "500");
            AddControl(txtDwell_GpsCodePhaseCtr, "32");
            AddControl(txtDwell_GpsCodePhaseWin, "1023");
            // Counted as list positions, 3 in the 14-entry internal list and 0 in the 5-entry list
            // both point at 'LBW Chipx2 20ms PDI' (code 3). So both install levels start on the
            // same mode.
            if(frameMain.InstallLevel == QRCT_INSTALL_LEVEL.INTERNAL_RELEASE)
            {
                index = 3;
            }
            else
            {
                index = 0;
            }
            AddControl(cboDwell_GpsSrchMode, index);
            AddControl(txtDwell_GpsNumPostd, "100");
            AddControl(txtDwell_GpsPFA, "4");
            AddControl(txtDwell_GpsReserved, "0");

            AddControl(chkDwell_GloAutomatic, false);
            AddControl(chkDwell_GloTruncate, false);
            AddControl(chkDwell_GloRandomize, false);
            AddControl(cboDwell_GloFreq, 8);
            AddControl(txtDwell_GloDopp, "900");
            AddControl(txtDwell_GloDoppWin, "500");
            AddControl(txtDwell_GloCodePhaseCtr, "32");
            // 511 is the top of the 0–511 range in txtDwell_GloCodePhase_Leave.
            AddControl(txtDwell_GloCodePhaseWin, "511");
            // Same scheme as the GPS combo: position 5 of the six-entry internal prefix and
            // position 0 of the one-entry list are both 'Chipx2 20ms PDI' (code 17).
            if(frameMain.InstallLevel == QRCT_INSTALL_LEVEL.INTERNAL_RELEASE)
            {
                index = 5;
            }
            else
            {
                index = 0;
            }
            AddControl(cboDwell_GloSrchMode, index);
            AddControl(txtDwell_GloNumPosted, "100");
            AddControl(txtDwell_GloHwChan, "1");
            AddControl(txtDwell_GloPFA, "4");
            AddControl(txtDwell_GloReserved, "0");

            AddControl(chkDwell_BDSAuto,false); 
            AddControl(chkDwell_BDSOnboardTrunc,false); 
            // The BDS SV control is a NumericUpDown limited to 1–37 in the designer, so it needs
            // no Leave check.
            AddControl(nudDwell_BDSSv, 1); 
            AddControl(txtDwell_BDSDoppMps,"900"); 
            AddControl(txtDwell_BDSDoppWinHz, "500");
            AddControl(txtDwell_BDSCodePhCenter, "32");
            // 2045 is the top of both BDS code-phase checks. The defaults of 80 post detections
            // and PFA 4 sit within the 0–65535 and 0–255 checks. Under the label's 10^-n wording,
            // a PFA of 4 reads as 10^-4.
            AddControl(txtDwell_BDSCodePhWindow, "2045"); 
            // Position 3 of the BDS list is 'BDS Chipx2 20ms PDI' (code 33).
            AddControl(cboDwell_BDSSrchMode, 3);
            AddControl(txtDwell_BDSNumPostD, "80"); 
            AddControl(txtDwell_BDSPfa, "4"); 
            
            // The three counters are hidden and disabled in the designer, and the reserved field
            // is hidden outside INTERNAL_RELEASE. So these '0' defaults are normally what stays in
            // them.
            AddControl(txtDwell_DwellCount, "0"); 
            AddControl(txtDwell_TotalDwells, "0"); 
            AddControl(txtDwell_PassCount, "0"); 
            AddControl(txtDwell_Reserved, "0"); 

            //-------------------- Control Binding for ftmAction
            ftmCtrlData ctrlCmdGps = new ftmCtrlData(chkDwell_CommandGps, FTMDATASIZE.FTM_UCHAR);
            // Each ftmCtrlData ties a control to the FTMDATASIZE it is bound as, and the sizes fit
            // the Leave ranges. Dopplers, which may be negative, use signed FTM_LONG. SV ids of
            // 1–64 and PFA values of 0–255 use FTM_UCHAR. Code-phase windows and post-detection
            // counts up to 65535 use FTM_USHORT.
            ftmCtrlData ctrlCmdGlo = new ftmCtrlData(chkDwell_CommandGlo, FTMDATASIZE.FTM_UCHAR);
            ftmCtrlData ctrlSeqNum = new ftmCtrlData(txtDwell_SeqNum, FTMDATASIZE.FTM_ULONG);
            ftmCtrlData ctrlDrxFlag = new ftmCtrlData(cboDwell_GpsDrxFlag, FTMDATASIZE.FTM_UCHAR);

            ftmCtrlData ctrlGpsAuto = new ftmCtrlData(chkDwell_GpsAutomatic, FTMDATASIZE.FTM_UCHAR);
            ftmCtrlData ctrlGpsCodeTrunc = new ftmCtrlData(chkDwell_GpsTruncate, FTMDATASIZE.FTM_UCHAR);
            ftmCtrlData ctrlGpsDoppRandom = new ftmCtrlData(chkDwell_GpsRandomize, FTMDATASIZE.FTM_UCHAR);
            ftmCtrlData ctrlGpsSvid = new ftmCtrlData(txtDwell_GpsSvid, FTMDATASIZE.FTM_UCHAR);
            ftmCtrlData ctrlGpsDopp = new ftmCtrlData(txtDwell_GpsDopp, FTMDATASIZE.FTM_LONG);
            ftmCtrlData ctrlGpsDoppWin = new ftmCtrlData(txtDwell_GpsDoppWindow, FTMDATASIZE.FTM_ULONG);
            ftmCtrlData ctrlGpsCodePhCtr = new ftmCtrlData(txtDwell_GpsCodePhaseCtr, FTMDATASIZE.FTM_ULONG);
            ftmCtrlData ctrlGpsCodePhWin = new ftmCtrlData(txtDwell_GpsCodePhaseWin, FTMDATASIZE.FTM_USHORT);
            ftmCtrlData ctrlGpsSrchMode = new ftmCtrlData(cboDwell_GpsSrchMode, FTMDATASIZE.FTM_UCHAR);
            ftmCtrlData ctrlGpsNumPostD = new ftmCtrlData(txtDwell_GpsNumPostd, FTMDATASIZE.FTM_USHORT);
            ftmCtrlData ctrlGpsPfa = new ftmCtrlData(txtDwell_GpsPFA, FTMDATASIZE.FTM_UCHAR);
            ftmCtrlData ctrlGpsReserved = new ftmCtrlData(txtDwell_GpsReserved, FTMDATASIZE.FTM_ULONG);

            ftmCtrlData ctrlGloAuto = new ftmCtrlData(chkDwell_GloAutomatic, FTMDATASIZE.FTM_UCHAR);
            ftmCtrlData ctrlGloCodeTrunc = new ftmCtrlData(chkDwell_GloTruncate, FTMDATASIZE.FTM_UCHAR);
            ftmCtrlData ctrlGloDoppRandom = new ftmCtrlData(chkDwell_GloRandomize, FTMDATASIZE.FTM_UCHAR);
            // FTM_CHAR is signed, and the frequency codes 1–14 fit in it.
            ftmCtrlData ctrlGloSvFreqk = new ftmCtrlData(cboDwell_GloFreq, FTMDATASIZE.FTM_CHAR);
            ftmCtrlData ctrlGloDopp = new ftmCtrlData(txtDwell_GloDopp, FTMDATASIZE.FTM_LONG);
            ftmCtrlData ctrlGloDoppWin = new ftmCtrlData(txtDwell_GloDoppWin, FTMDATASIZE.FTM_ULONG);
            ftmCtrlData ctrlGloCodePhCtr = new ftmCtrlData(txtDwell_GloCodePhaseCtr, FTMDATASIZE.FTM_ULONG);
            ftmCtrlData ctrlGloCodePhWin = new ftmCtrlData(txtDwell_GloCodePhaseWin, FTMDATASIZE.FTM_USHORT);
            ftmCtrlData ctrlGloSrchMode = new ftmCtrlData(cboDwell_GloSrchMode, FTMDATASIZE.FTM_UCHAR);
            ftmCtrlData ctrlGloNumPostD = new ftmCtrlData(txtDwell_GloNumPosted, FTMDATASIZE.FTM_USHORT);
            ftmCtrlData ctrlGloHwChan = new ftmCtrlData(txtDwell_GloHwChan, FTMDATASIZE.FTM_UCHAR);
            ftmCtrlData ctrlGloPfa = new ftmCtrlData(txtDwell_GloPFA, FTMDATASIZE.FTM_UCHAR);
            ftmCtrlData ctrlGloReserved = new ftmCtrlData(txtDwell_GloReserved, FTMDATASIZE.FTM_ULONG);

            ftmCtrlData ctrlDwellCount = new ftmCtrlData(txtDwell_DwellCount, FTMDATASIZE.FTM_USHORT);
            ftmCtrlData ctrlTotalDwells = new ftmCtrlData(txtDwell_TotalDwells, FTMDATASIZE.FTM_USHORT);
            ftmCtrlData ctrlPassDwells = new ftmCtrlData(txtDwell_PassCount, FTMDATASIZE.FTM_USHORT);
            ftmCtrlData ctrlReserved = new ftmCtrlData(txtDwell_Reserved, FTMDATASIZE.FTM_ULONG);

            ftmCtrlData ctrlCmdBds           = new ftmCtrlData(chkDwell_CommandBds,       FTMDATASIZE.FTM_UCHAR);
            ftmCtrlData ctrlBdsAuto          = new ftmCtrlData(chkDwell_BDSAuto,          FTMDATASIZE.FTM_UCHAR);
            ftmCtrlData ctrl_Onboard_TruncEN = new ftmCtrlData(chkDwell_BDSOnboardTrunc,  FTMDATASIZE.FTM_UCHAR);
            // The NumericUpDown value, at most 37, fits in FTM_UCHAR.
            ftmCtrlData ctrlBdsSvid          = new ftmCtrlData(nudDwell_BDSSv,            FTMDATASIZE.FTM_UCHAR);
            ftmCtrlData ctrlBdsDopp          = new ftmCtrlData(txtDwell_BDSDoppMps,       FTMDATASIZE.FTM_LONG);
            // The BDS Doppler window is bound as signed FTM_LONG, matching its Leave range of
            // −2,000,000 to 2,000,000.
            ftmCtrlData ctrlBdsDoppWin       = new ftmCtrlData(txtDwell_BDSDoppWinHz,     FTMDATASIZE.FTM_LONG); 
            ftmCtrlData ctrlBdsCodePh        = new ftmCtrlData(txtDwell_BDSCodePhCenter,  FTMDATASIZE.FTM_ULONG); 
            ftmCtrlData ctrlBdsCodePhWin     = new ftmCtrlData(txtDwell_BDSCodePhWindow,  FTMDATASIZE.FTM_USHORT); 
            ftmCtrlData ctrl_BDS_SrchMode    = new ftmCtrlData(cboDwell_BDSSrchMode,      FTMDATASIZE.FTM_UCHAR); 
            ftmCtrlData ctrl_BDS_NumPostD    = new ftmCtrlData(txtDwell_BDSNumPostD,      FTMDATASIZE.FTM_USHORT); 
            ftmCtrlData ctrl_BDS_Pfa         = new ftmCtrlData(txtDwell_BDSPfa,           FTMDATASIZE.FTM_UCHAR);



            // One action gathers every input. They are appended in this sequence: GPS and GLO
            // Enable flags, sequence number, DRx flag, the GPS block, the GLO block, the four
            // dwell counters, then the BDS Enable flag and BDS block.
            ftmAction aAction = new ftmAction(this);
            aAction.addInput(ctrlCmdGps);
            aAction.addInput(ctrlCmdGlo);
            aAction.addInput(ctrlSeqNum);
            aAction.addInput(ctrlDrxFlag);

            aAction.addInput(ctrlGpsAuto);
            aAction.addInput(ctrlGpsCodeTrunc);
            aAction.addInput(ctrlGpsDoppRandom);
            aAction.addInput(ctrlGpsSvid);
            aAction.addInput(ctrlGpsDopp);
            aAction.addInput(ctrlGpsDoppWin);
            aAction.addInput(ctrlGpsCodePhCtr);
            aAction.addInput(ctrlGpsCodePhWin);
            aAction.addInput(ctrlGpsSrchMode);
            aAction.addInput(ctrlGpsNumPostD);
            aAction.addInput(ctrlGpsPfa);
            aAction.addInput(ctrlGpsReserved);

            aAction.addInput(ctrlGloAuto);
            aAction.addInput(ctrlGloCodeTrunc);
            aAction.addInput(ctrlGloDoppRandom);
            aAction.addInput(ctrlGloSvFreqk);
            aAction.addInput(ctrlGloDopp);
            aAction.addInput(ctrlGloDoppWin);
            aAction.addInput(ctrlGloCodePhCtr);
            aAction.addInput(ctrlGloCodePhWin);
            aAction.addInput(ctrlGloSrchMode);
            aAction.addInput(ctrlGloNumPostD);
            aAction.addInput(ctrlGloHwChan);
            aAction.addInput(ctrlGloPfa);
            aAction.addInput(ctrlGloReserved);

            aAction.addInput(ctrlDwellCount);
            aAction.addInput(ctrlTotalDwells);
            aAction.addInput(ctrlPassDwells);
            aAction.addInput(ctrlReserved);

            // The BDS inputs go last, after the counters, even though the BDS Enable checkbox sits
            // beside the GPS and GLO ones on the page.
            aAction.addInput(ctrlCmdBds);
            aAction.addInput(ctrlBdsAuto);
            aAction.addInput(ctrl_Onboard_TruncEN);
            aAction.addInput(ctrlBdsSvid);
            aAction.addInput(ctrlBdsDopp);
            aAction.addInput(ctrlBdsDoppWin);
            aAction.addInput(ctrlBdsCodePh);
            aAction.addInput(ctrlBdsCodePhWin);
            aAction.addInput(ctrl_BDS_SrchMode);
            aAction.addInput(ctrl_BDS_NumPostD);
            aAction.addInput(ctrl_BDS_Pfa);
            

            //-------------------- Set up the API test name            
            aAction.apiTestName = "QLIB_DIAG_GPS_GEN8_PRESCRIBED_DWELL_WithWait";
            aAction.testBriefDesp = "Perform Prescribed Dwell";

            // Actions2Button takes a list, so the single action is wrapped in an ArrayList before
            // it is attached to the Perform Dwell button.
            ArrayList ftmActions = new ArrayList();
            ftmActions.Add(aAction);

            Actions2Button(ftmActions, bnPerformDwell);

            // Outside INTERNAL_RELEASE, the search modes, post detections, PFA, reserved fields
            // and GLO HW channel are hidden with their labels. Their controls stay bound as inputs
            // to the action above, so they keep their AddControl defaults. SV ids, Dopplers, code
            // phases and the DRx flag stay visible.
            if (frameMain.InstallLevel != QRCT_INSTALL_LEVEL.INTERNAL_RELEASE)
            {
                // label10, label11, label22 and label2 are the labels of these four GPS fields.
                // All eight controls are hidden together, so which label is written beside which
                // field makes no difference.
                txtDwell_GpsNumPostd.Visible = false;
                label10.Visible = false;
                txtDwell_GpsPFA.Visible = false;
                label11.Visible = false;
                txtDwell_GpsReserved.Visible = false;
                label22.Visible = false;
                cboDwell_GpsSrchMode.Visible = false;
                label2.Visible = false;

                cboDwell_GloSrchMode.Visible = false;
                label24.Visible = false;
                txtDwell_GloNumPosted.Visible = false;
                label23.Visible = false;
                txtDwell_GloPFA.Visible = false;
                label21.Visible = false;
                txtDwell_GloHwChan.Visible = false;
                label31.Visible = false;
                txtDwell_GloReserved.Visible = false;
                label4.Visible = false;

                txtDwell_Reserved.Visible = false;
                label5.Visible = false;
            }
        }
        #endregion Control Parameters Init and Data Binding (configPrescribedDwellControls)

        //---------------------------------------------------
        // Validation
        //
        //   -- Range Check the input values as entered by the user.
        //      There is provision for Real Time and also the delayed 
        //      check when the Test API request is actually made.
        //
        //---------------------------------------------------
        #region Control Value Range Verification (OnLeave) ************

        private void txtDwell_Dopp_Leave(object sender, EventArgs e)
        {                       // -1000 to 1000 kHz
            // Wired to the GPS Doppler, GPS Doppler window and GLO Doppler boxes. The labels give
            // Hz, so ±1,000,000 is the ±1000 kHz of the note above.
            textBoxRangeCheck_OnLeave(sender, e, -1000000, 1000000);
                                   // Doppler for GPS and GLO
        }


        /// <summary>
        /// SV id range 1–64, which fits the FTM_UCHAR it is bound as.
        /// </summary>
        private void txtDwell_GpsSvid_Leave(object sender, EventArgs e)
        {
            textBoxRangeCheck_OnLeave(sender, e, 1, 64);
        }

        private void txtDwell_DoppWindow_Leave(object sender, EventArgs e)
        {                             // +/-2000 kHz for Single Dwell
            // Wired to the GLO Doppler window box. ±2,000,000 Hz is the ±2000 kHz of the note
            // above.
            textBoxRangeCheck_OnLeave(sender, e, -2000000, 2000000);
        }

        private void txtDwell_GpsCodePhase_Leave(object sender, EventArgs e)
        {
            // Shared by the GPS code-phase center and window boxes, so both are held to 0–1023.
            textBoxRangeCheck_OnLeave(sender, e, 0, 1023);
        }
        private void txtDwell_GloCodePhase_Leave(object sender, EventArgs e)
        {
            // Shared by the GLO code-phase center and window boxes.
            textBoxRangeCheck_OnLeave(sender, e, 0, 511);
        }

        private void txtDwell_NumPostd_Leave(object sender, EventArgs e)
        {
            // 0xFFFF is 65535, the largest value of the FTM_USHORT the post-detection count is
            // bound as.
            textBoxRangeCheck_OnLeave(sender, e, 1, 0xFFFF);
        }

        private void txtDwell_PFA_Leave(object sender, EventArgs e)
        {
            // Shared by the GPS and GLO PFA boxes. 255 is the FTM_UCHAR maximum.
            textBoxRangeCheck_OnLeave(sender, e, 0, 255);
        }


        private void cboDwell_GloFreq_Leave(object sender, EventArgs e)
        {
            // The bounds −7 to 6 are the displayed k values, not the codes 1–14 stored behind
            // them.
            textBoxRangeCheck_OnLeave(sender, e, -7, 6);
        }

        private void txtDwell_GloHwChan_Leave(object sender, EventArgs e)
        {
            // HW channel range 1–12, bound as FTM_UCHAR.
            textBoxRangeCheck_OnLeave(sender, e, 1, 12);
        }

        private void txtDwell_BDSDoppMps_Leave(object sender, EventArgs e)
        {
            // The BDS Doppler box is labelled in m/s, which is why its bounds of ±19000 are much
            // smaller than the Hz-based window bounds.
            textBoxRangeCheck_OnLeave(sender, e, -19000, 19000); 
        }
        private void txtDwell_BDSDoppWinHz_Leave(object sender, EventArgs e)
        {
            textBoxRangeCheck_OnLeave(sender, e, -2000000, 2000000); 
        }
        private void txtDwell_BDSCodePhCenter_Leave(object sender, EventArgs e)
        {
            // The center may be 0, while the window check below starts at 1. Both end at 2045, the
            // default window value.
            textBoxRangeCheck_OnLeave(sender, e, 0, 2045); 
        }
        private void txtDwell_BDSCodePhWindow_Leave(object sender, EventArgs e)
        {
            textBoxRangeCheck_OnLeave(sender, e, 1, 2045); 
        }
        private void txtDwell_BDSNumPostD_Leave(object sender, EventArgs e)
        {
            // 0–65535 is the full FTM_USHORT range of the BDS post-detection count.
            textBoxRangeCheck_OnLeave(sender, e, 0, 65535); 
        }
        private void txtDwell_BDSPfa_Leave(object sender, EventArgs e)
        {
            textBoxRangeCheck_OnLeave(sender, e, 0, 255);
        }


        #endregion Control Value Range Verification (OnLeave)

        //---------------------------------------------------
        // Enable/Disable
        //
        //   -- These functions control the utility of this page.
        //      They enable or disable controls for specific chains.
        //
        //---------------------------------------------------
        #region Control Filter/Enable/Disable *************************

        private void chkDwell_CommandGps_CheckedChanged(object sender, EventArgs e)
        {
            // First enables every GPS field, then reapplies the automatic-mode rule so the fields
            // it overrides go back to disabled. Doing the two steps in the other order would leave
            // those fields enabled while automatic mode is checked.
            if (chkDwell_CommandGps.Checked == true)
            {
                
              chkDwell_GpsAutomatic.Enabled             = true;
              chkDwell_GpsTruncate.Enabled              = true;
              chkDwell_GpsRandomize.Enabled             = true;
              txtDwell_GpsSvid.Enabled                  = true;
              txtDwell_GpsDopp.Enabled                  = true;
              txtDwell_GpsDoppWindow.Enabled            = true;
              txtDwell_GpsCodePhaseCtr.Enabled          = true;
              txtDwell_GpsCodePhaseWin.Enabled          = true;
              cboDwell_GpsSrchMode.Enabled              = true;
              txtDwell_GpsNumPostd.Enabled              = true;
              txtDwell_GpsPFA.Enabled                   = true;
              txtDwell_GpsReserved.Enabled              = true;

              chkDwell_GpsAutomatic_CheckedChanged(sender, e);// To trigger the private parameters
            }
            else
            {
              // No automatic-mode pass is needed here, because every field that rule touches is
              // already disabled below.
              chkDwell_GpsAutomatic.Enabled             = false;
              chkDwell_GpsTruncate.Enabled              = false;
              chkDwell_GpsRandomize.Enabled             = false;
              txtDwell_GpsSvid.Enabled                  = false;
              txtDwell_GpsDopp.Enabled                  = false;
              txtDwell_GpsDoppWindow.Enabled            = false;
              txtDwell_GpsCodePhaseCtr.Enabled          = false;
              txtDwell_GpsCodePhaseWin.Enabled          = false;
              cboDwell_GpsSrchMode.Enabled              = false;
              txtDwell_GpsNumPostd.Enabled              = false;
              txtDwell_GpsPFA.Enabled                   = false;
              txtDwell_GpsReserved.Enabled              = false;
            }
        }

        private void chkDwell_CommandGlo_CheckedChanged(object sender, EventArgs e)
        {
            // Same pattern as the GPS handler, covering the frequency combo and HW channel as
            // well.
            if (chkDwell_CommandGlo.Checked == true)
            {

                chkDwell_GloAutomatic.Enabled               = true;
                chkDwell_GloTruncate.Enabled                = true;
                chkDwell_GloRandomize.Enabled               = true;
                cboDwell_GloFreq.Enabled                    = true;
                txtDwell_GloDopp.Enabled                    = true;
                txtDwell_GloDoppWin.Enabled                 = true;
                txtDwell_GloCodePhaseCtr.Enabled            = true;
                txtDwell_GloCodePhaseWin.Enabled            = true;
                cboDwell_GloSrchMode.Enabled                = true;
                txtDwell_GloNumPosted.Enabled               = true;
                txtDwell_GloPFA.Enabled                     = true;
                txtDwell_GloHwChan.Enabled                  = true;
                txtDwell_GloReserved.Enabled                = true;

                // Reapplied after enabling, for the same reason as on the GPS side.
                chkDwell_GloAutomatic_CheckedChanged(sender, e);
            }
            else
            {
                chkDwell_GloAutomatic.Enabled               = false;
                chkDwell_GloTruncate.Enabled                = false;
                chkDwell_GloRandomize.Enabled               = false;
                cboDwell_GloFreq.Enabled                    = false;
                txtDwell_GloDopp.Enabled                    = false;
                txtDwell_GloDoppWin.Enabled                 = false;
                txtDwell_GloCodePhaseCtr.Enabled            = false;
                txtDwell_GloCodePhaseWin.Enabled            = false;
                cboDwell_GloSrchMode.Enabled                = false;
                txtDwell_GloNumPosted.Enabled               = false;
                txtDwell_GloPFA.Enabled                     = false;
                txtDwell_GloHwChan.Enabled                  = false;
                txtDwell_GloReserved.Enabled                = false;
            }
        }

        private void chkDwell_GpsAutomatic_CheckedChanged(object sender, EventArgs e)
        {
            // Automatic mode disables the Doppler, code-phase center, truncate and randomize
            // controls. The Doppler window, code-phase window and the other fields stay editable.
            // Called from chkDwell_CommandGps_CheckedChanged after the GPS block is enabled.
            if (chkDwell_GpsAutomatic.Checked == true)
            {
                chkDwell_GpsRandomize.Enabled       = false;
                chkDwell_GpsTruncate.Enabled        = false;
                txtDwell_GpsDopp.Enabled            = false;
                txtDwell_GpsCodePhaseCtr.Enabled    = false;
            }
            else
            {
                chkDwell_GpsRandomize.Enabled       = true;
                chkDwell_GpsTruncate.Enabled        = true;
                txtDwell_GpsDopp.Enabled            = true;
                txtDwell_GpsCodePhaseCtr.Enabled    = true;
            }
        }

        private void chkDwell_GloAutomatic_CheckedChanged(object sender, EventArgs e)
        {
            // The same four-control rule for GLO. The frequency combo, HW channel and windows are
            // left as they are.
            if (chkDwell_GloAutomatic.Checked == true)
            {
                chkDwell_GloRandomize.Enabled       = false;
                chkDwell_GloTruncate.Enabled        = false;
                txtDwell_GloDopp.Enabled            = false;
                txtDwell_GloCodePhaseCtr.Enabled    = false;
            }
            else
            {
                chkDwell_GloRandomize.Enabled       = true;
                chkDwell_GloTruncate.Enabled        = true;
                txtDwell_GloDopp.Enabled            = true;
                txtDwell_GloCodePhaseCtr.Enabled    = true;
            }
        }

        private void chkDwell_CommandBds_CheckedChanged(object sender, EventArgs e)
        {
            // Switches all ten BDS controls together in one step, with no second pass.
            if(chkDwell_CommandBds.Checked == true)
            {
                chkDwell_BDSAuto.Enabled            = true;
                chkDwell_BDSOnboardTrunc.Enabled    = true;
                nudDwell_BDSSv.Enabled              = true;
                txtDwell_BDSDoppMps.Enabled         = true;
                txtDwell_BDSDoppWinHz.Enabled       = true;
                txtDwell_BDSCodePhCenter.Enabled    = true;
                txtDwell_BDSCodePhWindow.Enabled    = true;
                cboDwell_BDSSrchMode.Enabled        = true;
                txtDwell_BDSNumPostD.Enabled        = true;
                txtDwell_BDSPfa.Enabled             = true;
            }
            else
            {
                chkDwell_BDSAuto.Enabled            = false;
                chkDwell_BDSOnboardTrunc.Enabled    = false;
                nudDwell_BDSSv.Enabled              = false;
                txtDwell_BDSDoppMps.Enabled         = false;
                txtDwell_BDSDoppWinHz.Enabled       = false;
                txtDwell_BDSCodePhCenter.Enabled    = false;
                txtDwell_BDSCodePhWindow.Enabled    = false;
                cboDwell_BDSSrchMode.Enabled        = false;
                txtDwell_BDSNumPostD.Enabled        = false;
                txtDwell_BDSPfa.Enabled             = false;
            }
        }



        #endregion Control Filter/Enable/Disable

        //---------------------------------------------------
        // Special Events
        //
        //
        //---------------------------------------------------

        private void bnReloadDefaults_Click(object sender, EventArgs e)
        {
            // The same call the constructor makes last. Enabled states set by the checkbox
            // handlers are not changed here.
            loadDefaultValues_V2();
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // components is disposed only when disposing is true and it exists. The base class
            // receives the call in both cases.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }


        #region Vudu Generated Code - Users Should Not Modify Directly - Using Wisards *********

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabPageGPS = new System.Windows.Forms.TabPage();
            this.txtDwell_GpsReserved = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.txtDwell_GpsSvid = new System.Windows.Forms.TextBox();
            this.txtDwell_GpsDopp = new System.Windows.Forms.TextBox();
            this.chkDwell_GpsRandomize = new System.Windows.Forms.CheckBox();
            this.chkDwell_GpsTruncate = new System.Windows.Forms.CheckBox();
            this.chkDwell_GpsAutomatic = new System.Windows.Forms.CheckBox();
            this.label22 = new System.Windows.Forms.Label();
            this.txtDwell_GpsPFA = new System.Windows.Forms.TextBox();
            this.txtDwell_GpsNumPostd = new System.Windows.Forms.TextBox();
            this.cboDwell_GpsSrchMode = new System.Windows.Forms.ComboBox();
            this.label10 = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.txtDwell_GpsCodePhaseWin = new System.Windows.Forms.TextBox();
            this.label8 = new System.Windows.Forms.Label();
            this.txtDwell_GpsCodePhaseCtr = new System.Windows.Forms.TextBox();
            this.label7 = new System.Windows.Forms.Label();
            this.txtDwell_GpsDoppWindow = new System.Windows.Forms.TextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.label16 = new System.Windows.Forms.Label();
            this.label11 = new System.Windows.Forms.Label();
            this.tabPageGLO = new System.Windows.Forms.TabPage();
            this.txtDwell_GloReserved = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.txtDwell_GloHwChan = new System.Windows.Forms.TextBox();
            this.cboDwell_GloFreq = new System.Windows.Forms.ComboBox();
            this.chkDwell_GloRandomize = new System.Windows.Forms.CheckBox();
            this.chkDwell_GloTruncate = new System.Windows.Forms.CheckBox();
            this.chkDwell_GloAutomatic = new System.Windows.Forms.CheckBox();
            this.label31 = new System.Windows.Forms.Label();
            this.label21 = new System.Windows.Forms.Label();
            this.txtDwell_GloPFA = new System.Windows.Forms.TextBox();
            this.label23 = new System.Windows.Forms.Label();
            this.txtDwell_GloNumPosted = new System.Windows.Forms.TextBox();
            this.cboDwell_GloSrchMode = new System.Windows.Forms.ComboBox();
            this.label24 = new System.Windows.Forms.Label();
            this.label25 = new System.Windows.Forms.Label();
            this.txtDwell_GloCodePhaseWin = new System.Windows.Forms.TextBox();
            this.label26 = new System.Windows.Forms.Label();
            this.txtDwell_GloCodePhaseCtr = new System.Windows.Forms.TextBox();
            this.label27 = new System.Windows.Forms.Label();
            this.txtDwell_GloDoppWin = new System.Windows.Forms.TextBox();
            this.label28 = new System.Windows.Forms.Label();
            this.txtDwell_GloDopp = new System.Windows.Forms.TextBox();
            this.label30 = new System.Windows.Forms.Label();
            this.tabPageBDS = new System.Windows.Forms.TabPage();
            this.label33 = new System.Windows.Forms.Label();
            this.txtDwell_BDSPfa = new System.Windows.Forms.TextBox();
            this.label32 = new System.Windows.Forms.Label();
            this.txtDwell_BDSNumPostD = new System.Windows.Forms.TextBox();
            this.label29 = new System.Windows.Forms.Label();
            this.cboDwell_BDSSrchMode = new System.Windows.Forms.ComboBox();
            this.label20 = new System.Windows.Forms.Label();
            this.txtDwell_BDSCodePhWindow = new System.Windows.Forms.TextBox();
            this.label19 = new System.Windows.Forms.Label();
            this.txtDwell_BDSCodePhCenter = new System.Windows.Forms.TextBox();
            this.label18 = new System.Windows.Forms.Label();
            this.txtDwell_BDSDoppWinHz = new System.Windows.Forms.TextBox();
            this.txtDwell_BDSDoppMps = new System.Windows.Forms.TextBox();
            this.label17 = new System.Windows.Forms.Label();
            this.label15 = new System.Windows.Forms.Label();
            this.nudDwell_BDSSv = new System.Windows.Forms.NumericUpDown();
            this.chkDwell_BDSOnboardTrunc = new System.Windows.Forms.CheckBox();
            this.chkDwell_BDSAuto = new System.Windows.Forms.CheckBox();
            this.chkDwell_CommandBds = new System.Windows.Forms.CheckBox();
            this.bnReloadDefaults = new System.Windows.Forms.Button();
            this.txtDwell_Reserved = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.txtDwell_PassCount = new System.Windows.Forms.TextBox();
            this.label12 = new System.Windows.Forms.Label();
            this.label13 = new System.Windows.Forms.Label();
            this.txtDwell_TotalDwells = new System.Windows.Forms.TextBox();
            this.label14 = new System.Windows.Forms.Label();
            this.txtDwell_DwellCount = new System.Windows.Forms.TextBox();
            this.txtDwell_SeqNum = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.chkDwell_CommandGps = new System.Windows.Forms.CheckBox();
            this.chkDwell_CommandGlo = new System.Windows.Forms.CheckBox();
            this.cboDwell_GpsDrxFlag = new System.Windows.Forms.ComboBox();
            this.label3 = new System.Windows.Forms.Label();
            this.bnPerformDwell = new System.Windows.Forms.Button();
            this.groupBox1.SuspendLayout();
            this.tabControl1.SuspendLayout();
            this.tabPageGPS.SuspendLayout();
            this.tabPageGLO.SuspendLayout();
            this.tabPageBDS.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudDwell_BDSSv)).BeginInit();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.tabControl1);
            this.groupBox1.Controls.Add(this.chkDwell_CommandBds);
            this.groupBox1.Controls.Add(this.bnReloadDefaults);
            this.groupBox1.Controls.Add(this.txtDwell_Reserved);
            this.groupBox1.Controls.Add(this.label5);
            this.groupBox1.Controls.Add(this.txtDwell_PassCount);
            this.groupBox1.Controls.Add(this.label12);
            this.groupBox1.Controls.Add(this.label13);
            this.groupBox1.Controls.Add(this.txtDwell_TotalDwells);
            this.groupBox1.Controls.Add(this.label14);
            this.groupBox1.Controls.Add(this.txtDwell_DwellCount);
            this.groupBox1.Controls.Add(this.txtDwell_SeqNum);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Controls.Add(this.chkDwell_CommandGps);
            this.groupBox1.Controls.Add(this.chkDwell_CommandGlo);
            this.groupBox1.Controls.Add(this.cboDwell_GpsDrxFlag);
            this.groupBox1.Controls.Add(this.label3);
            this.groupBox1.Controls.Add(this.bnPerformDwell);
            this.groupBox1.Location = new System.Drawing.Point(8, 8);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(396, 537);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Prescribed Dwell";
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tabPageGPS);
            this.tabControl1.Controls.Add(this.tabPageGLO);
            this.tabControl1.Controls.Add(this.tabPageBDS);
            this.tabControl1.Location = new System.Drawing.Point(8, 67);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(366, 367);
            this.tabControl1.TabIndex = 104;
            // 
            // tabPageGPS
            // 
            this.tabPageGPS.Controls.Add(this.txtDwell_GpsReserved);
            this.tabPageGPS.Controls.Add(this.label2);
            this.tabPageGPS.Controls.Add(this.txtDwell_GpsSvid);
            this.tabPageGPS.Controls.Add(this.txtDwell_GpsDopp);
            this.tabPageGPS.Controls.Add(this.chkDwell_GpsRandomize);
            this.tabPageGPS.Controls.Add(this.chkDwell_GpsTruncate);
            this.tabPageGPS.Controls.Add(this.chkDwell_GpsAutomatic);
            this.tabPageGPS.Controls.Add(this.label22);
            this.tabPageGPS.Controls.Add(this.txtDwell_GpsPFA);
            this.tabPageGPS.Controls.Add(this.txtDwell_GpsNumPostd);
            this.tabPageGPS.Controls.Add(this.cboDwell_GpsSrchMode);
            this.tabPageGPS.Controls.Add(this.label10);
            this.tabPageGPS.Controls.Add(this.label9);
            this.tabPageGPS.Controls.Add(this.txtDwell_GpsCodePhaseWin);
            this.tabPageGPS.Controls.Add(this.label8);
            this.tabPageGPS.Controls.Add(this.txtDwell_GpsCodePhaseCtr);
            this.tabPageGPS.Controls.Add(this.label7);
            this.tabPageGPS.Controls.Add(this.txtDwell_GpsDoppWindow);
            this.tabPageGPS.Controls.Add(this.label6);
            this.tabPageGPS.Controls.Add(this.label16);
            this.tabPageGPS.Controls.Add(this.label11);
            this.tabPageGPS.Location = new System.Drawing.Point(4, 22);
            this.tabPageGPS.Name = "tabPageGPS";
            this.tabPageGPS.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageGPS.Size = new System.Drawing.Size(358, 341);
            this.tabPageGPS.TabIndex = 0;
            this.tabPageGPS.Text = "GPS Controls";
            this.tabPageGPS.UseVisualStyleBackColor = true;
            // 
            // txtDwell_GpsReserved
            // 
            this.txtDwell_GpsReserved.Location = new System.Drawing.Point(60, 287);
            this.txtDwell_GpsReserved.Name = "txtDwell_GpsReserved";
            this.txtDwell_GpsReserved.Size = new System.Drawing.Size(100, 20);
            this.txtDwell_GpsReserved.TabIndex = 102;
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(164, 287);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(88, 18);
            this.label2.TabIndex = 111;
            this.label2.Text = "GPS Reserved";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // txtDwell_GpsSvid
            // 
            this.txtDwell_GpsSvid.Location = new System.Drawing.Point(60, 95);
            this.txtDwell_GpsSvid.Name = "txtDwell_GpsSvid";
            this.txtDwell_GpsSvid.Size = new System.Drawing.Size(100, 20);
            this.txtDwell_GpsSvid.TabIndex = 94;
            this.txtDwell_GpsSvid.Leave += new System.EventHandler(this.txtDwell_GpsSvid_Leave);
            // 
            // txtDwell_GpsDopp
            // 
            this.txtDwell_GpsDopp.Location = new System.Drawing.Point(60, 119);
            this.txtDwell_GpsDopp.Name = "txtDwell_GpsDopp";
            this.txtDwell_GpsDopp.Size = new System.Drawing.Size(100, 20);
            this.txtDwell_GpsDopp.TabIndex = 95;
            this.txtDwell_GpsDopp.Leave += new System.EventHandler(this.txtDwell_Dopp_Leave);
            // 
            // chkDwell_GpsRandomize
            // 
            this.chkDwell_GpsRandomize.Location = new System.Drawing.Point(60, 63);
            this.chkDwell_GpsRandomize.Name = "chkDwell_GpsRandomize";
            this.chkDwell_GpsRandomize.Size = new System.Drawing.Size(232, 24);
            this.chkDwell_GpsRandomize.TabIndex = 93;
            this.chkDwell_GpsRandomize.Text = "GPS Randomize Doppler";
            // 
            // chkDwell_GpsTruncate
            // 
            this.chkDwell_GpsTruncate.Location = new System.Drawing.Point(60, 39);
            this.chkDwell_GpsTruncate.Name = "chkDwell_GpsTruncate";
            this.chkDwell_GpsTruncate.Size = new System.Drawing.Size(232, 24);
            this.chkDwell_GpsTruncate.TabIndex = 92;
            this.chkDwell_GpsTruncate.Text = "GPS Truncate Code Phase Center";
            // 
            // chkDwell_GpsAutomatic
            // 
            this.chkDwell_GpsAutomatic.Location = new System.Drawing.Point(60, 15);
            this.chkDwell_GpsAutomatic.Name = "chkDwell_GpsAutomatic";
            this.chkDwell_GpsAutomatic.Size = new System.Drawing.Size(232, 24);
            this.chkDwell_GpsAutomatic.TabIndex = 91;
            this.chkDwell_GpsAutomatic.Text = "GPS Automatic Code Phase and Doppler";
            // 
            // label22
            // 
            this.label22.Location = new System.Drawing.Point(164, 263);
            this.label22.Name = "label22";
            this.label22.Size = new System.Drawing.Size(171, 18);
            this.label22.TabIndex = 110;
            this.label22.Text = "GPS Probability of False Alarm";
            this.label22.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // txtDwell_GpsPFA
            // 
            this.txtDwell_GpsPFA.Location = new System.Drawing.Point(60, 263);
            this.txtDwell_GpsPFA.Name = "txtDwell_GpsPFA";
            this.txtDwell_GpsPFA.Size = new System.Drawing.Size(100, 20);
            this.txtDwell_GpsPFA.TabIndex = 101;
            this.txtDwell_GpsPFA.Leave += new System.EventHandler(this.txtDwell_PFA_Leave);
            // 
            // txtDwell_GpsNumPostd
            // 
            this.txtDwell_GpsNumPostd.Location = new System.Drawing.Point(60, 239);
            this.txtDwell_GpsNumPostd.Name = "txtDwell_GpsNumPostd";
            this.txtDwell_GpsNumPostd.Size = new System.Drawing.Size(100, 20);
            this.txtDwell_GpsNumPostd.TabIndex = 100;
            // 
            // cboDwell_GpsSrchMode
            // 
            this.cboDwell_GpsSrchMode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboDwell_GpsSrchMode.Location = new System.Drawing.Point(60, 215);
            this.cboDwell_GpsSrchMode.Name = "cboDwell_GpsSrchMode";
            this.cboDwell_GpsSrchMode.Size = new System.Drawing.Size(170, 21);
            this.cboDwell_GpsSrchMode.TabIndex = 99;
            // 
            // label10
            // 
            this.label10.Location = new System.Drawing.Point(233, 215);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(104, 16);
            this.label10.TabIndex = 108;
            this.label10.Text = "GPS Search Mode";
            this.label10.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label9
            // 
            this.label9.Location = new System.Drawing.Point(164, 191);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(171, 18);
            this.label9.TabIndex = 107;
            this.label9.Text = "GPS Code Phase Window (Chip)";
            this.label9.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // txtDwell_GpsCodePhaseWin
            // 
            this.txtDwell_GpsCodePhaseWin.Location = new System.Drawing.Point(60, 191);
            this.txtDwell_GpsCodePhaseWin.Name = "txtDwell_GpsCodePhaseWin";
            this.txtDwell_GpsCodePhaseWin.Size = new System.Drawing.Size(100, 20);
            this.txtDwell_GpsCodePhaseWin.TabIndex = 98;
            this.txtDwell_GpsCodePhaseWin.Leave += new System.EventHandler(this.txtDwell_GpsCodePhase_Leave);
            // 
            // label8
            // 
            this.label8.Location = new System.Drawing.Point(164, 167);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(171, 18);
            this.label8.TabIndex = 106;
            this.label8.Text = "GPS Code Phase Ctr (Chip*32)";
            this.label8.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // txtDwell_GpsCodePhaseCtr
            // 
            this.txtDwell_GpsCodePhaseCtr.Location = new System.Drawing.Point(60, 167);
            this.txtDwell_GpsCodePhaseCtr.Name = "txtDwell_GpsCodePhaseCtr";
            this.txtDwell_GpsCodePhaseCtr.Size = new System.Drawing.Size(100, 20);
            this.txtDwell_GpsCodePhaseCtr.TabIndex = 97;
            this.txtDwell_GpsCodePhaseCtr.Leave += new System.EventHandler(this.txtDwell_GpsCodePhase_Leave);
            // 
            // label7
            // 
            this.label7.Location = new System.Drawing.Point(164, 143);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(171, 18);
            this.label7.TabIndex = 105;
            this.label7.Text = "GPS Doppler Window (Hz)";
            this.label7.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // txtDwell_GpsDoppWindow
            // 
            this.txtDwell_GpsDoppWindow.Location = new System.Drawing.Point(60, 143);
            this.txtDwell_GpsDoppWindow.Name = "txtDwell_GpsDoppWindow";
            this.txtDwell_GpsDoppWindow.Size = new System.Drawing.Size(100, 20);
            this.txtDwell_GpsDoppWindow.TabIndex = 96;
            this.txtDwell_GpsDoppWindow.Leave += new System.EventHandler(this.txtDwell_Dopp_Leave);
            // 
            // label6
            // 
            this.label6.Location = new System.Drawing.Point(164, 119);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(171, 18);
            this.label6.TabIndex = 104;
            this.label6.Text = "GPS Doppler (Hz)";
            this.label6.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label16
            // 
            this.label16.Location = new System.Drawing.Point(164, 95);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(171, 18);
            this.label16.TabIndex = 103;
            this.label16.Text = "GPS SV Id";
            this.label16.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label11
            // 
            this.label11.Location = new System.Drawing.Point(164, 239);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(171, 18);
            this.label11.TabIndex = 109;
            this.label11.Text = "GPS Num PostD";
            this.label11.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // tabPageGLO
            // 
            this.tabPageGLO.Controls.Add(this.txtDwell_GloReserved);
            this.tabPageGLO.Controls.Add(this.label4);
            this.tabPageGLO.Controls.Add(this.txtDwell_GloHwChan);
            this.tabPageGLO.Controls.Add(this.cboDwell_GloFreq);
            this.tabPageGLO.Controls.Add(this.chkDwell_GloRandomize);
            this.tabPageGLO.Controls.Add(this.chkDwell_GloTruncate);
            this.tabPageGLO.Controls.Add(this.chkDwell_GloAutomatic);
            this.tabPageGLO.Controls.Add(this.label31);
            this.tabPageGLO.Controls.Add(this.label21);
            this.tabPageGLO.Controls.Add(this.txtDwell_GloPFA);
            this.tabPageGLO.Controls.Add(this.label23);
            this.tabPageGLO.Controls.Add(this.txtDwell_GloNumPosted);
            this.tabPageGLO.Controls.Add(this.cboDwell_GloSrchMode);
            this.tabPageGLO.Controls.Add(this.label24);
            this.tabPageGLO.Controls.Add(this.label25);
            this.tabPageGLO.Controls.Add(this.txtDwell_GloCodePhaseWin);
            this.tabPageGLO.Controls.Add(this.label26);
            this.tabPageGLO.Controls.Add(this.txtDwell_GloCodePhaseCtr);
            this.tabPageGLO.Controls.Add(this.label27);
            this.tabPageGLO.Controls.Add(this.txtDwell_GloDoppWin);
            this.tabPageGLO.Controls.Add(this.label28);
            this.tabPageGLO.Controls.Add(this.txtDwell_GloDopp);
            this.tabPageGLO.Controls.Add(this.label30);
            this.tabPageGLO.Location = new System.Drawing.Point(4, 22);
            this.tabPageGLO.Name = "tabPageGLO";
            this.tabPageGLO.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageGLO.Size = new System.Drawing.Size(358, 341);
            this.tabPageGLO.TabIndex = 1;
            this.tabPageGLO.Text = "GLO Controls";
            this.tabPageGLO.UseVisualStyleBackColor = true;
            // 
            // txtDwell_GloReserved
            // 
            this.txtDwell_GloReserved.Location = new System.Drawing.Point(6, 296);
            this.txtDwell_GloReserved.Name = "txtDwell_GloReserved";
            this.txtDwell_GloReserved.Size = new System.Drawing.Size(100, 20);
            this.txtDwell_GloReserved.TabIndex = 105;
            // 
            // label4
            // 
            this.label4.Location = new System.Drawing.Point(110, 296);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(88, 18);
            this.label4.TabIndex = 115;
            this.label4.Text = "GLO Reserved";
            this.label4.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // txtDwell_GloHwChan
            // 
            this.txtDwell_GloHwChan.Location = new System.Drawing.Point(6, 272);
            this.txtDwell_GloHwChan.Name = "txtDwell_GloHwChan";
            this.txtDwell_GloHwChan.Size = new System.Drawing.Size(100, 20);
            this.txtDwell_GloHwChan.TabIndex = 104;
            this.txtDwell_GloHwChan.Leave += new System.EventHandler(this.txtDwell_GloHwChan_Leave);
            // 
            // cboDwell_GloFreq
            // 
            this.cboDwell_GloFreq.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboDwell_GloFreq.Location = new System.Drawing.Point(6, 80);
            this.cboDwell_GloFreq.Name = "cboDwell_GloFreq";
            this.cboDwell_GloFreq.Size = new System.Drawing.Size(100, 21);
            this.cboDwell_GloFreq.TabIndex = 96;
            this.cboDwell_GloFreq.Tag = "";
            this.cboDwell_GloFreq.Leave += new System.EventHandler(this.cboDwell_GloFreq_Leave);
            // 
            // chkDwell_GloRandomize
            // 
            this.chkDwell_GloRandomize.Location = new System.Drawing.Point(6, 48);
            this.chkDwell_GloRandomize.Name = "chkDwell_GloRandomize";
            this.chkDwell_GloRandomize.Size = new System.Drawing.Size(232, 24);
            this.chkDwell_GloRandomize.TabIndex = 95;
            this.chkDwell_GloRandomize.Text = "GLO Randomize Doppler";
            // 
            // chkDwell_GloTruncate
            // 
            this.chkDwell_GloTruncate.Location = new System.Drawing.Point(6, 24);
            this.chkDwell_GloTruncate.Name = "chkDwell_GloTruncate";
            this.chkDwell_GloTruncate.Size = new System.Drawing.Size(232, 24);
            this.chkDwell_GloTruncate.TabIndex = 94;
            this.chkDwell_GloTruncate.Text = "GLO Truncate Code Phase Center";
            // 
            // chkDwell_GloAutomatic
            // 
            this.chkDwell_GloAutomatic.Location = new System.Drawing.Point(6, 0);
            this.chkDwell_GloAutomatic.Name = "chkDwell_GloAutomatic";
            this.chkDwell_GloAutomatic.Size = new System.Drawing.Size(232, 24);
            this.chkDwell_GloAutomatic.TabIndex = 93;
            this.chkDwell_GloAutomatic.Text = "GLO Automatic Code Phase and Doppler";
            // 
            // label31
            // 
            this.label31.Location = new System.Drawing.Point(110, 272);
            this.label31.Name = "label31";
            this.label31.Size = new System.Drawing.Size(155, 18);
            this.label31.TabIndex = 114;
            this.label31.Text = "GLO HW Channel";
            this.label31.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label21
            // 
            this.label21.Location = new System.Drawing.Point(110, 248);
            this.label21.Name = "label21";
            this.label21.Size = new System.Drawing.Size(163, 18);
            this.label21.TabIndex = 113;
            this.label21.Text = "GLO Probability of False Alarm";
            this.label21.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // txtDwell_GloPFA
            // 
            this.txtDwell_GloPFA.Location = new System.Drawing.Point(6, 248);
            this.txtDwell_GloPFA.Name = "txtDwell_GloPFA";
            this.txtDwell_GloPFA.Size = new System.Drawing.Size(100, 20);
            this.txtDwell_GloPFA.TabIndex = 103;
            this.txtDwell_GloPFA.Leave += new System.EventHandler(this.txtDwell_PFA_Leave);
            // 
            // label23
            // 
            this.label23.Location = new System.Drawing.Point(110, 224);
            this.label23.Name = "label23";
            this.label23.Size = new System.Drawing.Size(155, 18);
            this.label23.TabIndex = 112;
            this.label23.Text = "GLO Num PostD";
            this.label23.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // txtDwell_GloNumPosted
            // 
            this.txtDwell_GloNumPosted.Location = new System.Drawing.Point(6, 224);
            this.txtDwell_GloNumPosted.Name = "txtDwell_GloNumPosted";
            this.txtDwell_GloNumPosted.Size = new System.Drawing.Size(100, 20);
            this.txtDwell_GloNumPosted.TabIndex = 102;
            // 
            // cboDwell_GloSrchMode
            // 
            this.cboDwell_GloSrchMode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboDwell_GloSrchMode.Location = new System.Drawing.Point(6, 200);
            this.cboDwell_GloSrchMode.Name = "cboDwell_GloSrchMode";
            this.cboDwell_GloSrchMode.Size = new System.Drawing.Size(150, 21);
            this.cboDwell_GloSrchMode.TabIndex = 101;
            // 
            // label24
            // 
            this.label24.Location = new System.Drawing.Point(158, 200);
            this.label24.Name = "label24";
            this.label24.Size = new System.Drawing.Size(99, 16);
            this.label24.TabIndex = 111;
            this.label24.Text = "GLO Search Mode";
            this.label24.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label25
            // 
            this.label25.Location = new System.Drawing.Point(110, 176);
            this.label25.Name = "label25";
            this.label25.Size = new System.Drawing.Size(171, 18);
            this.label25.TabIndex = 110;
            this.label25.Text = "GLO Code Phase Window (Chip)";
            this.label25.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // txtDwell_GloCodePhaseWin
            // 
            this.txtDwell_GloCodePhaseWin.Location = new System.Drawing.Point(6, 176);
            this.txtDwell_GloCodePhaseWin.Name = "txtDwell_GloCodePhaseWin";
            this.txtDwell_GloCodePhaseWin.Size = new System.Drawing.Size(100, 20);
            this.txtDwell_GloCodePhaseWin.TabIndex = 100;
            this.txtDwell_GloCodePhaseWin.Leave += new System.EventHandler(this.txtDwell_GloCodePhase_Leave);
            // 
            // label26
            // 
            this.label26.Location = new System.Drawing.Point(110, 152);
            this.label26.Name = "label26";
            this.label26.Size = new System.Drawing.Size(163, 18);
            this.label26.TabIndex = 109;
            this.label26.Text = "GLO Code Phase Ctr (Chip*32)";
            this.label26.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // txtDwell_GloCodePhaseCtr
            // 
            this.txtDwell_GloCodePhaseCtr.Location = new System.Drawing.Point(6, 152);
            this.txtDwell_GloCodePhaseCtr.Name = "txtDwell_GloCodePhaseCtr";
            this.txtDwell_GloCodePhaseCtr.Size = new System.Drawing.Size(100, 20);
            this.txtDwell_GloCodePhaseCtr.TabIndex = 99;
            this.txtDwell_GloCodePhaseCtr.Leave += new System.EventHandler(this.txtDwell_GloCodePhase_Leave);
            // 
            // label27
            // 
            this.label27.Location = new System.Drawing.Point(110, 128);
            this.label27.Name = "label27";
            this.label27.Size = new System.Drawing.Size(155, 18);
            this.label27.TabIndex = 108;
            this.label27.Text = "GLO Doppler Window (Hz)";
            this.label27.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // txtDwell_GloDoppWin
            // 
            this.txtDwell_GloDoppWin.Location = new System.Drawing.Point(6, 128);
            this.txtDwell_GloDoppWin.Name = "txtDwell_GloDoppWin";
            this.txtDwell_GloDoppWin.Size = new System.Drawing.Size(100, 20);
            this.txtDwell_GloDoppWin.TabIndex = 98;
            this.txtDwell_GloDoppWin.Leave += new System.EventHandler(this.txtDwell_DoppWindow_Leave);
            // 
            // label28
            // 
            this.label28.Location = new System.Drawing.Point(110, 104);
            this.label28.Name = "label28";
            this.label28.Size = new System.Drawing.Size(155, 18);
            this.label28.TabIndex = 107;
            this.label28.Text = "GLO Doppler (Hz)";
            this.label28.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // txtDwell_GloDopp
            // 
            this.txtDwell_GloDopp.Location = new System.Drawing.Point(6, 104);
            this.txtDwell_GloDopp.Name = "txtDwell_GloDopp";
            this.txtDwell_GloDopp.Size = new System.Drawing.Size(100, 20);
            this.txtDwell_GloDopp.TabIndex = 97;
            this.txtDwell_GloDopp.Tag = "";
            this.txtDwell_GloDopp.Leave += new System.EventHandler(this.txtDwell_Dopp_Leave);
            // 
            // label30
            // 
            this.label30.Location = new System.Drawing.Point(110, 80);
            this.label30.Name = "label30";
            this.label30.Size = new System.Drawing.Size(155, 18);
            this.label30.TabIndex = 106;
            this.label30.Text = "GLO Freq K";
            this.label30.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // tabPageBDS
            // 
            this.tabPageBDS.Controls.Add(this.label33);
            this.tabPageBDS.Controls.Add(this.txtDwell_BDSPfa);
            this.tabPageBDS.Controls.Add(this.label32);
            this.tabPageBDS.Controls.Add(this.txtDwell_BDSNumPostD);
            this.tabPageBDS.Controls.Add(this.label29);
            this.tabPageBDS.Controls.Add(this.cboDwell_BDSSrchMode);
            this.tabPageBDS.Controls.Add(this.label20);
            this.tabPageBDS.Controls.Add(this.txtDwell_BDSCodePhWindow);
            this.tabPageBDS.Controls.Add(this.label19);
            this.tabPageBDS.Controls.Add(this.txtDwell_BDSCodePhCenter);
            this.tabPageBDS.Controls.Add(this.label18);
            this.tabPageBDS.Controls.Add(this.txtDwell_BDSDoppWinHz);
            this.tabPageBDS.Controls.Add(this.txtDwell_BDSDoppMps);
            this.tabPageBDS.Controls.Add(this.label17);
            this.tabPageBDS.Controls.Add(this.label15);
            this.tabPageBDS.Controls.Add(this.nudDwell_BDSSv);
            this.tabPageBDS.Controls.Add(this.chkDwell_BDSOnboardTrunc);
            this.tabPageBDS.Controls.Add(this.chkDwell_BDSAuto);
            this.tabPageBDS.Location = new System.Drawing.Point(4, 22);
            this.tabPageBDS.Name = "tabPageBDS";
            this.tabPageBDS.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageBDS.Size = new System.Drawing.Size(358, 341);
            this.tabPageBDS.TabIndex = 2;
            this.tabPageBDS.Text = "BDS Controlls";
            this.tabPageBDS.UseVisualStyleBackColor = true;
            // 
            // label33
            // 
            this.label33.AutoSize = true;
            this.label33.Location = new System.Drawing.Point(140, 251);
            this.label33.Name = "label33";
            this.label33.Size = new System.Drawing.Size(183, 13);
            this.label33.TabIndex = 18;
            this.label33.Text = "BDS Probablity of False Alarm (10^-n)";
            // 
            // txtDwell_BDSPfa
            // 
            this.txtDwell_BDSPfa.Location = new System.Drawing.Point(8, 251);
            this.txtDwell_BDSPfa.Name = "txtDwell_BDSPfa";
            this.txtDwell_BDSPfa.Size = new System.Drawing.Size(120, 20);
            this.txtDwell_BDSPfa.TabIndex = 17;
            this.txtDwell_BDSPfa.Leave += new System.EventHandler(this.txtDwell_BDSPfa_Leave);
            // 
            // label32
            // 
            this.label32.AutoSize = true;
            this.label32.Location = new System.Drawing.Point(140, 219);
            this.label32.Name = "label32";
            this.label32.Size = new System.Drawing.Size(159, 13);
            this.label32.TabIndex = 16;
            this.label32.Text = "BDS Number of Post Detections";
            // 
            // txtDwell_BDSNumPostD
            // 
            this.txtDwell_BDSNumPostD.Location = new System.Drawing.Point(8, 219);
            this.txtDwell_BDSNumPostD.Name = "txtDwell_BDSNumPostD";
            this.txtDwell_BDSNumPostD.Size = new System.Drawing.Size(121, 20);
            this.txtDwell_BDSNumPostD.TabIndex = 15;
            this.txtDwell_BDSNumPostD.Leave += new System.EventHandler(this.txtDwell_BDSNumPostD_Leave);
            // 
            // label29
            // 
            this.label29.AutoSize = true;
            this.label29.Location = new System.Drawing.Point(140, 189);
            this.label29.Name = "label29";
            this.label29.Size = new System.Drawing.Size(96, 13);
            this.label29.TabIndex = 14;
            this.label29.Text = "BDS Search Mode";
            // 
            // cboDwell_BDSSrchMode
            // 
            this.cboDwell_BDSSrchMode.FormattingEnabled = true;
            this.cboDwell_BDSSrchMode.Location = new System.Drawing.Point(8, 189);
            this.cboDwell_BDSSrchMode.Name = "cboDwell_BDSSrchMode";
            this.cboDwell_BDSSrchMode.Size = new System.Drawing.Size(123, 21);
            this.cboDwell_BDSSrchMode.TabIndex = 13;
            // 
            // label20
            // 
            this.label20.AutoSize = true;
            this.label20.Location = new System.Drawing.Point(140, 163);
            this.label20.Name = "label20";
            this.label20.Size = new System.Drawing.Size(173, 13);
            this.label20.TabIndex = 12;
            this.label20.Text = "BDS Code Phase Window (Chipx1)";
            // 
            // txtDwell_BDSCodePhWindow
            // 
            this.txtDwell_BDSCodePhWindow.Location = new System.Drawing.Point(7, 163);
            this.txtDwell_BDSCodePhWindow.Name = "txtDwell_BDSCodePhWindow";
            this.txtDwell_BDSCodePhWindow.Size = new System.Drawing.Size(124, 20);
            this.txtDwell_BDSCodePhWindow.TabIndex = 11;
            this.txtDwell_BDSCodePhWindow.Leave += new System.EventHandler(this.txtDwell_BDSCodePhWindow_Leave);
            // 
            // label19
            // 
            this.label19.AutoSize = true;
            this.label19.Location = new System.Drawing.Point(140, 137);
            this.label19.Name = "label19";
            this.label19.Size = new System.Drawing.Size(171, 13);
            this.label19.TabIndex = 10;
            this.label19.Text = "BDS Code Phase Center (Chipx40)";
            // 
            // txtDwell_BDSCodePhCenter
            // 
            this.txtDwell_BDSCodePhCenter.Location = new System.Drawing.Point(8, 137);
            this.txtDwell_BDSCodePhCenter.Name = "txtDwell_BDSCodePhCenter";
            this.txtDwell_BDSCodePhCenter.Size = new System.Drawing.Size(122, 20);
            this.txtDwell_BDSCodePhCenter.TabIndex = 9;
            this.txtDwell_BDSCodePhCenter.Leave += new System.EventHandler(this.txtDwell_BDSCodePhCenter_Leave);
            // 
            // label18
            // 
            this.label18.AutoSize = true;
            this.label18.Location = new System.Drawing.Point(140, 108);
            this.label18.Name = "label18";
            this.label18.Size = new System.Drawing.Size(172, 13);
            this.label18.TabIndex = 8;
            this.label18.Text = "BDS Doppler 2 Sided Window (Hz)";
            // 
            // txtDwell_BDSDoppWinHz
            // 
            this.txtDwell_BDSDoppWinHz.Location = new System.Drawing.Point(8, 108);
            this.txtDwell_BDSDoppWinHz.Name = "txtDwell_BDSDoppWinHz";
            this.txtDwell_BDSDoppWinHz.Size = new System.Drawing.Size(123, 20);
            this.txtDwell_BDSDoppWinHz.TabIndex = 7;
            this.txtDwell_BDSDoppWinHz.Leave += new System.EventHandler(this.txtDwell_BDSDoppWinHz_Leave);
            // 
            // txtDwell_BDSDoppMps
            // 
            this.txtDwell_BDSDoppMps.Location = new System.Drawing.Point(8, 82);
            this.txtDwell_BDSDoppMps.Name = "txtDwell_BDSDoppMps";
            this.txtDwell_BDSDoppMps.Size = new System.Drawing.Size(123, 20);
            this.txtDwell_BDSDoppMps.TabIndex = 6;
            this.txtDwell_BDSDoppMps.Leave += new System.EventHandler(this.txtDwell_BDSDoppMps_Leave);
            // 
            // label17
            // 
            this.label17.AutoSize = true;
            this.label17.Location = new System.Drawing.Point(140, 82);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(155, 13);
            this.label17.TabIndex = 5;
            this.label17.Text = "BDS Doppler to search at (m/s)";
            // 
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.Location = new System.Drawing.Point(140, 53);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(46, 13);
            this.label15.TabIndex = 3;
            this.label15.Text = "BDS SV";
            // 
            // nudDwell_BDSSv
            // 
            this.nudDwell_BDSSv.Location = new System.Drawing.Point(8, 53);
            this.nudDwell_BDSSv.Maximum = new decimal(new int[] {
            37,
            0,
            0,
            0});
            this.nudDwell_BDSSv.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.nudDwell_BDSSv.Name = "nudDwell_BDSSv";
            this.nudDwell_BDSSv.Size = new System.Drawing.Size(123, 20);
            this.nudDwell_BDSSv.TabIndex = 2;
            this.nudDwell_BDSSv.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // chkDwell_BDSOnboardTrunc
            // 
            this.chkDwell_BDSOnboardTrunc.AutoSize = true;
            this.chkDwell_BDSOnboardTrunc.Location = new System.Drawing.Point(8, 29);
            this.chkDwell_BDSOnboardTrunc.Name = "chkDwell_BDSOnboardTrunc";
            this.chkDwell_BDSOnboardTrunc.Size = new System.Drawing.Size(205, 17);
            this.chkDwell_BDSOnboardTrunc.TabIndex = 1;
            this.chkDwell_BDSOnboardTrunc.Text = "BDS On-board Code phase truncation";
            this.chkDwell_BDSOnboardTrunc.UseVisualStyleBackColor = true;
            // 
            // chkDwell_BDSAuto
            // 
            this.chkDwell_BDSAuto.AutoSize = true;
            this.chkDwell_BDSAuto.Location = new System.Drawing.Point(7, 7);
            this.chkDwell_BDSAuto.Name = "chkDwell_BDSAuto";
            this.chkDwell_BDSAuto.Size = new System.Drawing.Size(199, 17);
            this.chkDwell_BDSAuto.TabIndex = 0;
            this.chkDwell_BDSAuto.Text = "BDS Automatic Code phase, doppler";
            this.chkDwell_BDSAuto.UseVisualStyleBackColor = true;
            // 
            // chkDwell_CommandBds
            // 
            this.chkDwell_CommandBds.AutoSize = true;
            this.chkDwell_CommandBds.Location = new System.Drawing.Point(114, 20);
            this.chkDwell_CommandBds.Name = "chkDwell_CommandBds";
            this.chkDwell_CommandBds.Size = new System.Drawing.Size(84, 17);
            this.chkDwell_CommandBds.TabIndex = 103;
            this.chkDwell_CommandBds.Text = "Enable BDS";
            this.chkDwell_CommandBds.UseVisualStyleBackColor = true;
            this.chkDwell_CommandBds.CheckedChanged += new System.EventHandler(this.chkDwell_CommandBds_CheckedChanged);
            // 
            // bnReloadDefaults
            // 
            this.bnReloadDefaults.Location = new System.Drawing.Point(8, 472);
            this.bnReloadDefaults.Name = "bnReloadDefaults";
            this.bnReloadDefaults.Size = new System.Drawing.Size(110, 20);
            this.bnReloadDefaults.TabIndex = 34;
            this.bnReloadDefaults.Text = "Restore Defaults";
            this.bnReloadDefaults.Click += new System.EventHandler(this.bnReloadDefaults_Click);
            // 
            // txtDwell_Reserved
            // 
            this.txtDwell_Reserved.Location = new System.Drawing.Point(141, 441);
            this.txtDwell_Reserved.Name = "txtDwell_Reserved";
            this.txtDwell_Reserved.Size = new System.Drawing.Size(100, 20);
            this.txtDwell_Reserved.TabIndex = 32;
            // 
            // label5
            // 
            this.label5.Location = new System.Drawing.Point(245, 441);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(88, 18);
            this.label5.TabIndex = 100;
            this.label5.Text = "Reserved";
            this.label5.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // txtDwell_PassCount
            // 
            this.txtDwell_PassCount.Enabled = false;
            this.txtDwell_PassCount.Location = new System.Drawing.Point(141, 515);
            this.txtDwell_PassCount.Name = "txtDwell_PassCount";
            this.txtDwell_PassCount.Size = new System.Drawing.Size(100, 20);
            this.txtDwell_PassCount.TabIndex = 31;
            this.txtDwell_PassCount.TabStop = false;
            this.txtDwell_PassCount.Visible = false;
            // 
            // label12
            // 
            this.label12.Location = new System.Drawing.Point(245, 515);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(155, 18);
            this.label12.TabIndex = 98;
            this.label12.Text = "Pass Dwell Count";
            this.label12.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.label12.Visible = false;
            // 
            // label13
            // 
            this.label13.Location = new System.Drawing.Point(245, 491);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(125, 18);
            this.label13.TabIndex = 97;
            this.label13.Text = "Total Number of Dwells";
            this.label13.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.label13.Visible = false;
            // 
            // txtDwell_TotalDwells
            // 
            this.txtDwell_TotalDwells.Enabled = false;
            this.txtDwell_TotalDwells.Location = new System.Drawing.Point(141, 491);
            this.txtDwell_TotalDwells.Name = "txtDwell_TotalDwells";
            this.txtDwell_TotalDwells.Size = new System.Drawing.Size(100, 20);
            this.txtDwell_TotalDwells.TabIndex = 30;
            this.txtDwell_TotalDwells.TabStop = false;
            this.txtDwell_TotalDwells.Visible = false;
            // 
            // label14
            // 
            this.label14.Location = new System.Drawing.Point(245, 467);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(129, 18);
            this.label14.TabIndex = 96;
            this.label14.Text = "Dwell Count";
            this.label14.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.label14.Visible = false;
            // 
            // txtDwell_DwellCount
            // 
            this.txtDwell_DwellCount.Enabled = false;
            this.txtDwell_DwellCount.Location = new System.Drawing.Point(141, 467);
            this.txtDwell_DwellCount.Name = "txtDwell_DwellCount";
            this.txtDwell_DwellCount.Size = new System.Drawing.Size(100, 20);
            this.txtDwell_DwellCount.TabIndex = 29;
            this.txtDwell_DwellCount.TabStop = false;
            this.txtDwell_DwellCount.Visible = false;
            // 
            // txtDwell_SeqNum
            // 
            this.txtDwell_SeqNum.Enabled = false;
            this.txtDwell_SeqNum.Location = new System.Drawing.Point(204, 16);
            this.txtDwell_SeqNum.Name = "txtDwell_SeqNum";
            this.txtDwell_SeqNum.Size = new System.Drawing.Size(100, 20);
            this.txtDwell_SeqNum.TabIndex = 2;
            // 
            // label1
            // 
            this.label1.Enabled = false;
            this.label1.Location = new System.Drawing.Point(308, 16);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(64, 18);
            this.label1.TabIndex = 88;
            this.label1.Text = "Seq Num";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // chkDwell_CommandGps
            // 
            this.chkDwell_CommandGps.Location = new System.Drawing.Point(8, 16);
            this.chkDwell_CommandGps.Name = "chkDwell_CommandGps";
            this.chkDwell_CommandGps.Size = new System.Drawing.Size(100, 24);
            this.chkDwell_CommandGps.TabIndex = 0;
            this.chkDwell_CommandGps.Text = "Enable GPS";
            this.chkDwell_CommandGps.CheckedChanged += new System.EventHandler(this.chkDwell_CommandGps_CheckedChanged);
            // 
            // chkDwell_CommandGlo
            // 
            this.chkDwell_CommandGlo.Location = new System.Drawing.Point(8, 40);
            this.chkDwell_CommandGlo.Name = "chkDwell_CommandGlo";
            this.chkDwell_CommandGlo.Size = new System.Drawing.Size(100, 24);
            this.chkDwell_CommandGlo.TabIndex = 1;
            this.chkDwell_CommandGlo.Text = "Enable  GLO";
            this.chkDwell_CommandGlo.CheckedChanged += new System.EventHandler(this.chkDwell_CommandGlo_CheckedChanged);
            // 
            // cboDwell_GpsDrxFlag
            // 
            this.cboDwell_GpsDrxFlag.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboDwell_GpsDrxFlag.Location = new System.Drawing.Point(204, 40);
            this.cboDwell_GpsDrxFlag.Name = "cboDwell_GpsDrxFlag";
            this.cboDwell_GpsDrxFlag.Size = new System.Drawing.Size(100, 21);
            this.cboDwell_GpsDrxFlag.TabIndex = 3;
            // 
            // label3
            // 
            this.label3.Location = new System.Drawing.Point(308, 40);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(64, 16);
            this.label3.TabIndex = 48;
            this.label3.Text = "DRx Flag";
            this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // bnPerformDwell
            // 
            this.bnPerformDwell.Location = new System.Drawing.Point(8, 440);
            this.bnPerformDwell.Name = "bnPerformDwell";
            this.bnPerformDwell.Size = new System.Drawing.Size(110, 20);
            this.bnPerformDwell.TabIndex = 33;
            this.bnPerformDwell.Text = "Perform Dwell";
            // 
            // pageGpsOneGen8Dwell
            // 
            this.Controls.Add(this.groupBox1);
            this.Name = "pageGpsOneGen8Dwell";
            this.Size = new System.Drawing.Size(415, 555);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.tabControl1.ResumeLayout(false);
            this.tabPageGPS.ResumeLayout(false);
            this.tabPageGPS.PerformLayout();
            this.tabPageGLO.ResumeLayout(false);
            this.tabPageGLO.PerformLayout();
            this.tabPageBDS.ResumeLayout(false);
            this.tabPageBDS.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudDwell_BDSSv)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion
        private System.Windows.Forms.CheckBox   chkDwell_CommandGlo;
        private System.Windows.Forms.CheckBox   chkDwell_CommandGps;
        private System.Windows.Forms.ComboBox   cboDwell_GpsDrxFlag;
        private System.Windows.Forms.Label      label3;
        private System.Windows.Forms.Button     bnPerformDwell;
        private System.Windows.Forms.GroupBox   groupBox1;
        private System.Windows.Forms.Label      label1;
        /// <summary>
        /// Disabled in the designer, and bound as an FTM_ULONG input with default '0'.
        /// </summary>
        private System.Windows.Forms.TextBox    txtDwell_SeqNum;
        private System.Windows.Forms.TextBox    txtDwell_Reserved;
        private System.Windows.Forms.Label      label5;
        /// <summary>
        /// The pass count, total dwells and dwell count boxes are hidden and disabled in the
        /// designer, and each is bound as an FTM_USHORT input with default '0'.
        /// </summary>
        private System.Windows.Forms.TextBox    txtDwell_PassCount;
        private System.Windows.Forms.Label      label12;
        private System.Windows.Forms.Label      label13;
        private System.Windows.Forms.TextBox    txtDwell_TotalDwells;
        private System.Windows.Forms.Label      label14;
        private System.Windows.Forms.TextBox    txtDwell_DwellCount;
        private System.Windows.Forms.Button bnReloadDefaults;
        private System.Windows.Forms.CheckBox chkDwell_CommandBds;
        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage tabPageGPS;

        private System.Windows.Forms.TextBox txtDwell_GpsReserved;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox txtDwell_GpsSvid;
        private System.Windows.Forms.TextBox txtDwell_GpsDopp;
        private System.Windows.Forms.CheckBox chkDwell_GpsRandomize;
        private System.Windows.Forms.CheckBox chkDwell_GpsTruncate;
        private System.Windows.Forms.CheckBox chkDwell_GpsAutomatic;
        private System.Windows.Forms.Label label22;
        private System.Windows.Forms.TextBox txtDwell_GpsPFA;
        private System.Windows.Forms.TextBox txtDwell_GpsNumPostd;
        /// <summary>
        /// Offers 14 modes under INTERNAL_RELEASE and 5 otherwise, and is hidden in the second
        /// case.
        /// </summary>
        private System.Windows.Forms.ComboBox cboDwell_GpsSrchMode;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.TextBox txtDwell_GpsCodePhaseWin;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.TextBox txtDwell_GpsCodePhaseCtr;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.TextBox txtDwell_GpsDoppWindow;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.TabPage tabPageGLO;
        private System.Windows.Forms.TextBox txtDwell_GloReserved;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.TextBox txtDwell_GloHwChan;
        /// <summary>
        /// Shows k from −7 to +6, stored as codes 1–14.
        /// </summary>
        private System.Windows.Forms.ComboBox cboDwell_GloFreq;
        private System.Windows.Forms.CheckBox chkDwell_GloRandomize;
        private System.Windows.Forms.CheckBox chkDwell_GloTruncate;
        private System.Windows.Forms.CheckBox chkDwell_GloAutomatic;
        private System.Windows.Forms.Label label31;
        private System.Windows.Forms.Label label21;
        private System.Windows.Forms.TextBox txtDwell_GloPFA;
        private System.Windows.Forms.Label label23;
        private System.Windows.Forms.TextBox txtDwell_GloNumPosted;
        private System.Windows.Forms.ComboBox cboDwell_GloSrchMode;
        private System.Windows.Forms.Label label24;
        private System.Windows.Forms.Label label25;
        private System.Windows.Forms.TextBox txtDwell_GloCodePhaseWin;
        private System.Windows.Forms.Label label26;
        private System.Windows.Forms.TextBox txtDwell_GloCodePhaseCtr;
        private System.Windows.Forms.Label label27;
        private System.Windows.Forms.TextBox txtDwell_GloDoppWin;
        private System.Windows.Forms.Label label28;
        private System.Windows.Forms.TextBox txtDwell_GloDopp;
        private System.Windows.Forms.Label label30;
        private System.Windows.Forms.TabPage tabPageBDS;
        private System.Windows.Forms.CheckBox chkDwell_BDSOnboardTrunc;
        private System.Windows.Forms.CheckBox chkDwell_BDSAuto;
        private System.Windows.Forms.Label label17;
        private System.Windows.Forms.Label label15;
        /// <summary>
        /// Limited to 1–37 by the designer, with a starting value of 1.
        /// </summary>
        private System.Windows.Forms.NumericUpDown nudDwell_BDSSv;
        private System.Windows.Forms.Label label18;
        private System.Windows.Forms.TextBox txtDwell_BDSDoppWinHz;
        private System.Windows.Forms.TextBox txtDwell_BDSDoppMps;
        private System.Windows.Forms.TextBox txtDwell_BDSCodePhCenter;
        private System.Windows.Forms.Label label19;
        private System.Windows.Forms.ComboBox cboDwell_BDSSrchMode;
        private System.Windows.Forms.Label label20;
        private System.Windows.Forms.TextBox txtDwell_BDSCodePhWindow;
        private System.Windows.Forms.Label label32;
        private System.Windows.Forms.TextBox txtDwell_BDSNumPostD;
        private System.Windows.Forms.Label label29;
        private System.Windows.Forms.Label label33;
        private System.Windows.Forms.TextBox txtDwell_BDSPfa;
        /// <summary>
        /// Disposed in Dispose when it is not null.
        /// </summary>
        private System.ComponentModel.IContainer components;

        
    }
}
