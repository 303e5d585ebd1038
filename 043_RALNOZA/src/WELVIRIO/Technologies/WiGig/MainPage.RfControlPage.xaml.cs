/*
 * Runs the RF control page of the WiGig main page. Event handlers read values from rfPage
 * controls, pass them as strings to BizLogic RF calls, and print the string array each call
 * returns through PrintMessages; several then refresh the page. Several handlers first call
 * CheckRFIC_IsWork(false) and take the RFIC index from rfPage.RfSelect, and the gain-setting paths
 * send 0xFE in its place when RfMassiveFlag is set. SetRFSelectUserControl lays out the antenna
 * map for a named module: it parses per-module coordinate strings into Thickness margins and line
 * sizes, then applies them. Handlers catch exceptions and print their text rather than letting
 * them propagate; the temperature refresh is the one that discards them.
 */
using System;
using System.IO.Ports;
using System.Timers;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;


using RALNOZA.QRCT.ModuleLib;
using RALNOZA.QRCT.ModuleLib.Interfaces;
using RALNOZA.QRCT.ModuleLib.MessageBus;
using RALNOZA.QRCT.ModuleLib.Messages.Panel;
using RALNOZA.WPF.Controls.CustomControls;

namespace RALNOZA.QRCT.Technologies.WiGig
{
    public partial class MainPage : GenericQRCTBase, ICommunication, ISubscriber<WigigStatusInfo>
    {
        #region Control Group Decelration
        #endregion
        #region Module Instants


        #endregion
        #region RF CONTROL PAGE
        /// <summary>
        /// Sets the common label, separator, three type labels and three E/D/R inputs of the sector
        /// parameters panel through one chained assignment, so all eight always share one
        /// visibility.
        /// </summary>
        private void RF_Common_Control_Visibility(Visibility visibility)
        {
            //RF Common
            this.rfPage.RfSectorParams.LabelCommon.Visibility =
            this.rfPage.RfSectorParams.SeparatorCommon.Visibility =
            this.rfPage.RfSectorParams.LabelCommonEtype.Visibility =
            this.rfPage.RfSectorParams.LabelCommonDtype.Visibility =
            this.rfPage.RfSectorParams.LabelCommonRtype.Visibility =
            this.rfPage.RfSectorParams.EtypeCommon.Visibility =
            this.rfPage.RfSectorParams.DtypeCommon.Visibility =
            this.rfPage.RfSectorParams.RtypeCommon.Visibility = visibility;
        }

        /// <summary>
        /// Sends the common E, D and R values to the device, then reads the gain lineup back to
        /// decide whether the BRD value-change message is shown. Both calls use
        /// ConstGainIndexForLinup, so the readback refers to the entry just written.
        /// </summary>
        private void EDRtypeCommonChangedEventHandler(object sender, EventArgs e)
        {
            // Leaves without any device call or message when the RFIC check fails; every check in
            // this file passes false the same way.
            if (this.CheckRFIC_IsWork(false) == false)
            {
                return;
            }

            string[] result = null;
            try
            {
                if (this.CheckRFIC_IsWork(false))
                {
                    // With RfMassiveFlag set, the literal 0xFE is sent instead of the selected
                    // index; otherwise the index goes as its decimal string, e.g. index 2 becomes
                    // "2".
                    string rficIndex = (this.RfMassiveFlag) ? "0xFE" : this.rfPage.RfSelect.SelectedRFICIndex.ToString();
                    // Argument order is RFIC, gain index, E, D, R, taken from each control's
                    // IntValue; the TPC handler below relies on the same order.
                    result = BizLogic.RF_CommonEDRGainSet(rficIndex, ConstGainIndexForLinup.ToString(),
                                                          this.rfPage.RfSectorParams.EtypeCommon.IntValue.ToString(),
                                                          this.rfPage.RfSectorParams.DtypeCommon.IntValue.ToString(),
                                                          this.rfPage.RfSectorParams.RtypeCommon.IntValue.ToString());

                    // Overwrites result, so only the lineup readback is printed at the end, not
                    // the reply of the gain set.
                    result = BizLogic.RF_GainLinueupGet(rficIndex, "1", ConstGainIndexForLinup.ToString());
                    // Field 4 of the readback must parse as an integer; 1 hides the message and
                    // any other value shows it. A short array or non-numeric field throws and is
                    // printed by the catch.
                    this.rfPage.RfSectorParams.MessageBRDValueChange.Visibility = (int.Parse(result[4]) == 1) ? Visibility.Hidden : Visibility.Visible;
                }
            }
            catch (Exception ex)
            {
                this.PrintMessages(new string[] { ex.ToString() }, printMessageType.Flow);
            }
            // Printing sits after the try block, so if the readback call throws, the gain-set
            // reply still held in result is printed after the exception text.
            if (result != null)
            {
                this.PrintMessages(result, printMessageType.Flow);
            }
        }
        /// <summary>
        /// Calls RF_PhaseShiftAllPSH for the selected RFIC in the current switch mode, then
        /// refreshes the page. Unlike the gain handlers it always uses the selected index and
        /// ignores RfMassiveFlag.
        /// </summary>
        private void Add90PhaseRFEventHandler(object sender, EventArgs e)
        {
            string[] result = null;
            try
            {
                if (this.CheckRFIC_IsWork(false))
                {
                    // This workaround for 2 bytes phase shift values over SPMI
                    result = BizLogic.RF_PhaseShiftAllPSH(this.rfPage.RfSelect.SelectedRFICIndex.ToString(),
                                                        this.rfPage.RfSwitchMode.RfMode);
                    // Reuses the refresh click handler with the same sender and arguments so the
                    // page shows the values after the shift; this runs before the reply is
                    // printed.
                    this.RfRefreshClickEventHandler(sender, e);
                }
             
                if (result != null)
                {
                    this.PrintMessages(result, printMessageType.Flow);
                }
            }
            catch (Exception ex)
            {
                this.PrintMessages(new string[] { ex.ToString() }, printMessageType.Flow);
            }
        }
        /// <summary>
        /// Calls RF_Tx_Power_Measure_TSSI and updates both readouts from one reply: field 2 feeds
        /// the temperature display and field 3 the TSSI value.
        /// </summary>
        private void RfTSSIClickEventChangedEventHandler(object sender, EventArgs e)
        {
            string[] result = null;
            try
            {

                if (this.CheckRFIC_IsWork(false))
                {
                    // The four 0xFF arguments never change; only the RFIC index and
                    // ConstGainIndexForLinup vary, and RfMassiveFlag is not consulted.
                    result = BizLogic.RF_Tx_Power_Measure_TSSI(this.rfPage.RfSelect.SelectedRFICIndex.ToString(), "0xFF", "0xFF", "0xFF", "0xFF", ConstGainIndexForLinup.ToString());
                    // Update Tx power 
                    double TSSIvalue;
                    // TryParse leaves TSSIvalue at 0 when field 3 is not a number, which the next
                    // statement treats like a reading of zero and shows as "--.--". Any nonzero
                    // value, negative included, is shown rounded to two decimals, e.g. "12.347"
                    // shows as "12.35".
                    double.TryParse(result[3], out TSSIvalue);

                    //if TSSI > 0 -> Update the value, else NA
                    this.rfPage.RfTPCControl.TSSIValue = (TSSIvalue != 0) ? Math.Round(TSSIvalue, 2).ToString() :
                        "--.--";

                    double temp = Math.Round(Convert.ToDouble(result[2]), 1);
                    this.UpdateRfTemparatureInGui(temp);
                }

                if (result != null)
                {
                    this.PrintMessages(result, printMessageType.Flow);
                }
            }
            catch (Exception ex)
            {
                this.PrintMessages(new string[] { ex.ToString() }, printMessageType.Flow);
            }
        }
        /// <summary>
        /// Calls RF_TPC_Calc_Power_Offset with the scaled TPC delta, writes the three values it
        /// returns as the common gain, then refreshes the page; both replies are printed.
        /// </summary>
        private void RfTPCRunDeltaChangeEventHandler(object sender, EventArgs e)
        {
            string[] result = null;
            try
            {
                if (this.CheckRFIC_IsWork(false))
                {
                    // Example: a delta of 3 is sent as "30".
                    int deltaValueTPC = rfPage.RfTPCControl.DeltaTPCValue * 10; // Multip the value with ten, cuase the TPC has only one floating point and the db core is excpect to get the data with two floting points.   
                    // 0xFFFF and 0x7FFFFFFF are passed unchanged on every call; the current
                    // SectorGain goes with the scaled delta.
                    result = BizLogic.RF_TPC_Calc_Power_Offset(this.rfPage.RfSelect.SelectedRFICIndex.ToString(), "0xFFFF", "0x7FFFFFFF",
                        this.rfPage.RfSectorParams.SectorGain.ToString(), deltaValueTPC.ToString());
                    if (result != null)
                    {
                        this.PrintMessages(result, printMessageType.Flow);
                    }

                    // Fields 3, 4 and 5 of the offset reply go, in that order, into the E, D and R
                    // positions of RF_CommonEDRGainSet, so the reply needs at least six entries or
                    // the indexer throws into the catch. The 0xFE substitution matches
                    // EDRtypeCommonChangedEventHandler.
                    string rficIndex = (this.RfMassiveFlag) ? "0xFE" : this.rfPage.RfSelect.SelectedRFICIndex.ToString();
                    // Update gui calc for the current selected phy sector
                    result = BizLogic.RF_CommonEDRGainSet(rficIndex, ConstGainIndexForLinup.ToString(), result[3].ToString(),
                                                          result[4].ToString(), result[5].ToString());
                    // The refresh follows the gain set, so the page reads back the values just
                    // written.
                    this.RfRefreshClickEventHandler(sender, e);
                }

                if (result != null)
                {
                    this.PrintMessages(result, printMessageType.Flow);
                }
            }
            catch (Exception ex)
            {
                this.PrintMessages(new string[] { ex.ToString() }, printMessageType.Flow);
            }
        }
        /// <summary>
        /// Passes the module type string chosen on the page to SetRFSelectUserControl; that method
        /// catches its own errors, and this catch covers anything else.
        /// </summary>
        public void SelectRfModuleEventHandler(object sender, EventArgs e)
        {
            try
            {
                SetRFSelectUserControl(this.rfPage.SelectedModuleType);
            }
            catch (Exception ex)
            {
                this.PrintMessages(new string[] { ex.ToString() }, printMessageType.Flow);
            }
        }

        /// <summary>
        /// Lays out the antenna map for a named module. Each case fills three string tables; these
        /// are parsed into 32 array-element margins and six calibration line and label margins with
        /// sizes. Only after all parsing succeeds are they applied to
        /// rfPage.RfMapAntennaUserControl, so a parse or index error leaves the map as it was and
        /// is printed by the catch.
        /// </summary>
        public void SetRFSelectUserControl(string NameModule)
        {
            try
            {
                string[] rfMapCoordnatesChain0ToChain1 = null;
                string[] rfMapCoordnatesCalControl = null;
                string[] rfMapCoordnatesCalLabel = null;

                // Thirty-two slots, one per ArrayControl0 to ArrayControl31; an index named by no
                // kept chain entry keeps the default all-zero Thickness.
                System.Windows.Thickness[] rfMapThicknessChain0ToChain1 = new System.Windows.Thickness[32];
                System.Windows.Thickness[] rfMapThicknessCalControl = new System.Windows.Thickness[6];
                System.Windows.Thickness[] rfMapThicknessCalLabel = new System.Windows.Thickness[6];

                // One slot per calibration line in the order top, bottom, left, right, front,
                // back, matching the six-entry tables and the six if-blocks that apply them.
                int[] rfMapLineWidth = new int[6];
                int[] rfMapLineHight = new int[6];
                int[] rfMapLabelWidth = new int[6];
                int[] rfMapLabelHight = new int[6];

                // The name must match a case label exactly, spaces and " - " included; any other
                // name reaches default.
                switch (NameModule)
                {
                    // Chain rows hold eight comma-separated X/Y/index entries, and entries with X
                    // of 999 are skipped. No entry in either calibration table starts with 999
                    // here, so all six lines and labels are shown for this module.
                    case "QCA6310 - Falcon module":
                        rfMapCoordnatesChain0ToChain1 = new string[]
                    {
                        "999/000/000, 140/015/022, 235/015/028, 330/015/029, 425/015/030, 520/015/024, 999/000/000, 999/000/000",
                        "005/140/016, 095/098/017, 185/098/023, 275/098/021, 365/098/031, 455/098/027, 545/098/026, 635/140/025",
                        "005/223/001, 095/181/002, 185/181/007, 275/181/004, 365/181/013, 455/181/015, 545/181/009, 635/223/008",
                        "999/195/000, 095/264/018, 185/264/020, 275/264/019, 365/264/003, 455/264/012, 545/264/010, 999/195/000",
                        "999/260/000, 140/347/000, 235/347/006, 330/347/005, 425/347/014, 520/347/011, 999/260/000, 999/260/000",
                        "999/325/000, 999/325/000, 999/325/000, 999/325/000, 999/325/000, 999/325/000, 999/325/000, 999/325/000",
                    };

                        rfMapCoordnatesCalControl = new string[]
                    {
                        "000/000/000/000/084/730",
                        "000/336/000/000/084/730",
                        "000/084/000/000/252/095",
                        "635/084/000/000/252/095",
                        "095/084/000/000/168/540",
                        "095/252/000/000/084/540",
                    };

                        rfMapCoordnatesCalLabel = new string[]
                    {
                        "000/000/000/000/084/730",
                        "000/336/000/000/084/730",
                        "000/084/000/000/252/095",
                        "654/084/000/000/252/095",
                        "324/152/000/000/168/540",
                        "324/246/000/000/084/540",
                    };

                        break;

                    // The sixth entry of both calibration tables starts with 999, so the back line
                    // and label are hidden for this module.
                    case "QCA6420 - YC536 module":
                        //QCA6420 - YC536

                        rfMapCoordnatesChain0ToChain1 = new string[]
                    {
                        "999/025/000, 125/025/002, 220/025/003, 315/025/018, 410/025/017, 505/025/016, 999/025/000, 999/025/000",
                        "999/120/000, 180/110/001, 999/120/000, 999/120/000, 999/120/000, 999/120/000, 999/120/000, 999/120/000",
                        "999/200/000, 180/185/004, 275/185/005, 370/185/013, 465/185/012, 999/175/014, 630/175/014, 999/200/000",
                        "700/999/028, 700/999/029, 700/999/030, 700/999/031, 465/260/024, 999/265/000, 999/265/000, 999/265/000",
                        "700/999/027, 125/345/009, 220/345/010, 315/345/011, 410/345/026, 505/345/025, 700/999/023, 700/999/022",
                        "700/999/000, 700/999/006, 700/999/007, 700/999/008, 700/999/015, 700/999/019, 700/999/020, 700/999/021",};

                        rfMapCoordnatesCalControl = new string[]
                    {
                        "000/000/000/000/095/730",
                        "000/335/000/000/105/730",
                        "000/095/000/000/240/100",
                        "630/095/000/000/240/100",
                        "100/095/000/000/240/530",
                        "999/000/000/000/000/000",
                    };

                        rfMapCoordnatesCalLabel = new string[]
                    {
                        "000/000/000/000/084/730",
                        "000/349/000/000/084/730",
                        "000/120/000/000/252/095",
                        "654/120/000/000/252/095",
                        "315/120/000/000/168/550",
                        "999/000/000/000/000/000",
                    };

                        break;

                    // As with the previous module, the sixth calibration entry carries the 999
                    // marker, so only the back line and label are hidden.
                    case "QCA6420 - YB808 module":

                        rfMapCoordnatesChain0ToChain1 = new string[]
                    {
                        "999/010/000, 125/010/024, 220/010/023, 315/010/017, 410/010/016, 505/010/019, 999/010/000, 999/010/000",
                        "005/140/027, 160/083/030, 255/083/031, 350/083/028, 445/083/021, 540/083/018, 999/098/000, 999/140/000",
                        "005/223/025, 160/149/026, 255/149/022, 350/149/020, 445/149/029, 540/149/014, 999/181/000, 999/223/008",
                        "999/195/000, 160/217/012, 255/217/007, 350/217/002, 445/217/015, 540/217/013, 999/264/000, 999/195/000",
                        "999/260/000, 160/283/011, 255/283/000, 350/283/006, 445/283/004, 540/283/010, 999/260/000, 999/260/000",
                        "999/355/000, 125/355/009, 220/355/008, 315/355/001, 410/355/003, 505/355/005, 999/355/000, 999/355/000",};

                        rfMapCoordnatesCalControl = new string[]
                    {
                        "000/000/000/000/072/730",
                        "000/347/000/000/084/730",
                        "000/072/000/000/275/095",
                        "645/072/000/000/275/085",
                        "095/072/000/000/275/550",
                        "999/000/000/000/000/000",
                    };

                        rfMapCoordnatesCalLabel = new string[]
                    {
                        "000/000/000/000/084/730",
                        "000/349/000/000/084/730",
                        "000/084/000/000/252/095",
                        "654/084/000/000/252/095",
                        "095/084/000/000/168/550",
                        "999/000/000/000/000/000",
                    };

                        break;

                    // Some skipped 999 entries here name indices such as 030 and 014; those
                    // indices are placed by kept entries in other rows. The sixth calibration
                    // entry again hides the back line.
                    case "QCA6420 - YC528 module":
                        rfMapCoordnatesChain0ToChain1 = new string[]
                    {
                        "080/007/025, 170/007/024, 260/007/023, 350/007/017, 440/007/019, 530/007/021, 620/007/020, 999/000/000",
                        "999/140/027, 080/077/028, 170/077/031, 260/077/018, 350/077/022, 440/077/016, 530/077/026, 620/077/030",
                        "999/223/011, 080/144/012, 170/144/015, 260/144/002, 350/144/006, 440/144/000, 530/144/010, 620/144/014",
                        "005/213/027, 999/264/000, 999/264/000, 999/268/030, 999/268/014, 999/264/000, 999/264/000, 635/213/029",
                        "005/280/011, 999/325/000, 999/325/000, 999/325/000, 999/325/000, 999/325/000, 999/325/000, 635/280/013",
                        "080/355/009, 170/355/008, 260/355/007, 350/355/001, 440/356/003, 530/355/005, 620/354/004, 999/260/000",};

                        rfMapCoordnatesCalControl = new string[]
                    {
                        "000/000/000/000/070/730",
                        "000/345/000/000/078/730",
                        "000/207/000/000/138/730",
                        "165/207/000/000/138/400",
                        "000/070/000/000/137/730",
                        "999/000/000/000/000/000"
                    };

                        rfMapCoordnatesCalLabel = new string[]
                    {
                        "000/000/000/000/084/730",
                        "000/345/000/000/084/730",
                        "100/260/000/000/252/150",
                        "567/260/000/000/252/150",
                        "000/130/000/000/168/540",
                        "999/000/000/000/000/000"
                    };
                        break;
                    // Coordinates for the cal module --> TALYN-A: 2/4/2017
                    case "QCA6420 - TalynA module":

                        // Only the fifth calibration control entry lacks the 999 marker, so only
                        // LineFront and LabelFront are shown, the line at height 420 and width 730
                        // and the label at an all-zero margin.
                        rfMapCoordnatesChain0ToChain1 = new string[]
                    {
                        "999/000/000, 999/000/000, 175/009/005, 270/009/004, 365/009/022, 455/009/020, 999/000/000, 999/000/000",
                        "999/076/000, 080/076/002, 175/076/003, 270/076/006, 365/076/021, 455/076/019, 555/076/018, 999/076/000",
                        "999/143/000, 080/143/001, 175/143/007, 270/143/000, 365/143/016, 455/143/023, 555/143/017, 999/130/000",
                        "999/210/000, 080/210/015, 175/210/009, 270/210/014, 365/210/025, 455/210/024, 555/210/031, 999/210/000",
                        "999/277/000, 080/277/008, 175/277/011, 270/277/013, 365/277/028, 455/277/027, 555/277/026, 999/277/000",
                        "999/344/000, 999/344/000, 175/344/010, 270/344/012, 365/344/030, 455/344/029, 999/344/018, 999/344/000",};

                        rfMapCoordnatesCalControl = new string[]
                    {
                        "999/000/000/000/000/000",
                        "999/000/000/000/000/000",
                        "999/084/000/000/000/000",
                        "999/000/000/000/000/000",
                        "000/000/000/000/420/730",
                        "999/000/000/000/000/000"
                    };

                        rfMapCoordnatesCalLabel = new string[]
                    {
                        "999/000/000/000/000/000",
                        "999/000/000/000/000/000",
                        "999/000/000/000/000/000",
                        "999/000/000/000/000/000",
                        "000/000/000/000/000/000",
                        "999/000/000/000/000/000"
                    };
                        break;
                    // Unknown module names return before any parsing, leaving the map unchanged
                    // and printing nothing.
                    default:
                        return;

                }//switch


                //"X/Y/LineNumber, X/Y/LineNumber, X/Y/LineNumber..."
                foreach (string group in rfMapCoordnatesChain0ToChain1)
                {
                    // Split(',') keeps the space after each comma, so every entry but the first in
                    // a row starts with a blank, e.g. " 235/015/028".
                    foreach (string coordinates in group.Split(','))
                    {
                        // Parts are X, Y and target slot index, in that order.
                        string[] coordinatesArry = coordinates.Split('/');

                        // Both spellings of the marker are tested because of that leading blank.
                        // When two kept entries share an index, the later one overwrites the
                        // earlier.
                        if (coordinatesArry[0] != "999" && coordinatesArry[0] != " 999")
                        {
                            // int.Parse accepts the leading blank. Example: " 235/015/028" sets
                            // slot 28 to left 235, top 15, right and bottom 0. An index of 32 or
                            // more throws IndexOutOfRangeException, which the outer catch prints.
                            rfMapThicknessChain0ToChain1[(int.Parse(coordinatesArry[2]))] =
                            new System.Windows.Thickness(int.Parse(coordinatesArry[0]), int.Parse(coordinatesArry[1]), 0, 0);
                        }
                    }
                }

                // "Vertical moving/Horizontal moving/Vertical position/Horizontal position/LineHight/LineWidth"

                int index = 0;
                // Each calibration control string holds six slash-separated fields: the first four
                // become left, top, right and bottom of the margin, the fifth the line height and
                // the sixth the width.
                foreach (string group in rfMapCoordnatesCalControl)
                {
                    foreach (string coordinates in group.Split(','))
                    {
                        string[] coordinatesArry = coordinates.Split('/');


                        // Only the exact "999" is tested; these strings contain no commas, so no
                        // leading blank appears.
                        if (coordinatesArry[0] != "999")
                        {

                            // Example: "000/336/000/000/084/730" gives a margin with left 0 and
                            // top 336, then height 84 and width 730.
                            rfMapThicknessCalControl[index] =
                            new System.Windows.Thickness(int.Parse(coordinatesArry[0]), int.Parse(coordinatesArry[1]),
                                                         int.Parse(coordinatesArry[2]), int.Parse(coordinatesArry[3]));

                            rfMapLineHight[index] = int.Parse(coordinatesArry[4]);
                            rfMapLineWidth[index] = int.Parse(coordinatesArry[5]);
                        }
                        else
                        {
                            // A 999 entry zeroes the margin and stores -1 as width and height;
                            // width -1 is the marker the layout code below uses to hide a line
                            // together with its label.
                            rfMapThicknessCalControl[index] = new System.Windows.Thickness(0, 0, 0, 0);
                            rfMapLineWidth[index] = -1;
                            rfMapLineHight[index] = -1;
                        }
                    }
                    index++;
                    // Stops after six groups to match the six-slot arrays, so extra strings in a
                    // table are ignored.
                    if (index == 6) break;

                }
                // "Vertical moving/Horizontal moving/Vertical position/Horizontal position"
                index = 0;
                // Label strings use the same first four margin fields; later fields are not read.
                // Whether a label shows depends only on the control table's width slot, not on
                // this table.
                foreach (string group in rfMapCoordnatesCalLabel)
                {
                    foreach (string coordinates in group.Split(','))
                    {
                        string[] coordinatesArry = coordinates.Split('/');

                        if (coordinatesArry[0] != "999")
                        {
                            rfMapThicknessCalLabel[(index)] =
                            new System.Windows.Thickness(int.Parse(coordinatesArry[0]), int.Parse(coordinatesArry[1]),
                                                        int.Parse(coordinatesArry[2]), int.Parse(coordinatesArry[3]));
                        }
                        else
                        {
                            // A 999 label entry only zeroes the margin; visibility is decided from
                            // rfMapLineWidth.
                            rfMapThicknessCalLabel[(index)] = new System.Windows.Thickness(0, 0, 0, 0);
                        }
                    }
                    index++;
                    if (index == 6) break;
                }

                // Each of the six blocks either sets margin, height and width on a line, sets the
                // margin on its label and shows both, or hides both when the width slot holds -1.
                // Hidden keeps their layout space, unlike Collapsed.
                if (rfMapLineWidth[0] != -1) //LineTop
                {
                    rfPage.RfMapAntennaUserControl.LineTop.Margin = rfMapThicknessCalControl[0];
                    rfPage.RfMapAntennaUserControl.LineTop.Height = rfMapLineHight[0];
                    rfPage.RfMapAntennaUserControl.LineTop.Width = rfMapLineWidth[0];
                    rfPage.RfMapAntennaUserControl.LineTop.Visibility = Visibility.Visible;

                    rfPage.RfMapAntennaUserControl.LabelTop.Margin = rfMapThicknessCalLabel[0];
                    rfPage.RfMapAntennaUserControl.LabelTop.Visibility = Visibility.Visible;
                }
                else
                {
                    rfPage.RfMapAntennaUserControl.LineTop.Visibility = Visibility.Hidden;
                    rfPage.RfMapAntennaUserControl.LabelTop.Visibility = Visibility.Hidden;
                }
                if (rfMapLineWidth[1] != -1) //LineBottom
                {
                    rfPage.RfMapAntennaUserControl.LineBottom.Margin = rfMapThicknessCalControl[1];
                    rfPage.RfMapAntennaUserControl.LineBottom.Height = rfMapLineHight[1];
                    rfPage.RfMapAntennaUserControl.LineBottom.Width = rfMapLineWidth[1];
                    rfPage.RfMapAntennaUserControl.LineBottom.Visibility = Visibility.Visible;

                    rfPage.RfMapAntennaUserControl.LabelBottom.Margin = rfMapThicknessCalLabel[1];
                    rfPage.RfMapAntennaUserControl.LabelBottom.Visibility = Visibility.Visible;
                }
                else
                {
                    rfPage.RfMapAntennaUserControl.LineBottom.Visibility = Visibility.Hidden;
                    rfPage.RfMapAntennaUserControl.LabelBottom.Visibility = Visibility.Hidden;
                }
                if (rfMapLineWidth[2] != -1) //LineLeft
                {
                    rfPage.RfMapAntennaUserControl.LineLeft.Margin = rfMapThicknessCalControl[2];
                    rfPage.RfMapAntennaUserControl.LineLeft.Height = rfMapLineHight[2];
                    rfPage.RfMapAntennaUserControl.LineLeft.Width = rfMapLineWidth[2];
                    rfPage.RfMapAntennaUserControl.LineLeft.Visibility = Visibility.Visible;

                    rfPage.RfMapAntennaUserControl.LabelLeft.Margin = rfMapThicknessCalLabel[2];
                    rfPage.RfMapAntennaUserControl.LabelLeft.Visibility = Visibility.Visible;
                }
                else
                {
                    rfPage.RfMapAntennaUserControl.LineLeft.Visibility = Visibility.Hidden;
                    rfPage.RfMapAntennaUserControl.LabelLeft.Visibility = Visibility.Hidden;
                }
                if (rfMapLineWidth[3] != -1) //LineRight
                {
                    rfPage.RfMapAntennaUserControl.LineRight.Margin = rfMapThicknessCalControl[3];
                    rfPage.RfMapAntennaUserControl.LineRight.Height = rfMapLineHight[3];
                    rfPage.RfMapAntennaUserControl.LineRight.Width = rfMapLineWidth[3];
                    rfPage.RfMapAntennaUserControl.LineRight.Visibility = Visibility.Visible;

                    rfPage.RfMapAntennaUserControl.LabelRight.Margin = rfMapThicknessCalLabel[3];
                    rfPage.RfMapAntennaUserControl.LabelRight.Visibility = Visibility.Visible;
                }
                else
                {
                    rfPage.RfMapAntennaUserControl.LineRight.Visibility = Visibility.Hidden;
                    rfPage.RfMapAntennaUserControl.LabelRight.Visibility = Visibility.Hidden;
                }
                if (rfMapLineWidth[4] != -1) //LineFront
                {
                    rfPage.RfMapAntennaUserControl.LineFront.Margin = rfMapThicknessCalControl[4];
                    rfPage.RfMapAntennaUserControl.LineFront.Height = rfMapLineHight[4];
                    rfPage.RfMapAntennaUserControl.LineFront.Width = rfMapLineWidth[4];
                    rfPage.RfMapAntennaUserControl.LineFront.Visibility = Visibility.Visible;

                    rfPage.RfMapAntennaUserControl.LabelFront.Margin = rfMapThicknessCalLabel[4];
                    rfPage.RfMapAntennaUserControl.LabelFront.Visibility = Visibility.Visible;
                }
                else
                {
                    rfPage.RfMapAntennaUserControl.LineFront.Visibility = Visibility.Hidden;
                    rfPage.RfMapAntennaUserControl.LabelFront.Visibility = Visibility.Hidden;
                }
                if (rfMapLineWidth[5] != -1) //LineBack
                {
                    rfPage.RfMapAntennaUserControl.LineBack.Margin = rfMapThicknessCalControl[5];
                    rfPage.RfMapAntennaUserControl.LineBack.Height = rfMapLineHight[5];
                    rfPage.RfMapAntennaUserControl.LineBack.Width = rfMapLineWidth[5];
                    rfPage.RfMapAntennaUserControl.LineBack.Visibility = Visibility.Visible;

                    rfPage.RfMapAntennaUserControl.LabelBack.Margin = rfMapThicknessCalLabel[5];
                    rfPage.RfMapAntennaUserControl.LabelBack.Visibility = Visibility.Visible;
                }
                else
                {
                    rfPage.RfMapAntennaUserControl.LineBack.Visibility = Visibility.Hidden;
                    rfPage.RfMapAntennaUserControl.LabelBack.Visibility = Visibility.Hidden;
                }


                // Move the controls (line + label) to new position
                rfPage.RfMapAntennaUserControl.ArrayControl0.Margin = rfMapThicknessChain0ToChain1[0];
                // All 32 array elements get a margin, including the zero margin for slots the
                // module's table never names, so none keeps a position from a previously selected
                // module.
                rfPage.RfMapAntennaUserControl.ArrayControl1.Margin = rfMapThicknessChain0ToChain1[1];
                rfPage.RfMapAntennaUserControl.ArrayControl2.Margin = rfMapThicknessChain0ToChain1[2];
                rfPage.RfMapAntennaUserControl.ArrayControl3.Margin = rfMapThicknessChain0ToChain1[3];
                rfPage.RfMapAntennaUserControl.ArrayControl4.Margin = rfMapThicknessChain0ToChain1[4];
                rfPage.RfMapAntennaUserControl.ArrayControl5.Margin = rfMapThicknessChain0ToChain1[5];
                rfPage.RfMapAntennaUserControl.ArrayControl6.Margin = rfMapThicknessChain0ToChain1[6];
                rfPage.RfMapAntennaUserControl.ArrayControl7.Margin = rfMapThicknessChain0ToChain1[7];
                rfPage.RfMapAntennaUserControl.ArrayControl8.Margin = rfMapThicknessChain0ToChain1[8];
                rfPage.RfMapAntennaUserControl.ArrayControl9.Margin = rfMapThicknessChain0ToChain1[9];
                rfPage.RfMapAntennaUserControl.ArrayControl10.Margin = rfMapThicknessChain0ToChain1[10];
                rfPage.RfMapAntennaUserControl.ArrayControl11.Margin = rfMapThicknessChain0ToChain1[11];
                rfPage.RfMapAntennaUserControl.ArrayControl12.Margin = rfMapThicknessChain0ToChain1[12];
                rfPage.RfMapAntennaUserControl.ArrayControl13.Margin = rfMapThicknessChain0ToChain1[13];
                rfPage.RfMapAntennaUserControl.ArrayControl14.Margin = rfMapThicknessChain0ToChain1[14];
                rfPage.RfMapAntennaUserControl.ArrayControl15.Margin = rfMapThicknessChain0ToChain1[15];
                rfPage.RfMapAntennaUserControl.ArrayControl16.Margin = rfMapThicknessChain0ToChain1[16];
                rfPage.RfMapAntennaUserControl.ArrayControl17.Margin = rfMapThicknessChain0ToChain1[17];
                rfPage.RfMapAntennaUserControl.ArrayControl18.Margin = rfMapThicknessChain0ToChain1[18];
                rfPage.RfMapAntennaUserControl.ArrayControl19.Margin = rfMapThicknessChain0ToChain1[19];
                rfPage.RfMapAntennaUserControl.ArrayControl20.Margin = rfMapThicknessChain0ToChain1[20];
                rfPage.RfMapAntennaUserControl.ArrayControl21.Margin = rfMapThicknessChain0ToChain1[21];
                rfPage.RfMapAntennaUserControl.ArrayControl22.Margin = rfMapThicknessChain0ToChain1[22];
                rfPage.RfMapAntennaUserControl.ArrayControl23.Margin = rfMapThicknessChain0ToChain1[23];
                rfPage.RfMapAntennaUserControl.ArrayControl24.Margin = rfMapThicknessChain0ToChain1[24];
                rfPage.RfMapAntennaUserControl.ArrayControl25.Margin = rfMapThicknessChain0ToChain1[25];
                rfPage.RfMapAntennaUserControl.ArrayControl26.Margin = rfMapThicknessChain0ToChain1[26];
                rfPage.RfMapAntennaUserControl.ArrayControl27.Margin = rfMapThicknessChain0ToChain1[27];
                rfPage.RfMapAntennaUserControl.ArrayControl28.Margin = rfMapThicknessChain0ToChain1[28];
                rfPage.RfMapAntennaUserControl.ArrayControl29.Margin = rfMapThicknessChain0ToChain1[29];
                rfPage.RfMapAntennaUserControl.ArrayControl30.Margin = rfMapThicknessChain0ToChain1[30];
                rfPage.RfMapAntennaUserControl.ArrayControl31.Margin = rfMapThicknessChain0ToChain1[31];
            }
            catch (Exception ex)
            {
                this.PrintMessages(new string[] { ex.ToString() }, printMessageType.Flow);
            }
        }
        /// <summary>
        /// Makes the selected RFIC active on the device, then rebuilds the RF GUI with
        /// RfRefreshGui(true). Unlike the command handlers above, it does not call CheckRFIC_IsWork
        /// first.
        /// </summary>
        private void SelectionRFICChangedEventHandler(object sender, EventArgs e)
        {
            string[] result = null;
            try
            {
                result = BizLogic.RF_Set_Active_RFC(this.rfPage.RfSelect.SelectedRFICIndex.ToString());

                // Runs only if the set call returned without throwing; the reply is printed after
                // the refresh.
                this.RfRefreshGui(true);
            }
            catch (Exception ex)
            {
                this.PrintMessages(new string[] { ex.ToString() }, printMessageType.Flow);
            }
            if (result != null)
            {
                this.PrintMessages(result, printMessageType.Flow);
            }
        }
        /// <summary>
        /// Refreshes only the temperature display; any exception is discarded without printing.
        /// </summary>
        private void RefreshTempRFICEventHandler(object sender, EventArgs e)
        {
            try
            {
                this.RfRefreshTemperatureGui();
            }
            catch (Exception)
            {
            }
        }
        /// <summary>
        /// Sends the selected index of RunStateComboBox to the device as a decimal string, e.g. the
        /// third entry as "2".
        /// </summary>
        private void RunFastStateClickEventHandler(object sender, EventArgs e)
        {
            string[] result = null;
            try
            {
                int indexRfTestMode = this.rfPage.RfFunctions.RunStateComboBox.SelectedIndex;
                // With nothing selected, SelectedItem is null and this call throws, so the catch
                // prints the exception and no command is sent.
                string runFastState = this.rfPage.RfFunctions.RunStateComboBox.SelectedItem.ToString();
                string selectedText = this.rfPage.RfFunctions.RunStateComboBox.SelectionBoxItem.ToString();
                result = BizLogic.RunFastStateFunctions(this.rfPage.RfFunctions.RunStateComboBox.SelectedIndex.ToString());
            }
            catch (Exception ex)
            {
                this.PrintMessages(new string[] { ex.ToString() }, printMessageType.Flow);
            }
            if (result != null)
            {
                this.PrintMessages(result, printMessageType.Flow);
            }
        }

        /// <summary>
        /// Restores RtypeOffset's IntValue from the text in its numeric text box, but only when
        /// called with "RTypeChangeEventHandler"; any other name just turns the page handlers off
        /// and on again.
        /// </summary>
        private void UpdateRfUiAfterCatch(string nameFunction)
        {
            // The write below sits between EnaDis_RfPageEventHandlers(false) and
            // EnaDis_RfPageEventHandlers(true), so whatever those calls switch stays off while
            // IntValue changes; keep that order.
            EnaDis_RfPageEventHandlers(false);
            if (nameFunction == "RTypeChangeEventHandler")
            {
                // int.Parse throws when the text is not an integer, and with no catch here the
                // exception reaches the caller before the handlers are enabled again.
                this.rfPage.RfSectorParams.RtypeOffset.IntValue =
                    int.Parse(rfPage.RfSectorParams.RtypeOffset.WiGigNumericTextBox.Text);
            }
            EnaDis_RfPageEventHandlers(true);
        }
        #endregion
    }
}
