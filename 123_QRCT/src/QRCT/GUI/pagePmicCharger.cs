/*
 * Builds a Windows Forms test page for a PMIC charger. It has nine group boxes, and each one pairs
 * a few input controls with a button that sends one QLIB FTM command. The constructor first
 * creates the controls in InitializeComponent and then runs one config method per group box. Each
 * config method registers its controls in the shared ctrlTable and fills each combo box with
 * CFtmDataPair label/code lists through ComboDataBind. It then wraps the controls as sized
 * ftmCtrlData inputs of an ftmAction, names the QLIB test, and hands the action to Actions2Button
 * together with the group's button.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;

namespace QRCT.GUI
{
    /// <summary>
    /// ctrlTable, ComboDataBind, Actions2Button, digitOnly_KeyPress and testApiTitle are used here
    /// but declared in the base genericTestApi, so this class only supplies the controls, the code
    /// tables and the test names.
    /// </summary>
    public class pagePmicCharger : genericTestApi
    {
        private GroupBox groupBox7;
        private Label label1;
        private Label label2;
        /// <summary>
        /// Its selected code goes out as the first byte of QLIB_FTM_PMIC_CHG_SET_SWITCH_STATE,
        /// ahead of cboEnableDisableCmd, even though the command combo is placed above it on
        /// screen.
        /// </summary>
        private ComboBox cboChargerType;
        private Button bnEnableDisable;
        private ComboBox cboEnableDisableCmd;
        private GroupBox groupBox1;
        private Label label3;
        private Label label4;
        private Label label5;
        private Label label6;
        private ComboBox cboTimeOn;
        private ComboBox cboPulseType;
        private ComboBox cboTimeDone;
        private ComboBox cboTimeOff;
        private Button bnConfigPulseCharging;
        private GroupBox groupBox3;
        private Button bnSetVoltLvl;
        private Label label7;
        /// <summary>
        /// A free-typed millivolt level rather than a code list, so it is sent as FTM_USHORT while
        /// the combo inputs are sent as FTM_UCHAR.
        /// </summary>
        private TextBox txtVoltLvl;
        private GroupBox groupBox2;
        private Label label9;
        private Label label10;
        private Label label11;
        private ComboBox cboHysteresis;
        private Button bnConfigBattAlarm;
        private TextBox txtLowLimit;
        private TextBox txtUpperLimit;
        private GroupBox groupBox4;
        private Label label8;
        private Label label12;
        private ComboBox cboVmax;
        private ComboBox cboImax;
        private Button bnConfigWallChargerLimits;
        private GroupBox groupBox5;
        private Label label14;
        private ComboBox cboTrickleImax;
        private Button bnConfigTrickle;
        private GroupBox groupBox6;
        private Label label13;
        private Label label15;
        private ComboBox cboRset;
        private ComboBox cboVset;
        private Button bnConfigCoinCell;
        private GroupBox groupBox8;
        private Label label17;
        private GroupBox groupBox9;
        private Label label18;
        private Label label19;
        private ComboBox cboUsbImax;
        private Button bnUsbConfig;
        private ComboBox cboChargerPowerPmax;
        private ComboBox cboChargerPowerType;
        private Button bnConfigChargerPowerLimit;
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// InitializeComponent must run before the config methods. They read each control's Name
        /// and attach handlers, and the control fields are null until the designer code creates
        /// them.
        /// </summary>
        public pagePmicCharger()
        {
            // This call is required by the Windows.Forms Designer.
            InitializeComponent();

            // testApiTitle is declared in the base class, which holds the page caption.
            testApiTitle = "PMIC Charger";

            // Each config method touches only its own controls and button, so their order here
            // does not matter. All ctrlTable keys are distinct control names, so none of the calls
            // registers the same key twice.
            configEnableDisable();
            configPulseConfig();
            configVbattDetect();
            configBatteryAlarm();
            configWallCharger();
            configTrickleCharger();
            configCoinCellCharger();
            configUSBLimits();
            configPowerControl();
        }

        /// <summary>
        /// Wires the charger switch. The first input is the charger type code (0–7) and the second
        /// is the command, where 0 means Disable and 1 means Enable. Both are sent as single
        /// unsigned-char values.
        /// </summary>
        private void configEnableDisable()
        {
            ctrlTable.Add(cboChargerType.Name, cboChargerType);
            ctrlTable.Add(cboEnableDisableCmd.Name, cboEnableDisableCmd);

            // fill in the combo boxes content
            ArrayList chargerTypes = new ArrayList();
            // Codes run 0–7 in list order, so the label shown and the byte sent stay paired. For
            // example, choosing USB_CHGR sends 6.
            chargerTypes.Add(new CFtmDataPair("WALL_CHGR", 0));
            chargerTypes.Add(new CFtmDataPair("BATT_TRANSISTOR", 1));
            chargerTypes.Add(new CFtmDataPair("WALL_PULSE", 2));
            chargerTypes.Add(new CFtmDataPair("VCP", 3));
            chargerTypes.Add(new CFtmDataPair("BATT_ALARM", 4));
            chargerTypes.Add(new CFtmDataPair("COIN_CELL", 5));
            chargerTypes.Add(new CFtmDataPair("USB_CHGR", 6));
            chargerTypes.Add(new CFtmDataPair("APP_CODE", 7));
            ComboDataBind(cboChargerType, chargerTypes);

            // config the action
            ArrayList cmds = new ArrayList();
            cmds.Add(new CFtmDataPair("Disable", 0));
            cmds.Add(new CFtmDataPair("Enable", 1));
            ComboDataBind(cboEnableDisableCmd, cmds);

            // The action is given the page itself, through which it can reach the controls it was
            // built from.
            ftmAction action = new ftmAction(this);
            ftmCtrlData inputCtrl1 = new ftmCtrlData(cboChargerType, FTMDATASIZE.FTM_UCHAR);
            ftmCtrlData inputCtrl2 = new ftmCtrlData(cboEnableDisableCmd, FTMDATASIZE.FTM_UCHAR);
            // Inputs are kept in the order of these addInput calls, so swapping them swaps which
            // value the action carries first.
            action.addInput(inputCtrl1);
            action.addInput(inputCtrl2);

            // apiTestName identifies the QLIB function this action stands for, and testBriefDesp
            // is its short human-readable description.
            action.apiTestName = "QLIB_FTM_PMIC_CHG_SET_SWITCH_STATE";
            action.testBriefDesp = "Configure the charger switch.";

            // Actions2Button takes a list, although every button on this page gets exactly one
            // action.
            ArrayList actionList = new ArrayList();
            actionList.Add(action);
            Actions2Button(actionList, bnEnableDisable);
        }

        /// <summary>
        /// Wires wall pulse charging with four byte-sized codes, in this order: pulse type,
        /// on-time, off-time and done-time.
        /// </summary>
        private void configPulseConfig()
        {
            ctrlTable.Add(cboPulseType.Name, cboPulseType);
            ctrlTable.Add(cboTimeOn.Name, cboTimeOn);
            ctrlTable.Add(cboTimeOff.Name, cboTimeOff);
            ctrlTable.Add(cboTimeDone.Name, cboTimeDone);

            // fill in the combo boxes content
            ArrayList pulse = new ArrayList();
            pulse.Add(new CFtmDataPair("Q Low", 0));
            pulse.Add(new CFtmDataPair("Q High", 1));
            ComboDataBind(cboPulseType, pulse);

            ArrayList times = new ArrayList();
            // Each step doubles the time, starting at 62.5 ms (spelled 62p5), so code n means
            // 62.5·2^n ms. For example, code 3 gives 500 ms.
            times.Add(new CFtmDataPair("62p5 ms", 0));
            times.Add(new CFtmDataPair("125 ms", 1));
            times.Add(new CFtmDataPair("250 ms", 2));
            times.Add(new CFtmDataPair("500 ms", 3));
            // The same ArrayList instance is bound to both the on-time and the off-time combo, so
            // they offer identical codes.
            ComboDataBind(cboTimeOn, times);
            ComboDataBind(cboTimeOff, times);

            ArrayList timesDone = new ArrayList();
            // The done time is a multiple of the off-time, 16·2^n for code n. With Time Off at
            // code 1 (125 ms) and Time Done at code 2 (×64), the done time is 8000 ms.
            timesDone.Add(new CFtmDataPair("TOFF X 16", 0));
            timesDone.Add(new CFtmDataPair("TOFF X 32", 1));
            timesDone.Add(new CFtmDataPair("TOFF X 64", 2));
            timesDone.Add(new CFtmDataPair("TOFF X 128", 3));
            ComboDataBind(cboTimeDone, timesDone);

            // config the action
            ftmAction action = new ftmAction(this);
            ftmCtrlData inputCtrl1 = new ftmCtrlData(cboPulseType, FTMDATASIZE.FTM_UCHAR);
            ftmCtrlData inputCtrl2 = new ftmCtrlData(cboTimeOn, FTMDATASIZE.FTM_UCHAR);
            ftmCtrlData inputCtrl3 = new ftmCtrlData(cboTimeOff, FTMDATASIZE.FTM_UCHAR);
            ftmCtrlData inputCtrl4 = new ftmCtrlData(cboTimeDone, FTMDATASIZE.FTM_UCHAR);
            action.addInput(inputCtrl1);
            action.addInput(inputCtrl2);
            action.addInput(inputCtrl3);
            action.addInput(inputCtrl4);

            action.apiTestName = "QLIB_FTM_PMIC_CONFIG_WALL_PULSE_CHGR";
            action.testBriefDesp = "Configure wall pulse charging.";

            ArrayList actionList = new ArrayList();
            actionList.Add(action);
            Actions2Button(actionList, bnConfigPulseCharging);
        }

        /// <summary>
        /// Sends a single 16-bit millivolt threshold taken from txtVoltLvl. This is the only input
        /// of QLIB_FTM_PMIC_CONFIG_WALL_PULSE_CHGR_VBAT_DET.
        /// </summary>
        private void configVbattDetect()
        {
            ctrlTable.Add(txtVoltLvl.Name, txtVoltLvl);
            // The key filter runs on each keystroke typed into the box and is added once here,
            // when the page is built.
            txtVoltLvl.KeyPress += new KeyPressEventHandler(digitOnly_KeyPress);

            // config the action
            ftmAction action = new ftmAction(this);
            ftmCtrlData inputCtrl1 = new ftmCtrlData(txtVoltLvl, FTMDATASIZE.FTM_USHORT);
            action.addInput(inputCtrl1);

            action.apiTestName = "QLIB_FTM_PMIC_CONFIG_WALL_PULSE_CHGR_VBAT_DET";
            action.testBriefDesp = "Configure voltage threshold to enable wall pulse charging.";

            ArrayList actionList = new ArrayList();
            actionList.Add(action);
            Actions2Button(actionList, bnSetVoltLvl);
        }

        /// <summary>
        /// Sends the lower limit and upper limit as 16-bit millivolt values and then a byte-sized
        /// hysteresis code. The code does not compare the lower limit with the upper limit before
        /// sending.
        /// </summary>
        private void configBatteryAlarm()
        {
            ctrlTable.Add(txtLowLimit.Name, txtLowLimit);
            ctrlTable.Add(txtUpperLimit.Name, txtUpperLimit);
            ctrlTable.Add(cboHysteresis.Name, cboHysteresis);

            // add digit only callback
            txtLowLimit.KeyPress += new KeyPressEventHandler(digitOnly_KeyPress);
            // The same base-class key handler is shared by both limit boxes and by txtVoltLvl.
            txtUpperLimit.KeyPress += new KeyPressEventHandler(digitOnly_KeyPress);

            // fill in the combo boxes content;
            ArrayList hysList = new ArrayList();
            // The hysteresis roughly doubles per code: 122, 244, 488 and 976 µs for codes 0–3.
            hysList.Add(new CFtmDataPair("122 us", 0));
            hysList.Add(new CFtmDataPair("244 us", 1));
            hysList.Add(new CFtmDataPair("488 us", 2));
            hysList.Add(new CFtmDataPair("976 us", 3));

            ComboDataBind(cboHysteresis, hysList);

            // config the action
            ftmAction action = new ftmAction(this);
            ftmCtrlData inputCtrl1 = new ftmCtrlData(txtLowLimit, FTMDATASIZE.FTM_USHORT);
            ftmCtrlData inputCtrl2 = new ftmCtrlData(txtUpperLimit, FTMDATASIZE.FTM_USHORT);
            ftmCtrlData inputCtrl3 = new ftmCtrlData(cboHysteresis, FTMDATASIZE.FTM_UCHAR);
            action.addInput(inputCtrl1);
            action.addInput(inputCtrl2);
            action.addInput(inputCtrl3);

            action.apiTestName = "QLIB_FTM_PMIC_CONFIG_BATT_ALARM";
            action.testBriefDesp = "Voltage threshold to enable wall pulse charging.";

            ArrayList actionList = new ArrayList();
            actionList.Add(action);
            Actions2Button(actionList, bnConfigBattAlarm);
        }

        /// <summary>
        /// Sends the wall charger transistor current limit code followed by the voltage limit code,
        /// both as bytes. The current combo sits above the voltage combo and is sent first.
        /// </summary>
        private void configWallCharger()
        {
            ctrlTable.Add(cboImax.Name, cboImax);
            ctrlTable.Add(cboVmax.Name, cboVmax);

            // fill in the combo boxes content
            ArrayList iList = new ArrayList();
            // Thirty codes, 0–29. Label = (code+1)·10 mV/R, so code 0 is 10 mV/R and code 29 is
            // 300 mV/R. The current depends on the sense resistor R, so the list shows the ratio
            // instead of amperes.
            iList.Add(new CFtmDataPair("10mV/R", 0));
            iList.Add(new CFtmDataPair("20mV/R", 1));
            iList.Add(new CFtmDataPair("30mV/R", 2));
            iList.Add(new CFtmDataPair("40mV/R", 3));
            iList.Add(new CFtmDataPair("50mV/R", 4));
            iList.Add(new CFtmDataPair("60mV/R", 5));
            iList.Add(new CFtmDataPair("70mV/R", 6));
            iList.Add(new CFtmDataPair("80mV/R", 7));
            iList.Add(new CFtmDataPair("90mV/R", 8));
            iList.Add(new CFtmDataPair("100mV/R", 9));
            iList.Add(new CFtmDataPair("110mV/R", 10));
            iList.Add(new CFtmDataPair("120mV/R", 11));
            iList.Add(new CFtmDataPair("130mV/R", 12));
            iList.Add(new CFtmDataPair("140mV/R", 13));
            iList.Add(new CFtmDataPair("150mV/R", 14));
            iList.Add(new CFtmDataPair("160mV/R", 15));
            iList.Add(new CFtmDataPair("170mV/R", 16));
            iList.Add(new CFtmDataPair("180mV/R", 17));
            iList.Add(new CFtmDataPair("190mV/R", 18));
            iList.Add(new CFtmDataPair("200mV/R", 19));
            iList.Add(new CFtmDataPair("210mV/R", 20));
            iList.Add(new CFtmDataPair("220mV/R", 21));
            iList.Add(new CFtmDataPair("230mV/R", 22));
            iList.Add(new CFtmDataPair("240mV/R", 23));
            iList.Add(new CFtmDataPair("250mV/R", 24));
            iList.Add(new CFtmDataPair("260mV/R", 25));
            iList.Add(new CFtmDataPair("270mV/R", 26));
            iList.Add(new CFtmDataPair("280mV/R", 27));
            iList.Add(new CFtmDataPair("290mV/R", 28));
            iList.Add(new CFtmDataPair("300mV/R", 29));
            ComboDataBind(cboImax, iList);

            ArrayList vList = new ArrayList();
            // Sixteen codes, 0–15. Label = 4000 + 25·code mV, so code 8 is 4200 mV and code 15 is
            // 4375 mV.
            vList.Add(new CFtmDataPair("4000 mV", 0));
            vList.Add(new CFtmDataPair("4025 mV", 1));
            vList.Add(new CFtmDataPair("4050 mV", 2));
            vList.Add(new CFtmDataPair("4075 mV", 3));
            vList.Add(new CFtmDataPair("4100 mV", 4));
            vList.Add(new CFtmDataPair("4125 mV", 5));
            vList.Add(new CFtmDataPair("4150 mV", 6));
            vList.Add(new CFtmDataPair("4175 mV", 7));
            vList.Add(new CFtmDataPair("4200 mV", 8));
            vList.Add(new CFtmDataPair("4225 mV", 9));
            vList.Add(new CFtmDataPair("4250 mV", 10));
            vList.Add(new CFtmDataPair("4275 mV", 11));
            vList.Add(new CFtmDataPair("4300 mV", 12));
            vList.Add(new CFtmDataPair("4325 mV", 13));
            vList.Add(new CFtmDataPair("4350 mV", 14));
            vList.Add(new CFtmDataPair("4375 mV", 15));
            ComboDataBind(cboVmax, vList);

            // config the action
            ftmAction action = new ftmAction(this);
            ftmCtrlData inputCtrl1 = new ftmCtrlData(cboImax, FTMDATASIZE.FTM_UCHAR);
            ftmCtrlData inputCtrl2 = new ftmCtrlData(cboVmax, FTMDATASIZE.FTM_UCHAR);
            action.addInput(inputCtrl1);
            action.addInput(inputCtrl2);

            action.apiTestName = "QLIB_FTM_PMIC_CONFIG_WALL_CHGR_TRANSISTOR_LIMITS";
            action.testBriefDesp = "Configure the voltage and current limits of the wall charger transistor.";

            ArrayList actionList = new ArrayList();
            actionList.Add(action);
            Actions2Button(actionList, bnConfigWallChargerLimits);
        }

        /// <summary>
        /// Sends one byte that selects the trickle charger's maximum current.
        /// </summary>
        private void configTrickleCharger()
        {
            ctrlTable.Add(cboTrickleImax.Name, cboTrickleImax);

            // fill in the combo boxes content
            ArrayList iList = new ArrayList();
            // Code 0 is 00 mA, and codes 1–7 give (code+1)·10 mA, so 10 mA has no code. For
            // example, code 1 is 20 mA and code 7 is 80 mA.
            iList.Add(new CFtmDataPair("00mA", 0));
            iList.Add(new CFtmDataPair("20mA", 1));
            iList.Add(new CFtmDataPair("30mA", 2));
            iList.Add(new CFtmDataPair("40mA", 3));
            iList.Add(new CFtmDataPair("50mA", 4));
            iList.Add(new CFtmDataPair("60mA", 5));
            iList.Add(new CFtmDataPair("70mA", 6));
            iList.Add(new CFtmDataPair("80mA", 7));
            ComboDataBind(cboTrickleImax, iList);

            // config the action
            ftmAction action = new ftmAction(this);
            ftmCtrlData inputCtrl1 = new ftmCtrlData(cboTrickleImax, FTMDATASIZE.FTM_UCHAR);
            action.addInput(inputCtrl1);

            action.apiTestName = "QLIB_FTM_PMIC_CONFIG_TRICKLE_CHARGER";
            action.testBriefDesp = "Configure the trickle charger limits.";

            ArrayList actionList = new ArrayList();
            actionList.Add(action);
            Actions2Button(actionList, bnConfigTrickle);
        }

        /// <summary>
        /// Sends the coin cell voltage code and then the resistor code, each as a byte.
        /// </summary>
        private void configCoinCellCharger()
        {
            ctrlTable.Add(cboVset.Name, cboVset);
            ctrlTable.Add(cboRset.Name, cboRset);

            // fill in the combo boxes content
            ArrayList vsetList = new ArrayList();
            // Voltage rises by 0.1 V per code from 3.0 V (spelled 3p0V), so code 2 is 3.2 V.
            vsetList.Add(new CFtmDataPair("3p0V", 0));
            vsetList.Add(new CFtmDataPair("3p1V", 1));
            vsetList.Add(new CFtmDataPair("3p2V", 2));
            ComboDataBind(cboVset, vsetList);

            ArrayList rsetList = new ArrayList();
            // Resistance falls as the code rises, and not in even steps: 2100, 1700, 1200 and 800
            // Ohms for codes 0–3. The labels must be read directly rather than computed.
            rsetList.Add(new CFtmDataPair("2100 Ohms", 0));
            rsetList.Add(new CFtmDataPair("1700 Ohms", 1));
            rsetList.Add(new CFtmDataPair("1200 Ohms", 2));
            rsetList.Add(new CFtmDataPair("800 Ohms", 3));
            ComboDataBind(cboRset, rsetList);

            // config the action
            ftmAction action = new ftmAction(this);
            ftmCtrlData inputCtrl1 = new ftmCtrlData(cboVset, FTMDATASIZE.FTM_UCHAR);
            ftmCtrlData inputCtrl2 = new ftmCtrlData(cboRset, FTMDATASIZE.FTM_UCHAR);
            action.addInput(inputCtrl1);
            action.addInput(inputCtrl2);

            action.apiTestName = "QLIB_FTM_PMIC_CONFIG_COIN_CELL_CHGR";
            action.testBriefDesp = "Set the coin cell charger configuration.";

            ArrayList actionList = new ArrayList();
            actionList.Add(action);
            Actions2Button(actionList, bnConfigCoinCell);
        }

        /// <summary>
        /// Sends one byte that selects the USB charger transistor current limit.
        /// </summary>
        private void configUSBLimits()
        {
            ctrlTable.Add(cboUsbImax.Name, cboUsbImax);

            // fill in the combo boxes content
            ArrayList iList = new ArrayList();
            // Same scale as the wall charger current list, (code+1)·10 mV/R, but it stops at code
            // 19 (200 mV/R), which gives twenty entries instead of thirty.
            iList.Add(new CFtmDataPair("10mV_div_R", 0));
            iList.Add(new CFtmDataPair("20mV_div_R", 1));
            iList.Add(new CFtmDataPair("30mV_div_R", 2));
            iList.Add(new CFtmDataPair("40mV_div_R", 3));
            iList.Add(new CFtmDataPair("50mV_div_R", 4));
            iList.Add(new CFtmDataPair("60mV_div_R", 5));
            iList.Add(new CFtmDataPair("70mV_div_R", 6));
            iList.Add(new CFtmDataPair("80mV_div_R", 7));
            iList.Add(new CFtmDataPair("90mV_div_R", 8));
            iList.Add(new CFtmDataPair("100mV_div_R", 9));
            iList.Add(new CFtmDataPair("110mV_div_R", 10));
            iList.Add(new CFtmDataPair("120mV_div_R", 11));
            iList.Add(new CFtmDataPair("130mV_div_R", 12));
            iList.Add(new CFtmDataPair("140mV_div_R", 13));
            iList.Add(new CFtmDataPair("150mV_div_R", 14));
            iList.Add(new CFtmDataPair("160mV_div_R", 15));
            iList.Add(new CFtmDataPair("170mV_div_R", 16));
            iList.Add(new CFtmDataPair("180mV_div_R", 17));
            iList.Add(new CFtmDataPair("190mV_div_R", 18));
            iList.Add(new CFtmDataPair("200mV_div_R", 19));
            ComboDataBind(cboUsbImax, iList);

            // config the action
            ftmAction action = new ftmAction(this);
            ftmCtrlData inputCtrl1 = new ftmCtrlData(cboUsbImax, FTMDATASIZE.FTM_UCHAR);
            action.addInput(inputCtrl1);

            action.apiTestName = "QLIB_FTM_PMIC_CONFIG_USB_TRANSISTOR_LIMITS";
            action.testBriefDesp = "Configure the USB charger transistor.";

            ArrayList actionList = new ArrayList();
            actionList.Add(action);
            Actions2Button(actionList, bnUsbConfig);
        }

        /// <summary>
        /// Sends the charger type byte and then the power limit byte.
        /// </summary>
        private void configPowerControl()
        {
            ctrlTable.Add(cboChargerPowerType.Name, cboChargerPowerType);
            ctrlTable.Add(cboChargerPowerPmax.Name, cboChargerPowerPmax);

            // fill in the combo boxes content
            ArrayList typeList = new ArrayList();
            // Type 0 applies the limit to the wall charger and type 1 to the USB charger.
            typeList.Add(new CFtmDataPair("Wall Charger", 0));
            typeList.Add(new CFtmDataPair("USB Charger", 1));
            ComboDataBind(cboChargerPowerType, typeList);

            ArrayList powerList = new ArrayList();
            // Code 0 turns the limit off. Codes 1–7 map to uneven steps (400, 500, 600, 750, 1000,
            // 1500 and 2000 mW), so the label must be looked up rather than computed.
            powerList.Add(new CFtmDataPair("Disable", 0));
            powerList.Add(new CFtmDataPair("400 mW", 1));
            powerList.Add(new CFtmDataPair("500 mW", 2));
            powerList.Add(new CFtmDataPair("600 mW", 3));
            powerList.Add(new CFtmDataPair("750 mW", 4));
            powerList.Add(new CFtmDataPair("1000 mW", 5));
            powerList.Add(new CFtmDataPair("1500 mW", 6));
            powerList.Add(new CFtmDataPair("2000 mW", 7));
            ComboDataBind(cboChargerPowerPmax, powerList);


            // config the action
            ftmAction action = new ftmAction(this);
            ftmCtrlData inputCtrl1 = new ftmCtrlData(cboChargerPowerType, FTMDATASIZE.FTM_UCHAR);
            ftmCtrlData inputCtrl2 = new ftmCtrlData(cboChargerPowerPmax, FTMDATASIZE.FTM_UCHAR);
            action.addInput(inputCtrl1);
            action.addInput(inputCtrl2);

            action.apiTestName = "QLIB_FTM_PMIC_CONFIG_PWR_CTRL_LIMIT";
            action.testBriefDesp = "Configure the charger power control limit.";

            ArrayList actionList = new ArrayList();
            actionList.Add(action);
            Actions2Button(actionList, bnConfigChargerPowerLimit);
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // components is released only on an explicit Dispose call, not when reached from a
            // finalizer, where disposing is false.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            // disposing is always passed on, so the base control runs its own cleanup on both
            // paths.
            base.Dispose(disposing);
        }

        #region Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.groupBox7 = new System.Windows.Forms.GroupBox();
            this.label2 = new System.Windows.Forms.Label();
            this.cboEnableDisableCmd = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.cboChargerType = new System.Windows.Forms.ComboBox();
            this.bnEnableDisable = new System.Windows.Forms.Button();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.label5 = new System.Windows.Forms.Label();
            this.cboTimeDone = new System.Windows.Forms.ComboBox();
            this.label6 = new System.Windows.Forms.Label();
            this.cboTimeOff = new System.Windows.Forms.ComboBox();
            this.label3 = new System.Windows.Forms.Label();
            this.cboTimeOn = new System.Windows.Forms.ComboBox();
            this.label4 = new System.Windows.Forms.Label();
            this.cboPulseType = new System.Windows.Forms.ComboBox();
            this.bnConfigPulseCharging = new System.Windows.Forms.Button();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.bnSetVoltLvl = new System.Windows.Forms.Button();
            this.label7 = new System.Windows.Forms.Label();
            this.txtVoltLvl = new System.Windows.Forms.TextBox();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.label11 = new System.Windows.Forms.Label();
            this.txtUpperLimit = new System.Windows.Forms.TextBox();
            this.label10 = new System.Windows.Forms.Label();
            this.txtLowLimit = new System.Windows.Forms.TextBox();
            this.label9 = new System.Windows.Forms.Label();
            this.cboHysteresis = new System.Windows.Forms.ComboBox();
            this.bnConfigBattAlarm = new System.Windows.Forms.Button();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.label8 = new System.Windows.Forms.Label();
            this.cboVmax = new System.Windows.Forms.ComboBox();
            this.label12 = new System.Windows.Forms.Label();
            this.cboImax = new System.Windows.Forms.ComboBox();
            this.bnConfigWallChargerLimits = new System.Windows.Forms.Button();
            this.groupBox5 = new System.Windows.Forms.GroupBox();
            this.label14 = new System.Windows.Forms.Label();
            this.cboTrickleImax = new System.Windows.Forms.ComboBox();
            this.bnConfigTrickle = new System.Windows.Forms.Button();
            this.groupBox6 = new System.Windows.Forms.GroupBox();
            this.label13 = new System.Windows.Forms.Label();
            this.cboRset = new System.Windows.Forms.ComboBox();
            this.label15 = new System.Windows.Forms.Label();
            this.cboVset = new System.Windows.Forms.ComboBox();
            this.bnConfigCoinCell = new System.Windows.Forms.Button();
            this.groupBox8 = new System.Windows.Forms.GroupBox();
            this.label17 = new System.Windows.Forms.Label();
            this.cboUsbImax = new System.Windows.Forms.ComboBox();
            this.bnUsbConfig = new System.Windows.Forms.Button();
            this.groupBox9 = new System.Windows.Forms.GroupBox();
            this.label18 = new System.Windows.Forms.Label();
            this.cboChargerPowerPmax = new System.Windows.Forms.ComboBox();
            this.label19 = new System.Windows.Forms.Label();
            this.cboChargerPowerType = new System.Windows.Forms.ComboBox();
            this.bnConfigChargerPowerLimit = new System.Windows.Forms.Button();
            this.groupBox7.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.groupBox4.SuspendLayout();
            this.groupBox5.SuspendLayout();
            this.groupBox6.SuspendLayout();
            this.groupBox8.SuspendLayout();
            this.groupBox9.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox7
            // 
            this.groupBox7.Controls.Add(this.label2);
            this.groupBox7.Controls.Add(this.cboEnableDisableCmd);
            this.groupBox7.Controls.Add(this.label1);
            this.groupBox7.Controls.Add(this.cboChargerType);
            this.groupBox7.Controls.Add(this.bnEnableDisable);
            this.groupBox7.Location = new System.Drawing.Point(8, 8);
            this.groupBox7.Name = "groupBox7";
            this.groupBox7.Size = new System.Drawing.Size(176, 96);
            this.groupBox7.TabIndex = 0;
            this.groupBox7.TabStop = false;
            this.groupBox7.Text = "Charger Enable/Disable";
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(112, 18);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(48, 16);
            this.label2.TabIndex = 4;
            this.label2.Text = "Cmd";
            // 
            // cboEnableDisableCmd
            // 
            this.cboEnableDisableCmd.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboEnableDisableCmd.Location = new System.Drawing.Point(8, 16);
            this.cboEnableDisableCmd.Name = "cboEnableDisableCmd";
            this.cboEnableDisableCmd.Size = new System.Drawing.Size(100, 21);
            this.cboEnableDisableCmd.TabIndex = 0;
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(144, 42);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(29, 16);
            this.label1.TabIndex = 3;
            this.label1.Text = "Type";
            // 
            // cboChargerType
            // 
            this.cboChargerType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboChargerType.Location = new System.Drawing.Point(8, 40);
            this.cboChargerType.Name = "cboChargerType";
            this.cboChargerType.Size = new System.Drawing.Size(136, 21);
            this.cboChargerType.TabIndex = 1;
            // 
            // bnEnableDisable
            // 
            this.bnEnableDisable.Location = new System.Drawing.Point(8, 64);
            this.bnEnableDisable.Name = "bnEnableDisable";
            this.bnEnableDisable.Size = new System.Drawing.Size(110, 20);
            this.bnEnableDisable.TabIndex = 2;
            this.bnEnableDisable.Text = "Enable/Disable";
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.label5);
            this.groupBox1.Controls.Add(this.cboTimeDone);
            this.groupBox1.Controls.Add(this.label6);
            this.groupBox1.Controls.Add(this.cboTimeOff);
            this.groupBox1.Controls.Add(this.label3);
            this.groupBox1.Controls.Add(this.cboTimeOn);
            this.groupBox1.Controls.Add(this.label4);
            this.groupBox1.Controls.Add(this.cboPulseType);
            this.groupBox1.Controls.Add(this.bnConfigPulseCharging);
            this.groupBox1.Location = new System.Drawing.Point(8, 112);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(176, 144);
            this.groupBox1.TabIndex = 1;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Pulse Config";
            // 
            // label5
            // 
            this.label5.Location = new System.Drawing.Point(112, 90);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(56, 16);
            this.label5.TabIndex = 8;
            this.label5.Text = "Time Done";
            // 
            // cboTimeDone
            // 
            this.cboTimeDone.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboTimeDone.Location = new System.Drawing.Point(8, 88);
            this.cboTimeDone.Name = "cboTimeDone";
            this.cboTimeDone.Size = new System.Drawing.Size(100, 21);
            this.cboTimeDone.TabIndex = 3;
            // 
            // label6
            // 
            this.label6.Location = new System.Drawing.Point(112, 66);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(48, 16);
            this.label6.TabIndex = 7;
            this.label6.Text = "Time Off";
            // 
            // cboTimeOff
            // 
            this.cboTimeOff.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboTimeOff.Location = new System.Drawing.Point(8, 64);
            this.cboTimeOff.Name = "cboTimeOff";
            this.cboTimeOff.Size = new System.Drawing.Size(100, 21);
            this.cboTimeOff.TabIndex = 2;
            // 
            // label3
            // 
            this.label3.Location = new System.Drawing.Point(112, 42);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(48, 16);
            this.label3.TabIndex = 6;
            this.label3.Text = "Time On";
            // 
            // cboTimeOn
            // 
            this.cboTimeOn.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboTimeOn.Location = new System.Drawing.Point(8, 40);
            this.cboTimeOn.Name = "cboTimeOn";
            this.cboTimeOn.Size = new System.Drawing.Size(100, 21);
            this.cboTimeOn.TabIndex = 1;
            // 
            // label4
            // 
            this.label4.Location = new System.Drawing.Point(112, 18);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(48, 16);
            this.label4.TabIndex = 5;
            this.label4.Text = "Type";
            // 
            // cboPulseType
            // 
            this.cboPulseType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboPulseType.Location = new System.Drawing.Point(8, 16);
            this.cboPulseType.Name = "cboPulseType";
            this.cboPulseType.Size = new System.Drawing.Size(100, 21);
            this.cboPulseType.TabIndex = 0;
            // 
            // bnConfigPulseCharging
            // 
            this.bnConfigPulseCharging.Location = new System.Drawing.Point(8, 112);
            this.bnConfigPulseCharging.Name = "bnConfigPulseCharging";
            this.bnConfigPulseCharging.Size = new System.Drawing.Size(110, 20);
            this.bnConfigPulseCharging.TabIndex = 4;
            this.bnConfigPulseCharging.Text = "Config";
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.bnSetVoltLvl);
            this.groupBox3.Controls.Add(this.label7);
            this.groupBox3.Controls.Add(this.txtVoltLvl);
            this.groupBox3.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.groupBox3.Location = new System.Drawing.Point(8, 264);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(176, 72);
            this.groupBox3.TabIndex = 2;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "VBATT Detect Voltage Config";
            // 
            // bnSetVoltLvl
            // 
            this.bnSetVoltLvl.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.bnSetVoltLvl.Location = new System.Drawing.Point(8, 40);
            this.bnSetVoltLvl.Name = "bnSetVoltLvl";
            this.bnSetVoltLvl.Size = new System.Drawing.Size(110, 20);
            this.bnSetVoltLvl.TabIndex = 1;
            this.bnSetVoltLvl.Text = "Config";
            // 
            // label7
            // 
            this.label7.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.label7.Location = new System.Drawing.Point(112, 18);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(56, 16);
            this.label7.TabIndex = 2;
            this.label7.Text = "Level (mV)";
            this.label7.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // txtVoltLvl
            // 
            this.txtVoltLvl.Location = new System.Drawing.Point(8, 16);
            this.txtVoltLvl.Name = "txtVoltLvl";
            this.txtVoltLvl.TabIndex = 0;
            this.txtVoltLvl.Text = "";
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.label11);
            this.groupBox2.Controls.Add(this.txtUpperLimit);
            this.groupBox2.Controls.Add(this.label10);
            this.groupBox2.Controls.Add(this.txtLowLimit);
            this.groupBox2.Controls.Add(this.label9);
            this.groupBox2.Controls.Add(this.cboHysteresis);
            this.groupBox2.Controls.Add(this.bnConfigBattAlarm);
            this.groupBox2.Location = new System.Drawing.Point(192, 112);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(200, 144);
            this.groupBox2.TabIndex = 4;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Battery Alarm Config";
            // 
            // label11
            // 
            this.label11.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.label11.Location = new System.Drawing.Point(112, 42);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(80, 16);
            this.label11.TabIndex = 5;
            this.label11.Text = "Upper Limit (mV)";
            // 
            // txtUpperLimit
            // 
            this.txtUpperLimit.Location = new System.Drawing.Point(8, 40);
            this.txtUpperLimit.Name = "txtUpperLimit";
            this.txtUpperLimit.TabIndex = 1;
            this.txtUpperLimit.Text = "";
            // 
            // label10
            // 
            this.label10.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.label10.Location = new System.Drawing.Point(112, 18);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(80, 16);
            this.label10.TabIndex = 4;
            this.label10.Text = "Lower Limit (mV)";
            // 
            // txtLowLimit
            // 
            this.txtLowLimit.Location = new System.Drawing.Point(8, 16);
            this.txtLowLimit.Name = "txtLowLimit";
            this.txtLowLimit.TabIndex = 0;
            this.txtLowLimit.Text = "";
            // 
            // label9
            // 
            this.label9.Location = new System.Drawing.Point(112, 66);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(64, 16);
            this.label9.TabIndex = 6;
            this.label9.Text = "Hysteresis";
            // 
            // cboHysteresis
            // 
            this.cboHysteresis.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboHysteresis.Location = new System.Drawing.Point(8, 64);
            this.cboHysteresis.Name = "cboHysteresis";
            this.cboHysteresis.Size = new System.Drawing.Size(100, 21);
            this.cboHysteresis.TabIndex = 2;
            // 
            // bnConfigBattAlarm
            // 
            this.bnConfigBattAlarm.Location = new System.Drawing.Point(8, 112);
            this.bnConfigBattAlarm.Name = "bnConfigBattAlarm";
            this.bnConfigBattAlarm.Size = new System.Drawing.Size(110, 20);
            this.bnConfigBattAlarm.TabIndex = 3;
            this.bnConfigBattAlarm.Text = "Config";
            // 
            // groupBox4
            // 
            this.groupBox4.Controls.Add(this.label8);
            this.groupBox4.Controls.Add(this.cboVmax);
            this.groupBox4.Controls.Add(this.label12);
            this.groupBox4.Controls.Add(this.cboImax);
            this.groupBox4.Controls.Add(this.bnConfigWallChargerLimits);
            this.groupBox4.Location = new System.Drawing.Point(192, 8);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Size = new System.Drawing.Size(200, 96);
            this.groupBox4.TabIndex = 3;
            this.groupBox4.TabStop = false;
            this.groupBox4.Text = "Wall Charger Transistor Limits";
            this.groupBox4.Enter += new System.EventHandler(this.groupBox4_Enter);
            // 
            // label8
            // 
            this.label8.Location = new System.Drawing.Point(112, 40);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(48, 16);
            this.label8.TabIndex = 4;
            this.label8.Text = "V Max";
            // 
            // cboVmax
            // 
            this.cboVmax.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboVmax.Location = new System.Drawing.Point(8, 38);
            this.cboVmax.Name = "cboVmax";
            this.cboVmax.Size = new System.Drawing.Size(100, 21);
            this.cboVmax.TabIndex = 1;
            // 
            // label12
            // 
            this.label12.Location = new System.Drawing.Point(112, 18);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(48, 16);
            this.label12.TabIndex = 3;
            this.label12.Text = "I Max";
            // 
            // cboImax
            // 
            this.cboImax.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboImax.Location = new System.Drawing.Point(8, 16);
            this.cboImax.Name = "cboImax";
            this.cboImax.Size = new System.Drawing.Size(100, 21);
            this.cboImax.TabIndex = 0;
            // 
            // bnConfigWallChargerLimits
            // 
            this.bnConfigWallChargerLimits.Location = new System.Drawing.Point(8, 64);
            this.bnConfigWallChargerLimits.Name = "bnConfigWallChargerLimits";
            this.bnConfigWallChargerLimits.Size = new System.Drawing.Size(110, 20);
            this.bnConfigWallChargerLimits.TabIndex = 2;
            this.bnConfigWallChargerLimits.Text = "Config";
            // 
            // groupBox5
            // 
            this.groupBox5.Controls.Add(this.label14);
            this.groupBox5.Controls.Add(this.cboTrickleImax);
            this.groupBox5.Controls.Add(this.bnConfigTrickle);
            this.groupBox5.Location = new System.Drawing.Point(192, 264);
            this.groupBox5.Name = "groupBox5";
            this.groupBox5.Size = new System.Drawing.Size(200, 72);
            this.groupBox5.TabIndex = 5;
            this.groupBox5.TabStop = false;
            this.groupBox5.Text = "Trickle Charger Config";
            // 
            // label14
            // 
            this.label14.Location = new System.Drawing.Point(112, 18);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(48, 16);
            this.label14.TabIndex = 2;
            this.label14.Text = "I Max";
            // 
            // cboTrickleImax
            // 
            this.cboTrickleImax.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboTrickleImax.Location = new System.Drawing.Point(8, 16);
            this.cboTrickleImax.Name = "cboTrickleImax";
            this.cboTrickleImax.Size = new System.Drawing.Size(100, 21);
            this.cboTrickleImax.TabIndex = 0;
            // 
            // bnConfigTrickle
            // 
            this.bnConfigTrickle.Location = new System.Drawing.Point(8, 40);
            this.bnConfigTrickle.Name = "bnConfigTrickle";
            this.bnConfigTrickle.Size = new System.Drawing.Size(110, 20);
            this.bnConfigTrickle.TabIndex = 1;
            this.bnConfigTrickle.Text = "Config";
            // 
            // groupBox6
            // 
            this.groupBox6.Controls.Add(this.label13);
            this.groupBox6.Controls.Add(this.cboRset);
            this.groupBox6.Controls.Add(this.label15);
            this.groupBox6.Controls.Add(this.cboVset);
            this.groupBox6.Controls.Add(this.bnConfigCoinCell);
            this.groupBox6.Location = new System.Drawing.Point(400, 8);
            this.groupBox6.Name = "groupBox6";
            this.groupBox6.Size = new System.Drawing.Size(176, 96);
            this.groupBox6.TabIndex = 6;
            this.groupBox6.TabStop = false;
            this.groupBox6.Text = "Coin Cell Charger Config";
            // 
            // label13
            // 
            this.label13.Location = new System.Drawing.Point(112, 40);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(48, 16);
            this.label13.TabIndex = 4;
            this.label13.Text = "R Set";
            // 
            // cboRset
            // 
            this.cboRset.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboRset.Location = new System.Drawing.Point(8, 38);
            this.cboRset.Name = "cboRset";
            this.cboRset.Size = new System.Drawing.Size(100, 21);
            this.cboRset.TabIndex = 1;
            // 
            // label15
            // 
            this.label15.Location = new System.Drawing.Point(112, 18);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(48, 16);
            this.label15.TabIndex = 3;
            this.label15.Text = "V Set";
            // 
            // cboVset
            // 
            this.cboVset.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboVset.Location = new System.Drawing.Point(8, 16);
            this.cboVset.Name = "cboVset";
            this.cboVset.Size = new System.Drawing.Size(100, 21);
            this.cboVset.TabIndex = 0;
            // 
            // bnConfigCoinCell
            // 
            this.bnConfigCoinCell.Location = new System.Drawing.Point(8, 64);
            this.bnConfigCoinCell.Name = "bnConfigCoinCell";
            this.bnConfigCoinCell.Size = new System.Drawing.Size(110, 20);
            this.bnConfigCoinCell.TabIndex = 2;
            this.bnConfigCoinCell.Text = "Config";
            // 
            // groupBox8
            // 
            this.groupBox8.Controls.Add(this.label17);
            this.groupBox8.Controls.Add(this.cboUsbImax);
            this.groupBox8.Controls.Add(this.bnUsbConfig);
            this.groupBox8.Location = new System.Drawing.Point(400, 264);
            this.groupBox8.Name = "groupBox8";
            this.groupBox8.Size = new System.Drawing.Size(176, 72);
            this.groupBox8.TabIndex = 8;
            this.groupBox8.TabStop = false;
            this.groupBox8.Text = "USB Transistor Limits Config";
            // 
            // label17
            // 
            this.label17.Location = new System.Drawing.Point(112, 18);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(48, 16);
            this.label17.TabIndex = 2;
            this.label17.Text = "I Max";
            // 
            // cboUsbImax
            // 
            this.cboUsbImax.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboUsbImax.Location = new System.Drawing.Point(8, 16);
            this.cboUsbImax.Name = "cboUsbImax";
            this.cboUsbImax.Size = new System.Drawing.Size(100, 21);
            this.cboUsbImax.TabIndex = 0;
            // 
            // bnUsbConfig
            // 
            this.bnUsbConfig.Location = new System.Drawing.Point(8, 40);
            this.bnUsbConfig.Name = "bnUsbConfig";
            this.bnUsbConfig.Size = new System.Drawing.Size(110, 20);
            this.bnUsbConfig.TabIndex = 1;
            this.bnUsbConfig.Text = "Config";
            // 
            // groupBox9
            // 
            this.groupBox9.Controls.Add(this.label18);
            this.groupBox9.Controls.Add(this.cboChargerPowerPmax);
            this.groupBox9.Controls.Add(this.label19);
            this.groupBox9.Controls.Add(this.cboChargerPowerType);
            this.groupBox9.Controls.Add(this.bnConfigChargerPowerLimit);
            this.groupBox9.Location = new System.Drawing.Point(400, 112);
            this.groupBox9.Name = "groupBox9";
            this.groupBox9.Size = new System.Drawing.Size(176, 144);
            this.groupBox9.TabIndex = 7;
            this.groupBox9.TabStop = false;
            this.groupBox9.Text = "Charger Power Control Limit";
            // 
            // label18
            // 
            this.label18.Location = new System.Drawing.Point(112, 40);
            this.label18.Name = "label18";
            this.label18.Size = new System.Drawing.Size(48, 16);
            this.label18.TabIndex = 4;
            this.label18.Text = "P Max";
            // 
            // cboChargerPowerPmax
            // 
            this.cboChargerPowerPmax.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboChargerPowerPmax.Location = new System.Drawing.Point(8, 38);
            this.cboChargerPowerPmax.Name = "cboChargerPowerPmax";
            this.cboChargerPowerPmax.Size = new System.Drawing.Size(100, 21);
            this.cboChargerPowerPmax.TabIndex = 1;
            // 
            // label19
            // 
            this.label19.Location = new System.Drawing.Point(112, 18);
            this.label19.Name = "label19";
            this.label19.Size = new System.Drawing.Size(48, 16);
            this.label19.TabIndex = 3;
            this.label19.Text = "Type";
            // 
            // cboChargerPowerType
            // 
            this.cboChargerPowerType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboChargerPowerType.Location = new System.Drawing.Point(8, 16);
            this.cboChargerPowerType.Name = "cboChargerPowerType";
            this.cboChargerPowerType.Size = new System.Drawing.Size(100, 21);
            this.cboChargerPowerType.TabIndex = 0;
            // 
            // bnConfigChargerPowerLimit
            // 
            this.bnConfigChargerPowerLimit.Location = new System.Drawing.Point(8, 112);
            this.bnConfigChargerPowerLimit.Name = "bnConfigChargerPowerLimit";
            this.bnConfigChargerPowerLimit.Size = new System.Drawing.Size(110, 20);
            this.bnConfigChargerPowerLimit.TabIndex = 2;
            this.bnConfigChargerPowerLimit.Text = "Config";
            // 
            // pagePmicCharger
            // 
            this.Controls.Add(this.groupBox9);
            this.Controls.Add(this.groupBox6);
            this.Controls.Add(this.groupBox3);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.groupBox7);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.groupBox4);
            this.Controls.Add(this.groupBox5);
            this.Controls.Add(this.groupBox8);
            this.Name = "pagePmicCharger";
            this.Size = new System.Drawing.Size(584, 352);
            this.groupBox7.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            this.groupBox3.ResumeLayout(false);
            this.groupBox2.ResumeLayout(false);
            this.groupBox4.ResumeLayout(false);
            this.groupBox5.ResumeLayout(false);
            this.groupBox6.ResumeLayout(false);
            this.groupBox8.ResumeLayout(false);
            this.groupBox9.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion

        /// <summary>
        /// InitializeComponent subscribes this method to groupBox4's Enter event by name, so
        /// removing or renaming it also means editing that subscription.
        /// </summary>
        private void groupBox4_Enter(object sender, System.EventArgs e)
        {
        
        }
    }
}
