/*
 * Builds a Windows Forms page of parameters for three EV-DO Rev 0 test groups: reverse access
 * channel, reverse traffic channel and forward link demodulation. The constructor lays out the
 * controls, then runs one setup method per group. Each setup method registers its input controls
 * in the inherited ctrlTable by Name, fills combo boxes with text/enum pairs, stores a per-control
 * value in Tag, wraps each input in an ftmCtrlData with a wire size, and binds a list of ftmAction
 * objects to a button through Actions2Button. Modulate RTCH and Change DRC share one set of 23
 * ftmCtrlData objects, so both actions read the same controls.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using QRCT.Utility;

namespace QRCT.GUI
{
    public class pageEVDORev0 : genericTestApi
    {
        /// <summary>
        /// Reverse access channel group: 11 inputs bound to the Modulate RACH button in
        /// modulateRAC.
        /// </summary>
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.Button bnModRAC;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.TextBox txtModRACpreamble;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.TextBox txtModRACpowerstep;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.TextBox txtModRACprobstep;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.TextBox txtModRACprobeadjust;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.TextBox txtModRACOLadjust;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.TextBox txtModRACactxpattern;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.TextBox txtModRACcycleduration;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.TextBox txtModRACaclcIlo;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.TextBox txtModRACaclcQlo;
        private System.Windows.Forms.TextBox txtModRACaclcQhi;
        private System.Windows.Forms.TextBox txtModRACaclcIhi;
        private System.Windows.Forms.Label label1;
        /// <summary>
        /// Reverse traffic channel group: 23 inputs shared by the Modulate RTCH and Change DRC
        /// buttons, both wired in modulateTRA.
        /// </summary>
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox txtModTRAackGain;
        private System.Windows.Forms.TextBox txtModTRAoffset19K2;
        private System.Windows.Forms.TextBox txtModTRAoffset9K6;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox txtModTRAdrcLength;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.TextBox txtModTRAdrcGain;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.TextBox txtModTRAdrcCover;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.TextBox txtModTRAdrcValue;
        private System.Windows.Forms.Label label17;
        private System.Windows.Forms.TextBox txtModTRAoffset153K6;
        private System.Windows.Forms.Label label18;
        private System.Windows.Forms.TextBox txtModTRAoffset38K4;
        private System.Windows.Forms.Label label19;
        private System.Windows.Forms.TextBox txtModTRAoffset76K8;
        private System.Windows.Forms.Label label20;
        private System.Windows.Forms.Label label21;
        private System.Windows.Forms.TextBox txtModTRAoffsetNom;
        private System.Windows.Forms.Label label22;
        private System.Windows.Forms.Label label23;
        private System.Windows.Forms.Label label24;
        private System.Windows.Forms.Label label25;
        private System.Windows.Forms.Label label26;
        private System.Windows.Forms.Label label27;
        private System.Windows.Forms.Label label28;
        private System.Windows.Forms.Label label29;
        private System.Windows.Forms.Label label30;
        private System.Windows.Forms.Label label32;
        private System.Windows.Forms.TextBox txtModTRAframeOffset;
        private System.Windows.Forms.TextBox txtModTRArpcStep;
        private System.Windows.Forms.TextBox txtModTRArtccycle;
        private System.Windows.Forms.TextBox txtModTRArtcpattern;
        private System.Windows.Forms.TextBox txtModTRArtclcQlo;
        private System.Windows.Forms.TextBox txtModTRArtclcQhi;
        private System.Windows.Forms.TextBox txtModTRArri;
        private System.Windows.Forms.TextBox txtModTRArtclcIhi;
        private System.Windows.Forms.CheckBox chkModTRAgrcGating;
        private System.Windows.Forms.CheckBox chkModTRArpcEnable;
        private System.Windows.Forms.TextBox txtModTRArtclcIlo;
        private System.Windows.Forms.Button bnModTRA;
        /// <summary>
        /// Forward link group: 8 inputs bound to the Demodulate FL button in demodFwdWoRev.
        /// </summary>
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.Label label31;
        private System.Windows.Forms.Label label36;
        private System.Windows.Forms.Label label37;
        private System.Windows.Forms.Label label38;
        private System.Windows.Forms.Label label39;
        private System.Windows.Forms.Label label41;
        private System.Windows.Forms.Label label42;
        private System.Windows.Forms.ComboBox cboDemFwdrabLength;
        private System.Windows.Forms.ComboBox cboDemFwddrcLength;
        private System.Windows.Forms.ComboBox cboDemFwddrcPeriod;
        private System.Windows.Forms.CheckBox chkDemFwdarqEnable;
        private System.Windows.Forms.TextBox txtDemFwddrcValue;
        private System.Windows.Forms.Button bnDemFwdWoRev;
        private System.Windows.Forms.TextBox txtDemFwdmacIndex;
        private System.Windows.Forms.TextBox txtDemFwddrcCover;
        private System.Windows.Forms.TextBox txtDemFwdrabOffset;
        /// <summary>
        /// Holds only the Restore Defaults button; its click runs the same handler the constructor
        /// attaches to the page's Load event.
        /// </summary>
        private System.Windows.Forms.GroupBox groupBox11;
        private System.Windows.Forms.Button bnLoadDefault;
        private System.Windows.Forms.Label label33;
        private System.Windows.Forms.ComboBox cboAckMode;
        private System.Windows.Forms.Button bnChangeDrc;
        /// <summary>
        /// Designer container; Dispose releases it when it has been created.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// On an explicit dispose (disposing true), the components container is released first;
        /// base.Dispose then runs on both the explicit and the finalizer path.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.label1 = new System.Windows.Forms.Label();
            this.txtModRACaclcIhi = new System.Windows.Forms.TextBox();
            this.txtModRACaclcQlo = new System.Windows.Forms.TextBox();
            this.txtModRACaclcQhi = new System.Windows.Forms.TextBox();
            this.bnModRAC = new System.Windows.Forms.Button();
            this.label13 = new System.Windows.Forms.Label();
            this.txtModRACpreamble = new System.Windows.Forms.TextBox();
            this.label12 = new System.Windows.Forms.Label();
            this.txtModRACpowerstep = new System.Windows.Forms.TextBox();
            this.label11 = new System.Windows.Forms.Label();
            this.txtModRACprobstep = new System.Windows.Forms.TextBox();
            this.label10 = new System.Windows.Forms.Label();
            this.txtModRACprobeadjust = new System.Windows.Forms.TextBox();
            this.label9 = new System.Windows.Forms.Label();
            this.txtModRACOLadjust = new System.Windows.Forms.TextBox();
            this.label8 = new System.Windows.Forms.Label();
            this.txtModRACactxpattern = new System.Windows.Forms.TextBox();
            this.label7 = new System.Windows.Forms.Label();
            this.txtModRACcycleduration = new System.Windows.Forms.TextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.txtModRACaclcIlo = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.bnChangeDrc = new System.Windows.Forms.Button();
            this.cboAckMode = new System.Windows.Forms.ComboBox();
            this.label33 = new System.Windows.Forms.Label();
            this.chkModTRArpcEnable = new System.Windows.Forms.CheckBox();
            this.chkModTRAgrcGating = new System.Windows.Forms.CheckBox();
            this.label23 = new System.Windows.Forms.Label();
            this.txtModTRArpcStep = new System.Windows.Forms.TextBox();
            this.label24 = new System.Windows.Forms.Label();
            this.txtModTRArtccycle = new System.Windows.Forms.TextBox();
            this.label25 = new System.Windows.Forms.Label();
            this.txtModTRArtcpattern = new System.Windows.Forms.TextBox();
            this.label26 = new System.Windows.Forms.Label();
            this.txtModTRArtclcQlo = new System.Windows.Forms.TextBox();
            this.label27 = new System.Windows.Forms.Label();
            this.txtModTRArtclcQhi = new System.Windows.Forms.TextBox();
            this.label28 = new System.Windows.Forms.Label();
            this.txtModTRArtclcIlo = new System.Windows.Forms.TextBox();
            this.label29 = new System.Windows.Forms.Label();
            this.txtModTRArri = new System.Windows.Forms.TextBox();
            this.label30 = new System.Windows.Forms.Label();
            this.txtModTRArtclcIhi = new System.Windows.Forms.TextBox();
            this.label32 = new System.Windows.Forms.Label();
            this.txtModTRAframeOffset = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.txtModTRAackGain = new System.Windows.Forms.TextBox();
            this.txtModTRAoffset19K2 = new System.Windows.Forms.TextBox();
            this.txtModTRAoffset9K6 = new System.Windows.Forms.TextBox();
            this.bnModTRA = new System.Windows.Forms.Button();
            this.label3 = new System.Windows.Forms.Label();
            this.txtModTRAdrcLength = new System.Windows.Forms.TextBox();
            this.label14 = new System.Windows.Forms.Label();
            this.txtModTRAdrcGain = new System.Windows.Forms.TextBox();
            this.label15 = new System.Windows.Forms.Label();
            this.txtModTRAdrcCover = new System.Windows.Forms.TextBox();
            this.label16 = new System.Windows.Forms.Label();
            this.txtModTRAdrcValue = new System.Windows.Forms.TextBox();
            this.label17 = new System.Windows.Forms.Label();
            this.txtModTRAoffset153K6 = new System.Windows.Forms.TextBox();
            this.label18 = new System.Windows.Forms.Label();
            this.txtModTRAoffset38K4 = new System.Windows.Forms.TextBox();
            this.label19 = new System.Windows.Forms.Label();
            this.txtModTRAoffset76K8 = new System.Windows.Forms.TextBox();
            this.label20 = new System.Windows.Forms.Label();
            this.label21 = new System.Windows.Forms.Label();
            this.txtModTRAoffsetNom = new System.Windows.Forms.TextBox();
            this.label22 = new System.Windows.Forms.Label();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.txtDemFwdrabOffset = new System.Windows.Forms.TextBox();
            this.cboDemFwdrabLength = new System.Windows.Forms.ComboBox();
            this.cboDemFwddrcLength = new System.Windows.Forms.ComboBox();
            this.cboDemFwddrcPeriod = new System.Windows.Forms.ComboBox();
            this.chkDemFwdarqEnable = new System.Windows.Forms.CheckBox();
            this.label31 = new System.Windows.Forms.Label();
            this.txtDemFwddrcValue = new System.Windows.Forms.TextBox();
            this.bnDemFwdWoRev = new System.Windows.Forms.Button();
            this.label36 = new System.Windows.Forms.Label();
            this.label37 = new System.Windows.Forms.Label();
            this.label38 = new System.Windows.Forms.Label();
            this.label39 = new System.Windows.Forms.Label();
            this.txtDemFwdmacIndex = new System.Windows.Forms.TextBox();
            this.label41 = new System.Windows.Forms.Label();
            this.txtDemFwddrcCover = new System.Windows.Forms.TextBox();
            this.label42 = new System.Windows.Forms.Label();
            this.groupBox11 = new System.Windows.Forms.GroupBox();
            this.bnLoadDefault = new System.Windows.Forms.Button();
            this.groupBox3.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.groupBox11.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.label1);
            this.groupBox3.Controls.Add(this.txtModRACaclcIhi);
            this.groupBox3.Controls.Add(this.txtModRACaclcQlo);
            this.groupBox3.Controls.Add(this.txtModRACaclcQhi);
            this.groupBox3.Controls.Add(this.bnModRAC);
            this.groupBox3.Controls.Add(this.label13);
            this.groupBox3.Controls.Add(this.txtModRACpreamble);
            this.groupBox3.Controls.Add(this.label12);
            this.groupBox3.Controls.Add(this.txtModRACpowerstep);
            this.groupBox3.Controls.Add(this.label11);
            this.groupBox3.Controls.Add(this.txtModRACprobstep);
            this.groupBox3.Controls.Add(this.label10);
            this.groupBox3.Controls.Add(this.txtModRACprobeadjust);
            this.groupBox3.Controls.Add(this.label9);
            this.groupBox3.Controls.Add(this.txtModRACOLadjust);
            this.groupBox3.Controls.Add(this.label8);
            this.groupBox3.Controls.Add(this.txtModRACactxpattern);
            this.groupBox3.Controls.Add(this.label7);
            this.groupBox3.Controls.Add(this.txtModRACcycleduration);
            this.groupBox3.Controls.Add(this.label6);
            this.groupBox3.Controls.Add(this.label5);
            this.groupBox3.Controls.Add(this.txtModRACaclcIlo);
            this.groupBox3.Controls.Add(this.label4);
            this.groupBox3.Location = new System.Drawing.Point(8, 8);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(288, 312);
            this.groupBox3.TabIndex = 0;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "Reverse Access Channel Configuration";
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(112, 90);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(152, 16);
            this.label1.TabIndex = 15;
            this.label1.Text = "ACLC Mask Q Lo (Hex)";
            // 
            // txtModRACaclcIhi
            // 
            this.txtModRACaclcIhi.Location = new System.Drawing.Point(8, 16);
            this.txtModRACaclcIhi.Name = "txtModRACaclcIhi";
            this.txtModRACaclcIhi.TabIndex = 0;
            this.txtModRACaclcIhi.Text = "";
            // 
            // txtModRACaclcQlo
            // 
            this.txtModRACaclcQlo.Location = new System.Drawing.Point(8, 88);
            this.txtModRACaclcQlo.Name = "txtModRACaclcQlo";
            this.txtModRACaclcQlo.TabIndex = 3;
            this.txtModRACaclcQlo.Text = "";
            // 
            // txtModRACaclcQhi
            // 
            this.txtModRACaclcQhi.Location = new System.Drawing.Point(8, 64);
            this.txtModRACaclcQhi.Name = "txtModRACaclcQhi";
            this.txtModRACaclcQhi.TabIndex = 2;
            this.txtModRACaclcQhi.Text = "";
            // 
            // bnModRAC
            // 
            this.bnModRAC.Location = new System.Drawing.Point(8, 280);
            this.bnModRAC.Name = "bnModRAC";
            this.bnModRAC.Size = new System.Drawing.Size(110, 20);
            this.bnModRAC.TabIndex = 11;
            this.bnModRAC.Text = "Modulate RACH";
            // 
            // label13
            // 
            this.label13.Location = new System.Drawing.Point(112, 258);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(112, 16);
            this.label13.TabIndex = 22;
            this.label13.Text = "Preamble Length";
            // 
            // txtModRACpreamble
            // 
            this.txtModRACpreamble.Location = new System.Drawing.Point(8, 256);
            this.txtModRACpreamble.Name = "txtModRACpreamble";
            this.txtModRACpreamble.TabIndex = 10;
            this.txtModRACpreamble.Text = "";
            // 
            // label12
            // 
            this.label12.Location = new System.Drawing.Point(112, 234);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(88, 16);
            this.label12.TabIndex = 21;
            this.label12.Text = "Power Step";
            // 
            // txtModRACpowerstep
            // 
            this.txtModRACpowerstep.Location = new System.Drawing.Point(8, 232);
            this.txtModRACpowerstep.Name = "txtModRACpowerstep";
            this.txtModRACpowerstep.TabIndex = 9;
            this.txtModRACpowerstep.Text = "";
            // 
            // label11
            // 
            this.label11.Location = new System.Drawing.Point(112, 210);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(112, 16);
            this.label11.TabIndex = 20;
            this.label11.Text = "Probe Num Step";
            // 
            // txtModRACprobstep
            // 
            this.txtModRACprobstep.Location = new System.Drawing.Point(8, 208);
            this.txtModRACprobstep.Name = "txtModRACprobstep";
            this.txtModRACprobstep.TabIndex = 8;
            this.txtModRACprobstep.Text = "";
            // 
            // label10
            // 
            this.label10.Location = new System.Drawing.Point(112, 186);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(120, 16);
            this.label10.TabIndex = 19;
            this.label10.Text = "Probe Initial Adjust";
            // 
            // txtModRACprobeadjust
            // 
            this.txtModRACprobeadjust.Location = new System.Drawing.Point(8, 184);
            this.txtModRACprobeadjust.Name = "txtModRACprobeadjust";
            this.txtModRACprobeadjust.TabIndex = 7;
            this.txtModRACprobeadjust.Text = "";
            // 
            // label9
            // 
            this.label9.Location = new System.Drawing.Point(112, 162);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(120, 16);
            this.label9.TabIndex = 18;
            this.label9.Text = "Open Loop Adjust";
            // 
            // txtModRACOLadjust
            // 
            this.txtModRACOLadjust.Location = new System.Drawing.Point(8, 160);
            this.txtModRACOLadjust.Name = "txtModRACOLadjust";
            this.txtModRACOLadjust.TabIndex = 6;
            this.txtModRACOLadjust.Text = "";
            // 
            // label8
            // 
            this.label8.Location = new System.Drawing.Point(112, 114);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(128, 16);
            this.label8.TabIndex = 16;
            this.label8.Text = "AC Tx Pattern (Hex)";
            // 
            // txtModRACactxpattern
            // 
            this.txtModRACactxpattern.Location = new System.Drawing.Point(8, 112);
            this.txtModRACactxpattern.Name = "txtModRACactxpattern";
            this.txtModRACactxpattern.TabIndex = 4;
            this.txtModRACactxpattern.Text = "";
            // 
            // label7
            // 
            this.label7.Location = new System.Drawing.Point(112, 138);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(152, 16);
            this.label7.TabIndex = 17;
            this.label7.Text = "Access Cycle Duration";
            // 
            // txtModRACcycleduration
            // 
            this.txtModRACcycleduration.Location = new System.Drawing.Point(8, 136);
            this.txtModRACcycleduration.Name = "txtModRACcycleduration";
            this.txtModRACcycleduration.TabIndex = 5;
            this.txtModRACcycleduration.Text = "";
            // 
            // label6
            // 
            this.label6.Location = new System.Drawing.Point(112, 66);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(144, 16);
            this.label6.TabIndex = 14;
            this.label6.Text = "ACLC Mask Q Hi (Hex)";
            // 
            // label5
            // 
            this.label5.Location = new System.Drawing.Point(112, 42);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(144, 16);
            this.label5.TabIndex = 13;
            this.label5.Text = "ACLC Mask I Lo (Hex)";
            // 
            // txtModRACaclcIlo
            // 
            this.txtModRACaclcIlo.Location = new System.Drawing.Point(8, 40);
            this.txtModRACaclcIlo.Name = "txtModRACaclcIlo";
            this.txtModRACaclcIlo.TabIndex = 1;
            this.txtModRACaclcIlo.Text = "";
            // 
            // label4
            // 
            this.label4.Location = new System.Drawing.Point(112, 18);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(136, 16);
            this.label4.TabIndex = 12;
            this.label4.Text = "ACLC Mask I Hi (Hex)";
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.bnChangeDrc);
            this.groupBox1.Controls.Add(this.cboAckMode);
            this.groupBox1.Controls.Add(this.label33);
            this.groupBox1.Controls.Add(this.chkModTRArpcEnable);
            this.groupBox1.Controls.Add(this.chkModTRAgrcGating);
            this.groupBox1.Controls.Add(this.label23);
            this.groupBox1.Controls.Add(this.txtModTRArpcStep);
            this.groupBox1.Controls.Add(this.label24);
            this.groupBox1.Controls.Add(this.txtModTRArtccycle);
            this.groupBox1.Controls.Add(this.label25);
            this.groupBox1.Controls.Add(this.txtModTRArtcpattern);
            this.groupBox1.Controls.Add(this.label26);
            this.groupBox1.Controls.Add(this.txtModTRArtclcQlo);
            this.groupBox1.Controls.Add(this.label27);
            this.groupBox1.Controls.Add(this.txtModTRArtclcQhi);
            this.groupBox1.Controls.Add(this.label28);
            this.groupBox1.Controls.Add(this.txtModTRArtclcIlo);
            this.groupBox1.Controls.Add(this.label29);
            this.groupBox1.Controls.Add(this.txtModTRArri);
            this.groupBox1.Controls.Add(this.label30);
            this.groupBox1.Controls.Add(this.txtModTRArtclcIhi);
            this.groupBox1.Controls.Add(this.label32);
            this.groupBox1.Controls.Add(this.txtModTRAframeOffset);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Controls.Add(this.txtModTRAackGain);
            this.groupBox1.Controls.Add(this.txtModTRAoffset19K2);
            this.groupBox1.Controls.Add(this.txtModTRAoffset9K6);
            this.groupBox1.Controls.Add(this.bnModTRA);
            this.groupBox1.Controls.Add(this.label3);
            this.groupBox1.Controls.Add(this.txtModTRAdrcLength);
            this.groupBox1.Controls.Add(this.label14);
            this.groupBox1.Controls.Add(this.txtModTRAdrcGain);
            this.groupBox1.Controls.Add(this.label15);
            this.groupBox1.Controls.Add(this.txtModTRAdrcCover);
            this.groupBox1.Controls.Add(this.label16);
            this.groupBox1.Controls.Add(this.txtModTRAdrcValue);
            this.groupBox1.Controls.Add(this.label17);
            this.groupBox1.Controls.Add(this.txtModTRAoffset153K6);
            this.groupBox1.Controls.Add(this.label18);
            this.groupBox1.Controls.Add(this.txtModTRAoffset38K4);
            this.groupBox1.Controls.Add(this.label19);
            this.groupBox1.Controls.Add(this.txtModTRAoffset76K8);
            this.groupBox1.Controls.Add(this.label20);
            this.groupBox1.Controls.Add(this.label21);
            this.groupBox1.Controls.Add(this.txtModTRAoffsetNom);
            this.groupBox1.Controls.Add(this.label22);
            this.groupBox1.Location = new System.Drawing.Point(304, 8);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(272, 624);
            this.groupBox1.TabIndex = 3;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Reverse Traffic Channel Configuration";
            // 
            // bnChangeDrc
            // 
            this.bnChangeDrc.Location = new System.Drawing.Point(8, 592);
            this.bnChangeDrc.Name = "bnChangeDrc";
            this.bnChangeDrc.Size = new System.Drawing.Size(110, 20);
            this.bnChangeDrc.TabIndex = 45;
            this.bnChangeDrc.Text = "Change DRC";
            // 
            // cboAckMode
            // 
            this.cboAckMode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboAckMode.Location = new System.Drawing.Point(8, 540);
            this.cboAckMode.Name = "cboAckMode";
            this.cboAckMode.Size = new System.Drawing.Size(170, 21);
            this.cboAckMode.TabIndex = 22;
            // 
            // label33
            // 
            this.label33.Location = new System.Drawing.Point(180, 542);
            this.label33.Name = "label33";
            this.label33.Size = new System.Drawing.Size(64, 16);
            this.label33.TabIndex = 44;
            this.label33.Text = "ACK Mode";
            // 
            // chkModTRArpcEnable
            // 
            this.chkModTRArpcEnable.Location = new System.Drawing.Point(8, 326);
            this.chkModTRArpcEnable.Name = "chkModTRArpcEnable";
            this.chkModTRArpcEnable.Size = new System.Drawing.Size(104, 20);
            this.chkModTRArpcEnable.TabIndex = 13;
            this.chkModTRArpcEnable.Text = "RPC Enable";
            // 
            // chkModTRAgrcGating
            // 
            this.chkModTRAgrcGating.Location = new System.Drawing.Point(8, 280);
            this.chkModTRAgrcGating.Name = "chkModTRAgrcGating";
            this.chkModTRAgrcGating.Size = new System.Drawing.Size(152, 20);
            this.chkModTRAgrcGating.TabIndex = 11;
            this.chkModTRAgrcGating.Text = "Enable DRC Gating";
            // 
            // label23
            // 
            this.label23.Location = new System.Drawing.Point(112, 350);
            this.label23.Name = "label23";
            this.label23.Size = new System.Drawing.Size(104, 16);
            this.label23.TabIndex = 35;
            this.label23.Text = "RPC Step";
            // 
            // txtModTRArpcStep
            // 
            this.txtModTRArpcStep.Location = new System.Drawing.Point(8, 348);
            this.txtModTRArpcStep.Name = "txtModTRArpcStep";
            this.txtModTRArpcStep.TabIndex = 14;
            this.txtModTRArpcStep.Text = "";
            // 
            // label24
            // 
            this.label24.Location = new System.Drawing.Point(112, 518);
            this.label24.Name = "label24";
            this.label24.Size = new System.Drawing.Size(152, 16);
            this.label24.TabIndex = 42;
            this.label24.Text = "RTC Tx Duty Cycle(Hex)";
            // 
            // txtModTRArtccycle
            // 
            this.txtModTRArtccycle.Location = new System.Drawing.Point(8, 516);
            this.txtModTRArtccycle.Name = "txtModTRArtccycle";
            this.txtModTRArtccycle.TabIndex = 21;
            this.txtModTRArtccycle.Text = "";
            // 
            // label25
            // 
            this.label25.Location = new System.Drawing.Point(112, 494);
            this.label25.Name = "label25";
            this.label25.Size = new System.Drawing.Size(136, 16);
            this.label25.TabIndex = 41;
            this.label25.Text = "RTC Tx Pattern(Hex)";
            // 
            // txtModTRArtcpattern
            // 
            this.txtModTRArtcpattern.Location = new System.Drawing.Point(8, 492);
            this.txtModTRArtcpattern.Name = "txtModTRArtcpattern";
            this.txtModTRArtcpattern.TabIndex = 20;
            this.txtModTRArtcpattern.Text = "";
            // 
            // label26
            // 
            this.label26.Location = new System.Drawing.Point(112, 470);
            this.label26.Name = "label26";
            this.label26.Size = new System.Drawing.Size(152, 16);
            this.label26.TabIndex = 40;
            this.label26.Text = "RTCLC Mask Q Lo(Hex)";
            // 
            // txtModTRArtclcQlo
            // 
            this.txtModTRArtclcQlo.Location = new System.Drawing.Point(8, 468);
            this.txtModTRArtclcQlo.Name = "txtModTRArtclcQlo";
            this.txtModTRArtclcQlo.TabIndex = 19;
            this.txtModTRArtclcQlo.Text = "";
            // 
            // label27
            // 
            this.label27.Location = new System.Drawing.Point(112, 446);
            this.label27.Name = "label27";
            this.label27.Size = new System.Drawing.Size(152, 16);
            this.label27.TabIndex = 39;
            this.label27.Text = "RTCLC Mask Q Hi(Hex)";
            // 
            // txtModTRArtclcQhi
            // 
            this.txtModTRArtclcQhi.Location = new System.Drawing.Point(8, 444);
            this.txtModTRArtclcQhi.Name = "txtModTRArtclcQhi";
            this.txtModTRArtclcQhi.TabIndex = 18;
            this.txtModTRArtclcQhi.Text = "";
            // 
            // label28
            // 
            this.label28.Location = new System.Drawing.Point(112, 422);
            this.label28.Name = "label28";
            this.label28.Size = new System.Drawing.Size(144, 16);
            this.label28.TabIndex = 38;
            this.label28.Text = "RTCLC Mask I Lo(Hex)";
            // 
            // txtModTRArtclcIlo
            // 
            this.txtModTRArtclcIlo.Location = new System.Drawing.Point(8, 420);
            this.txtModTRArtclcIlo.Name = "txtModTRArtclcIlo";
            this.txtModTRArtclcIlo.TabIndex = 17;
            this.txtModTRArtclcIlo.Text = "";
            // 
            // label29
            // 
            this.label29.Location = new System.Drawing.Point(112, 374);
            this.label29.Name = "label29";
            this.label29.Size = new System.Drawing.Size(104, 16);
            this.label29.TabIndex = 36;
            this.label29.Text = "RRI";
            // 
            // txtModTRArri
            // 
            this.txtModTRArri.Location = new System.Drawing.Point(8, 372);
            this.txtModTRArri.Name = "txtModTRArri";
            this.txtModTRArri.TabIndex = 15;
            this.txtModTRArri.Text = "";
            // 
            // label30
            // 
            this.label30.Location = new System.Drawing.Point(112, 398);
            this.label30.Name = "label30";
            this.label30.Size = new System.Drawing.Size(144, 16);
            this.label30.TabIndex = 37;
            this.label30.Text = "RTCLC Mask I Hi(Hex)";
            // 
            // txtModTRArtclcIhi
            // 
            this.txtModTRArtclcIhi.Location = new System.Drawing.Point(8, 396);
            this.txtModTRArtclcIhi.Name = "txtModTRArtclcIhi";
            this.txtModTRArtclcIhi.TabIndex = 16;
            this.txtModTRArtclcIhi.Text = "";
            // 
            // label32
            // 
            this.label32.Location = new System.Drawing.Point(112, 304);
            this.label32.Name = "label32";
            this.label32.Size = new System.Drawing.Size(88, 16);
            this.label32.TabIndex = 34;
            this.label32.Text = "Frame Offset";
            // 
            // txtModTRAframeOffset
            // 
            this.txtModTRAframeOffset.Location = new System.Drawing.Point(8, 302);
            this.txtModTRAframeOffset.Name = "txtModTRAframeOffset";
            this.txtModTRAframeOffset.TabIndex = 12;
            this.txtModTRAframeOffset.Text = "";
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(112, 90);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(120, 16);
            this.label2.TabIndex = 15;
            this.label2.Text = "Data Offset 19K2";
            // 
            // txtModTRAackGain
            // 
            this.txtModTRAackGain.Location = new System.Drawing.Point(8, 16);
            this.txtModTRAackGain.Name = "txtModTRAackGain";
            this.txtModTRAackGain.TabIndex = 0;
            this.txtModTRAackGain.Text = "";
            // 
            // txtModTRAoffset19K2
            // 
            this.txtModTRAoffset19K2.Location = new System.Drawing.Point(8, 88);
            this.txtModTRAoffset19K2.Name = "txtModTRAoffset19K2";
            this.txtModTRAoffset19K2.TabIndex = 3;
            this.txtModTRAoffset19K2.Text = "";
            // 
            // txtModTRAoffset9K6
            // 
            this.txtModTRAoffset9K6.Location = new System.Drawing.Point(8, 64);
            this.txtModTRAoffset9K6.Name = "txtModTRAoffset9K6";
            this.txtModTRAoffset9K6.TabIndex = 2;
            this.txtModTRAoffset9K6.Text = "";
            // 
            // bnModTRA
            // 
            this.bnModTRA.Location = new System.Drawing.Point(8, 567);
            this.bnModTRA.Name = "bnModTRA";
            this.bnModTRA.Size = new System.Drawing.Size(110, 20);
            this.bnModTRA.TabIndex = 23;
            this.bnModTRA.Text = "Modulate RTCH";
            // 
            // label3
            // 
            this.label3.Location = new System.Drawing.Point(112, 258);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(112, 16);
            this.label3.TabIndex = 22;
            this.label3.Text = "DRC Length";
            // 
            // txtModTRAdrcLength
            // 
            this.txtModTRAdrcLength.Location = new System.Drawing.Point(8, 256);
            this.txtModTRAdrcLength.Name = "txtModTRAdrcLength";
            this.txtModTRAdrcLength.TabIndex = 10;
            this.txtModTRAdrcLength.Text = "";
            // 
            // label14
            // 
            this.label14.Location = new System.Drawing.Point(112, 234);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(88, 16);
            this.label14.TabIndex = 21;
            this.label14.Text = "DRC Gain";
            // 
            // txtModTRAdrcGain
            // 
            this.txtModTRAdrcGain.Location = new System.Drawing.Point(8, 232);
            this.txtModTRAdrcGain.Name = "txtModTRAdrcGain";
            this.txtModTRAdrcGain.TabIndex = 9;
            this.txtModTRAdrcGain.Text = "";
            // 
            // label15
            // 
            this.label15.Location = new System.Drawing.Point(112, 210);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(112, 16);
            this.label15.TabIndex = 20;
            this.label15.Text = "DRC Cover";
            // 
            // txtModTRAdrcCover
            // 
            this.txtModTRAdrcCover.Location = new System.Drawing.Point(8, 208);
            this.txtModTRAdrcCover.Name = "txtModTRAdrcCover";
            this.txtModTRAdrcCover.TabIndex = 8;
            this.txtModTRAdrcCover.Text = "";
            // 
            // label16
            // 
            this.label16.Location = new System.Drawing.Point(112, 186);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(120, 16);
            this.label16.TabIndex = 19;
            this.label16.Text = "DRC Value";
            // 
            // txtModTRAdrcValue
            // 
            this.txtModTRAdrcValue.Location = new System.Drawing.Point(8, 184);
            this.txtModTRAdrcValue.Name = "txtModTRAdrcValue";
            this.txtModTRAdrcValue.TabIndex = 7;
            this.txtModTRAdrcValue.Text = "";
            // 
            // label17
            // 
            this.label17.Location = new System.Drawing.Point(112, 162);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(120, 16);
            this.label17.TabIndex = 18;
            this.label17.Text = "Data Offset 153K6";
            // 
            // txtModTRAoffset153K6
            // 
            this.txtModTRAoffset153K6.Location = new System.Drawing.Point(8, 160);
            this.txtModTRAoffset153K6.Name = "txtModTRAoffset153K6";
            this.txtModTRAoffset153K6.TabIndex = 6;
            this.txtModTRAoffset153K6.Text = "";
            // 
            // label18
            // 
            this.label18.Location = new System.Drawing.Point(112, 114);
            this.label18.Name = "label18";
            this.label18.Size = new System.Drawing.Size(104, 16);
            this.label18.TabIndex = 16;
            this.label18.Text = "Data Offset 38K4";
            // 
            // txtModTRAoffset38K4
            // 
            this.txtModTRAoffset38K4.Location = new System.Drawing.Point(8, 112);
            this.txtModTRAoffset38K4.Name = "txtModTRAoffset38K4";
            this.txtModTRAoffset38K4.TabIndex = 4;
            this.txtModTRAoffset38K4.Text = "";
            // 
            // label19
            // 
            this.label19.Location = new System.Drawing.Point(112, 138);
            this.label19.Name = "label19";
            this.label19.Size = new System.Drawing.Size(136, 16);
            this.label19.TabIndex = 17;
            this.label19.Text = "Data Offset 76K8";
            // 
            // txtModTRAoffset76K8
            // 
            this.txtModTRAoffset76K8.Location = new System.Drawing.Point(8, 136);
            this.txtModTRAoffset76K8.Name = "txtModTRAoffset76K8";
            this.txtModTRAoffset76K8.TabIndex = 5;
            this.txtModTRAoffset76K8.Text = "";
            // 
            // label20
            // 
            this.label20.Location = new System.Drawing.Point(112, 66);
            this.label20.Name = "label20";
            this.label20.Size = new System.Drawing.Size(128, 16);
            this.label20.TabIndex = 14;
            this.label20.Text = "Data Offset 9K6";
            // 
            // label21
            // 
            this.label21.Location = new System.Drawing.Point(112, 42);
            this.label21.Name = "label21";
            this.label21.Size = new System.Drawing.Size(104, 16);
            this.label21.TabIndex = 13;
            this.label21.Text = "Data Offset Nom";
            // 
            // txtModTRAoffsetNom
            // 
            this.txtModTRAoffsetNom.Location = new System.Drawing.Point(8, 40);
            this.txtModTRAoffsetNom.Name = "txtModTRAoffsetNom";
            this.txtModTRAoffsetNom.TabIndex = 1;
            this.txtModTRAoffsetNom.Text = "";
            // 
            // label22
            // 
            this.label22.Location = new System.Drawing.Point(112, 18);
            this.label22.Name = "label22";
            this.label22.Size = new System.Drawing.Size(88, 16);
            this.label22.TabIndex = 12;
            this.label22.Text = "Ack Gain";
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.txtDemFwdrabOffset);
            this.groupBox2.Controls.Add(this.cboDemFwdrabLength);
            this.groupBox2.Controls.Add(this.cboDemFwddrcLength);
            this.groupBox2.Controls.Add(this.cboDemFwddrcPeriod);
            this.groupBox2.Controls.Add(this.chkDemFwdarqEnable);
            this.groupBox2.Controls.Add(this.label31);
            this.groupBox2.Controls.Add(this.txtDemFwddrcValue);
            this.groupBox2.Controls.Add(this.bnDemFwdWoRev);
            this.groupBox2.Controls.Add(this.label36);
            this.groupBox2.Controls.Add(this.label37);
            this.groupBox2.Controls.Add(this.label38);
            this.groupBox2.Controls.Add(this.label39);
            this.groupBox2.Controls.Add(this.txtDemFwdmacIndex);
            this.groupBox2.Controls.Add(this.label41);
            this.groupBox2.Controls.Add(this.txtDemFwddrcCover);
            this.groupBox2.Controls.Add(this.label42);
            this.groupBox2.Location = new System.Drawing.Point(8, 328);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(288, 240);
            this.groupBox2.TabIndex = 1;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Forward Link Configuration";
            // 
            // txtDemFwdrabOffset
            // 
            this.txtDemFwdrabOffset.Location = new System.Drawing.Point(8, 184);
            this.txtDemFwdrabOffset.Name = "txtDemFwdrabOffset";
            this.txtDemFwdrabOffset.TabIndex = 7;
            this.txtDemFwdrabOffset.Text = "";
            // 
            // cboDemFwdrabLength
            // 
            this.cboDemFwdrabLength.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboDemFwdrabLength.Location = new System.Drawing.Point(8, 160);
            this.cboDemFwdrabLength.Name = "cboDemFwdrabLength";
            this.cboDemFwdrabLength.Size = new System.Drawing.Size(100, 21);
            this.cboDemFwdrabLength.TabIndex = 6;
            // 
            // cboDemFwddrcLength
            // 
            this.cboDemFwddrcLength.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboDemFwddrcLength.Location = new System.Drawing.Point(8, 112);
            this.cboDemFwddrcLength.Name = "cboDemFwddrcLength";
            this.cboDemFwddrcLength.Size = new System.Drawing.Size(100, 21);
            this.cboDemFwddrcLength.TabIndex = 4;
            // 
            // cboDemFwddrcPeriod
            // 
            this.cboDemFwddrcPeriod.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboDemFwddrcPeriod.Location = new System.Drawing.Point(8, 88);
            this.cboDemFwddrcPeriod.Name = "cboDemFwddrcPeriod";
            this.cboDemFwddrcPeriod.Size = new System.Drawing.Size(100, 21);
            this.cboDemFwddrcPeriod.TabIndex = 3;
            // 
            // chkDemFwdarqEnable
            // 
            this.chkDemFwdarqEnable.Location = new System.Drawing.Point(8, 64);
            this.chkDemFwdarqEnable.Name = "chkDemFwdarqEnable";
            this.chkDemFwdarqEnable.Size = new System.Drawing.Size(152, 20);
            this.chkDemFwdarqEnable.TabIndex = 2;
            this.chkDemFwdarqEnable.Text = "ARQ Enable";
            // 
            // label31
            // 
            this.label31.Location = new System.Drawing.Point(112, 90);
            this.label31.Name = "label31";
            this.label31.Size = new System.Drawing.Size(104, 16);
            this.label31.TabIndex = 11;
            this.label31.Text = "DRC Lock Prd";
            // 
            // txtDemFwddrcValue
            // 
            this.txtDemFwddrcValue.Location = new System.Drawing.Point(8, 16);
            this.txtDemFwddrcValue.Name = "txtDemFwddrcValue";
            this.txtDemFwddrcValue.TabIndex = 0;
            this.txtDemFwddrcValue.Text = "";
            // 
            // bnDemFwdWoRev
            // 
            this.bnDemFwdWoRev.Location = new System.Drawing.Point(8, 208);
            this.bnDemFwdWoRev.Name = "bnDemFwdWoRev";
            this.bnDemFwdWoRev.Size = new System.Drawing.Size(110, 20);
            this.bnDemFwdWoRev.TabIndex = 8;
            this.bnDemFwdWoRev.Text = "Demodulate FL";
            // 
            // label36
            // 
            this.label36.Location = new System.Drawing.Point(112, 186);
            this.label36.Name = "label36";
            this.label36.Size = new System.Drawing.Size(120, 16);
            this.label36.TabIndex = 15;
            this.label36.Text = "RAB Offset";
            // 
            // label37
            // 
            this.label37.Location = new System.Drawing.Point(112, 162);
            this.label37.Name = "label37";
            this.label37.Size = new System.Drawing.Size(120, 16);
            this.label37.TabIndex = 14;
            this.label37.Text = "RAB Length";
            // 
            // label38
            // 
            this.label38.Location = new System.Drawing.Point(112, 114);
            this.label38.Name = "label38";
            this.label38.Size = new System.Drawing.Size(104, 16);
            this.label38.TabIndex = 12;
            this.label38.Text = "DRC Lock Len";
            // 
            // label39
            // 
            this.label39.Location = new System.Drawing.Point(112, 138);
            this.label39.Name = "label39";
            this.label39.Size = new System.Drawing.Size(136, 16);
            this.label39.TabIndex = 13;
            this.label39.Text = "MAC Index";
            // 
            // txtDemFwdmacIndex
            // 
            this.txtDemFwdmacIndex.Location = new System.Drawing.Point(8, 136);
            this.txtDemFwdmacIndex.Name = "txtDemFwdmacIndex";
            this.txtDemFwdmacIndex.TabIndex = 5;
            this.txtDemFwdmacIndex.Text = "";
            // 
            // label41
            // 
            this.label41.Location = new System.Drawing.Point(112, 42);
            this.label41.Name = "label41";
            this.label41.Size = new System.Drawing.Size(88, 16);
            this.label41.TabIndex = 10;
            this.label41.Text = "DRC Cover";
            // 
            // txtDemFwddrcCover
            // 
            this.txtDemFwddrcCover.Location = new System.Drawing.Point(8, 40);
            this.txtDemFwddrcCover.Name = "txtDemFwddrcCover";
            this.txtDemFwddrcCover.TabIndex = 1;
            this.txtDemFwddrcCover.Text = "";
            // 
            // label42
            // 
            this.label42.Location = new System.Drawing.Point(112, 18);
            this.label42.Name = "label42";
            this.label42.Size = new System.Drawing.Size(88, 16);
            this.label42.TabIndex = 9;
            this.label42.Text = "DRC Value";
            // 
            // groupBox11
            // 
            this.groupBox11.Controls.Add(this.bnLoadDefault);
            this.groupBox11.Location = new System.Drawing.Point(8, 576);
            this.groupBox11.Name = "groupBox11";
            this.groupBox11.Size = new System.Drawing.Size(288, 56);
            this.groupBox11.TabIndex = 2;
            this.groupBox11.TabStop = false;
            this.groupBox11.Text = "Restore Default Values";
            // 
            // bnLoadDefault
            // 
            this.bnLoadDefault.Location = new System.Drawing.Point(8, 21);
            this.bnLoadDefault.Name = "bnLoadDefault";
            this.bnLoadDefault.Size = new System.Drawing.Size(110, 20);
            this.bnLoadDefault.TabIndex = 0;
            this.bnLoadDefault.Text = "Restore Defaults";
            // 
            // pageEVDORev0
            // 
            this.Controls.Add(this.groupBox11);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.groupBox3);
            this.Name = "pageEVDORev0";
            this.Size = new System.Drawing.Size(584, 640);
            this.groupBox3.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            this.groupBox2.ResumeLayout(false);
            this.groupBox11.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion


        /// <summary>
        /// Order matters here: the setup methods read each control's Name and set its Tag, so
        /// InitializeComponent must run first or those fields would still be null and the calls
        /// would throw.
        /// </summary>
        public pageEVDORev0()
        {

            InitializeComponent();

            // Title text held by the base class for this page.
            this.testApiTitle = "Rev 0";

            // The three setup methods each add to ctrlTable with distinct designer names, so they
            // can run in any order relative to one another, but each must run exactly once per
            // page instance.
            modulateRAC();

            modulateTRA();

            demodFwdWoRev();

            // One inherited handler serves two events: whatever it does with the Tag values set in
            // the setup methods happens both on first load and each time Restore Defaults is
            // clicked.
            this.Load += this.loadDefaultValues_Load;
            this.bnLoadDefault.Click += this.loadDefaultValues_Load;

        }

        /// <summary>
        /// Sets up the forward-link demodulation test: registers its 8 controls, binds three
        /// drop-down lists, stores Tag values and attaches one action to bnDemFwdWoRev.
        /// </summary>
        private void demodFwdWoRev()
        {
            // Keys are the controls' designer Name strings, which are distinct across all three
            // setup methods.
            ctrlTable.Add(this.txtDemFwddrcCover.Name, this.txtDemFwddrcCover);
            ctrlTable.Add(this.txtDemFwddrcValue.Name, this.txtDemFwddrcValue);
            ctrlTable.Add(this.txtDemFwdmacIndex.Name, this.txtDemFwdmacIndex);
            ctrlTable.Add(this.chkDemFwdarqEnable.Name, this.chkDemFwdarqEnable);
            ctrlTable.Add(this.cboDemFwddrcLength.Name, this.cboDemFwddrcLength);
            ctrlTable.Add(this.cboDemFwddrcPeriod.Name, this.cboDemFwddrcPeriod);
            ctrlTable.Add(this.txtDemFwdrabOffset.Name, this.txtDemFwdrabOffset);
            ctrlTable.Add(this.cboDemFwdrabLength.Name, this.cboDemFwdrabLength);

            ArrayList cftmVal;

            // Each entry pairs the text shown in the list with the enum value it stands for;
            // ComboDataBind receives the whole list for the named combo box.
            cftmVal =  new ArrayList();
            cftmVal.Add( new CFtmDataPair("8 Slots", EVDO_DRC_LOCK_PERIOD.PERIOD_OF_8_SLOTS));
            cftmVal.Add(new CFtmDataPair("16 Slots", EVDO_DRC_LOCK_PERIOD.PERIOD_OF_16_SLOTS));
            ComboDataBind(cboDemFwddrcPeriod, cftmVal);
            cftmVal = null;

            // A fresh list is built for each combo box rather than clearing the previous one, so
            // each combo gets its own item list.
            cftmVal = new ArrayList();
            cftmVal.Add(new CFtmDataPair("4 times", EVDO_DRC_LOCK_LENGTH.REPEAT_4_TIMES));
            cftmVal.Add(new CFtmDataPair("8 times", EVDO_DRC_LOCK_LENGTH.REPEAT_8_TIMES));
            cftmVal.Add(new CFtmDataPair("16 times", EVDO_DRC_LOCK_LENGTH.REPEAT_16_TIMES));
            cftmVal.Add(new CFtmDataPair("32 times", EVDO_DRC_LOCK_LENGTH.REPEAT_32_TIMES));
            ComboDataBind(cboDemFwddrcLength, cftmVal);

            cftmVal = new ArrayList();
            cftmVal.Add(new CFtmDataPair("8 Slots", EVDO_RAB_LENGTH.TO_8_SLOTS));
            cftmVal.Add(new CFtmDataPair("16 Slots", EVDO_RAB_LENGTH.TO_16_SLOTS));
            cftmVal.Add(new CFtmDataPair("32 Slots", EVDO_RAB_LENGTH.TO_32_SLOTS));
            cftmVal.Add(new CFtmDataPair("64 Slots", EVDO_RAB_LENGTH.TO_64_SLOTS));
            ComboDataBind(cboDemFwdrabLength, cftmVal);

            // Tag types follow the control kind: strings for text boxes, a bool for the check box,
            // and an int for each combo box.
            this.txtDemFwddrcValue.Tag = "4";
            this.txtDemFwdmacIndex.Tag = "63";
            this.txtDemFwddrcCover.Tag = "1";
            this.chkDemFwdarqEnable.Tag = true;
            // Each combo Tag stays within its item count: 0 of 4 RAB lengths, 1 of 4 lock lengths,
            // 1 of 2 lock periods.
            this.cboDemFwdrabLength.Tag = 0;
            this.cboDemFwddrcLength.Tag = 1;
            this.cboDemFwddrcPeriod.Tag = 1;
            this.txtDemFwdrabOffset.Tag = "0";



            // The action is built with this page; apiTestName is the identifier string the action
            // carries and testBriefDesp its short description.
            ftmAction demFwdAct = new ftmAction(this);
            demFwdAct.apiTestName = "QLIB_FTM_EVDO_DEMOD_FWD_WITH_NO_REV";
            demFwdAct.testBriefDesp = "Demodulate Forward Link with No Reverse Link Rev 0";

            // All 8 forward-link inputs, including the check box and the three combo boxes, are
            // declared as FTM_UCHAR.
            ftmCtrlData ctrl_txtDemFwddrcValue = new ftmCtrlData(this.txtDemFwddrcValue, FTMDATASIZE.FTM_UCHAR);
            ftmCtrlData ctrl_txtDemFwddrcCover = new ftmCtrlData(this.txtDemFwddrcCover, FTMDATASIZE.FTM_UCHAR);
            ftmCtrlData ctrl_chkDemFwdarqEnable = new ftmCtrlData(this.chkDemFwdarqEnable, FTMDATASIZE.FTM_UCHAR);
            ftmCtrlData ctrl_cboDemFwddrcPeriod = new ftmCtrlData(this.cboDemFwddrcPeriod, FTMDATASIZE.FTM_UCHAR);
            ftmCtrlData ctrl_cboDemFwddrcLength = new ftmCtrlData(this.cboDemFwddrcLength, FTMDATASIZE.FTM_UCHAR);
            ftmCtrlData ctrl_txtDemFwdmacIndex = new ftmCtrlData(this.txtDemFwdmacIndex, FTMDATASIZE.FTM_UCHAR);
            ftmCtrlData ctrl_cboDemFwdrabLength = new ftmCtrlData(this.cboDemFwdrabLength, FTMDATASIZE.FTM_UCHAR);
            ftmCtrlData ctrl_txtDemFwdrabOffset = new ftmCtrlData(this.txtDemFwdrabOffset, FTMDATASIZE.FTM_UCHAR);

            // Inputs are added in an order (DRC value, cover, ARQ, period, length, MAC index, RAB
            // length, RAB offset) that differs from both the tab order and the ctrlTable order;
            // edit this sequence, not the layout, to change what the action receives.
            demFwdAct.addInput(ctrl_txtDemFwddrcValue);
            demFwdAct.addInput(ctrl_txtDemFwddrcCover);
            demFwdAct.addInput(ctrl_chkDemFwdarqEnable);
            demFwdAct.addInput(ctrl_cboDemFwddrcPeriod);
            demFwdAct.addInput(ctrl_cboDemFwddrcLength);
            demFwdAct.addInput(ctrl_txtDemFwdmacIndex);
            demFwdAct.addInput(ctrl_cboDemFwdrabLength);
            demFwdAct.addInput(ctrl_txtDemFwdrabOffset);

            ArrayList actionGrp = new ArrayList();
            actionGrp.Add(demFwdAct);

            // Actions2Button takes a list, so one button can carry several actions; here the list
            // holds one.
            this.Actions2Button(actionGrp, this.bnDemFwdWoRev);
        }

        /// <summary>
        /// Sets up the reverse traffic channel: registers 23 controls, binds the ACK mode list,
        /// stores Tag values, then builds two actions over the same inputs and binds them to
        /// bnModTRA and bnChangeDrc.
        /// </summary>
        private void modulateTRA()
        {
            // Registers the 23 reverse traffic inputs by Name; labels and buttons are not
            // registered.
            ctrlTable.Add( this.txtModTRAackGain.Name, this.txtModTRAackGain);
            ctrlTable.Add(this.txtModTRAdrcGain.Name, this.txtModTRAdrcGain);
            ctrlTable.Add(this.txtModTRAdrcLength.Name, this.txtModTRAdrcLength);
            ctrlTable.Add(this.txtModTRAdrcValue.Name, this.txtModTRAdrcValue);
            ctrlTable.Add(this.txtModTRAframeOffset.Name, this.txtModTRAframeOffset);
            ctrlTable.Add(this.txtModTRAoffset153K6.Name, this.txtModTRAoffset153K6);
            ctrlTable.Add(this.txtModTRAoffset19K2.Name, this.txtModTRAoffset19K2);
            ctrlTable.Add(this.txtModTRAoffset38K4.Name, this.txtModTRAoffset38K4);
            ctrlTable.Add(this.txtModTRAoffset76K8.Name, this.txtModTRAoffset76K8);
            ctrlTable.Add(this.txtModTRAoffset9K6.Name, this.txtModTRAoffset9K6);
            ctrlTable.Add(this.txtModTRAoffsetNom.Name, this.txtModTRAoffsetNom);
            ctrlTable.Add(this.txtModTRArpcStep.Name, this.txtModTRArpcStep);
            ctrlTable.Add(this.txtModTRArri.Name, this.txtModTRArri);
            ctrlTable.Add(this.txtModTRArtccycle.Name, this.txtModTRArtccycle);
            ctrlTable.Add(this.txtModTRArtclcIhi.Name, this.txtModTRArtclcIhi);
            ctrlTable.Add(this.txtModTRArtclcIlo.Name, this.txtModTRArtclcIlo);
            ctrlTable.Add(this.txtModTRArtclcQhi.Name, this.txtModTRArtclcQhi);
            ctrlTable.Add(this.txtModTRArtclcQlo.Name, this.txtModTRArtclcQlo);
            ctrlTable.Add(this.txtModTRArtcpattern.Name, this.txtModTRArtcpattern);
            ctrlTable.Add(this.chkModTRAgrcGating.Name, this.chkModTRAgrcGating);
            ctrlTable.Add(this.chkModTRArpcEnable.Name, this.chkModTRArpcEnable);
            ctrlTable.Add(this.txtModTRAdrcCover.Name, this.txtModTRAdrcCover);
            ctrlTable.Add(this.cboAckMode.Name, this.cboAckMode);

            ArrayList cftmVal;

            // Four ACK modes; the display text and enum value of each are paired here, so
            // reordering entries changes which value each index picks.
            cftmVal = new ArrayList();
            cftmVal.Add(new CFtmDataPair("IS856_COMPLIANT", EVDO_MAC_ACK_Mode_Enum.FTM_EVDO_IS856_COMPLIANT));
            cftmVal.Add(new CFtmDataPair("IS856_NO_ACK", EVDO_MAC_ACK_Mode_Enum.FTM_EVDO_IS856_NO_ACK));
            cftmVal.Add(new CFtmDataPair("IS890_MODE_0 (ACK)", EVDO_MAC_ACK_Mode_Enum.FTM_EVDO_IS890_MODE_0));
            cftmVal.Add(new CFtmDataPair("IS890_MODE_1(NAK)", EVDO_MAC_ACK_Mode_Enum.FTM_EVDO_IS890_MODE_1));
            ComboDataBind(cboAckMode, cftmVal);

            // Ack gain and DRC gain are later declared FTM_CHAR, unlike the other byte fields
            // here, which are FTM_UCHAR.
            this.txtModTRAackGain.Tag = "6";
            this.txtModTRAoffsetNom.Tag = "0";
            this.txtModTRAoffset9K6.Tag = "0";
            this.txtModTRAoffset19K2.Tag = "0";
            this.txtModTRAoffset38K4.Tag = "0";
            this.txtModTRAoffset76K8.Tag = "0";
            this.txtModTRAoffset153K6.Tag = "0";
            this.txtModTRAdrcValue.Tag = "4";
            this.txtModTRAdrcCover.Tag = "1";
            this.txtModTRAdrcGain.Tag = "0";
            this.txtModTRAdrcLength.Tag = "0";
            this.chkModTRAgrcGating.Tag = false;
            this.txtModTRAframeOffset.Tag = "0";
            this.txtModTRArpcStep.Tag = "1";
            this.chkModTRArpcEnable.Tag = false;
            this.txtModTRArri.Tag = "1";
            // The four mask Tags and the pattern Tag carry a 0x prefix, matching the "(Hex)"
            // labels and the FTM_ULONG_HEX size used for them below.
            this.txtModTRArtclcIhi.Tag = "0x0";
            this.txtModTRArtclcIlo.Tag = "0x0";
            this.txtModTRArtclcQhi.Tag = "0x0";
            this.txtModTRArtclcQlo.Tag = "0x0";
            // Eight hex digits, so the value fits a 32-bit field.
            this.txtModTRArtcpattern.Tag = "0xaaaaaaaa";
            // 0xff is 255, the largest value an FTM_UCHAR_HEX byte can take.
            this.txtModTRArtccycle.Tag = "0xff";
            // Index 2 of the four ACK modes, the third entry in the list built above.
            this.cboAckMode.Tag = 2;
            // Width of the drop-down list in pixels; the closed combo itself is 170 pixels wide.
            this.cboAckMode.DropDownWidth = 150;

            // Modulate Reverse Traffic Channel Action
            ftmAction modRtcAction = new ftmAction(this);
            modRtcAction.apiTestName = "QLIB_FTM_EVDO_MOD_REVERSE_TRA";
            modRtcAction.testBriefDesp = "Modulate the reverse traffic channel";

            // One ftmCtrlData per control; these same objects are added to both actions below, so
            // a change to a size here affects Modulate RTCH and Change DRC alike.
            ftmCtrlData ctrl_txtModTRAackGain = new ftmCtrlData(this.txtModTRAackGain, FTMDATASIZE.FTM_CHAR);
            ftmCtrlData ctrl_txtModTRAoffsetNom = new ftmCtrlData(this.txtModTRAoffsetNom, FTMDATASIZE.FTM_UCHAR);
            ftmCtrlData ctrl_txtModTRAoffset9K6 = new ftmCtrlData(this.txtModTRAoffset9K6, FTMDATASIZE.FTM_UCHAR);
            ftmCtrlData ctrl_txtModTRAoffset19K2 = new ftmCtrlData(this.txtModTRAoffset19K2, FTMDATASIZE.FTM_UCHAR);
            ftmCtrlData ctrl_txtModTRAoffset38K4 = new ftmCtrlData(this.txtModTRAoffset38K4, FTMDATASIZE.FTM_UCHAR);
            ftmCtrlData ctrl_txtModTRAoffset76K8 = new ftmCtrlData(this.txtModTRAoffset76K8, FTMDATASIZE.FTM_UCHAR);
            ftmCtrlData ctrl_txtModTRAoffset153K6 = new ftmCtrlData(this.txtModTRAoffset153K6, FTMDATASIZE.FTM_UCHAR);
            ftmCtrlData ctrl_txtModTRAdrcValue = new ftmCtrlData(this.txtModTRAdrcValue, FTMDATASIZE.FTM_UCHAR);
            ftmCtrlData ctrl_txtModTRAdrcCover = new ftmCtrlData(this.txtModTRAdrcCover, FTMDATASIZE.FTM_UCHAR);
            ftmCtrlData ctrl_txtModTRAdrcGain = new ftmCtrlData(this.txtModTRAdrcGain, FTMDATASIZE.FTM_CHAR);
            ftmCtrlData ctrl_txtModTRAdrcLength = new ftmCtrlData(this.txtModTRAdrcLength, FTMDATASIZE.FTM_UCHAR);
            ftmCtrlData ctrl_chkModTRAgrcGating = new ftmCtrlData(this.chkModTRAgrcGating, FTMDATASIZE.FTM_UCHAR);
            ftmCtrlData ctrl_txtModTRAframeOffset = new ftmCtrlData(this.txtModTRAframeOffset, FTMDATASIZE.FTM_UCHAR); 
            ftmCtrlData ctrl_chkModTRArpcEnable = new ftmCtrlData(this.chkModTRArpcEnable, FTMDATASIZE.FTM_UCHAR); 
            ftmCtrlData ctrl_txtModTRArpcStep = new ftmCtrlData(this.txtModTRArpcStep, FTMDATASIZE.FTM_UCHAR); 
            ftmCtrlData ctrl_txtModTRArri = new ftmCtrlData(this.txtModTRArri, FTMDATASIZE.FTM_UCHAR); 
            // The four RTCLC masks and the RTC pattern use FTM_ULONG_HEX; the duty cycle below is
            // the one field sized FTM_UCHAR_HEX.
            ftmCtrlData ctrl_txtModTRArtclcIhi = new ftmCtrlData(this.txtModTRArtclcIhi, FTMDATASIZE.FTM_ULONG_HEX); 
            ftmCtrlData ctrl_txtModTRArtclcIlo = new ftmCtrlData(this.txtModTRArtclcIlo, FTMDATASIZE.FTM_ULONG_HEX); 
            ftmCtrlData ctrl_txtModTRArtclcQhi = new ftmCtrlData(this.txtModTRArtclcQhi, FTMDATASIZE.FTM_ULONG_HEX); 
            ftmCtrlData ctrl_txtModTRArtclcQlo = new ftmCtrlData(this.txtModTRArtclcQlo, FTMDATASIZE.FTM_ULONG_HEX); 
            ftmCtrlData ctrl_txtModTRArtcpattern = new ftmCtrlData(this.txtModTRArtcpattern, FTMDATASIZE.FTM_ULONG_HEX); 
            ftmCtrlData ctrl_txtModTRArtccycle = new ftmCtrlData(this.txtModTRArtccycle, FTMDATASIZE.FTM_UCHAR_HEX);
            ftmCtrlData ctrl_cboAckMode = new ftmCtrlData(this.cboAckMode, FTMDATASIZE.FTM_UCHAR);

            // 23 inputs in this fixed order; chngDrcAct repeats the identical sequence, so any
            // change here should be mirrored there.
            modRtcAction.addInput(ctrl_txtModTRAackGain);
            modRtcAction.addInput(ctrl_txtModTRAoffsetNom);
            modRtcAction.addInput(ctrl_txtModTRAoffset9K6);
            modRtcAction.addInput(ctrl_txtModTRAoffset19K2);
            modRtcAction.addInput(ctrl_txtModTRAoffset38K4);
            modRtcAction.addInput(ctrl_txtModTRAoffset76K8);
            modRtcAction.addInput(ctrl_txtModTRAoffset153K6);
            modRtcAction.addInput(ctrl_txtModTRAdrcValue);
            modRtcAction.addInput(ctrl_txtModTRAdrcCover);
            modRtcAction.addInput(ctrl_txtModTRAdrcGain);
            modRtcAction.addInput(ctrl_txtModTRAdrcLength);
            modRtcAction.addInput(ctrl_chkModTRAgrcGating);
            modRtcAction.addInput(ctrl_txtModTRAframeOffset);
            modRtcAction.addInput(ctrl_chkModTRArpcEnable);
            modRtcAction.addInput(ctrl_txtModTRArpcStep);
            modRtcAction.addInput(ctrl_txtModTRArri);
            modRtcAction.addInput(ctrl_txtModTRArtclcIhi);
            modRtcAction.addInput(ctrl_txtModTRArtclcIlo);
            modRtcAction.addInput(ctrl_txtModTRArtclcQhi);
            modRtcAction.addInput(ctrl_txtModTRArtclcQlo);
            modRtcAction.addInput(ctrl_txtModTRArtcpattern);
            modRtcAction.addInput(ctrl_txtModTRArtccycle);
            modRtcAction.addInput(ctrl_cboAckMode);


            // A separate list for each button, so the two buttons never share an action list.
            ArrayList actionGrp = new ArrayList();
            actionGrp.Add(modRtcAction);

            this.Actions2Button(actionGrp, this.bnModTRA);


            // Change DRC Action
            ftmAction chngDrcAct = new ftmAction(this);
            // Differs from modRtcAction only in its name and description; its inputs are the very
            // same ftmCtrlData objects.
            chngDrcAct.apiTestName = "QLIB_FTM_EVDO_CHANGE_DRC";
            chngDrcAct.testBriefDesp = "Change DRC";

            // Same 23 inputs in the same order as modRtcAction, ending with the ACK mode combo.
            chngDrcAct.addInput(ctrl_txtModTRAackGain);
            chngDrcAct.addInput(ctrl_txtModTRAoffsetNom);
            chngDrcAct.addInput(ctrl_txtModTRAoffset9K6);
            chngDrcAct.addInput(ctrl_txtModTRAoffset19K2);
            chngDrcAct.addInput(ctrl_txtModTRAoffset38K4);
            chngDrcAct.addInput(ctrl_txtModTRAoffset76K8);
            chngDrcAct.addInput(ctrl_txtModTRAoffset153K6);
            chngDrcAct.addInput(ctrl_txtModTRAdrcValue);
            chngDrcAct.addInput(ctrl_txtModTRAdrcCover);
            chngDrcAct.addInput(ctrl_txtModTRAdrcGain);
            chngDrcAct.addInput(ctrl_txtModTRAdrcLength);
            chngDrcAct.addInput(ctrl_chkModTRAgrcGating);
            chngDrcAct.addInput(ctrl_txtModTRAframeOffset);
            chngDrcAct.addInput(ctrl_chkModTRArpcEnable);
            chngDrcAct.addInput(ctrl_txtModTRArpcStep);
            chngDrcAct.addInput(ctrl_txtModTRArri);
            chngDrcAct.addInput(ctrl_txtModTRArtclcIhi);
            chngDrcAct.addInput(ctrl_txtModTRArtclcIlo);
            chngDrcAct.addInput(ctrl_txtModTRArtclcQhi);
            chngDrcAct.addInput(ctrl_txtModTRArtclcQlo);
            chngDrcAct.addInput(ctrl_txtModTRArtcpattern);
            chngDrcAct.addInput(ctrl_txtModTRArtccycle);
            chngDrcAct.addInput(ctrl_cboAckMode);


            // Binds Change DRC; the Change DRC and Modulate RTCH buttons both sit in groupBox1 and
            // read the same text boxes at click time.
            ArrayList acts = new ArrayList();
            acts.Add(chngDrcAct);
            this.Actions2Button(acts, this.bnChangeDrc);
        }



        /// <summary>
        /// Sets up the reverse access channel test: registers 11 text boxes, stores Tag values and
        /// binds one action to bnModRAC; this group has no combo or check boxes.
        /// </summary>
        private void modulateRAC()
        {
            ctrlTable.Add(this.txtModRACaclcIhi.Name, this.txtModRACaclcIhi);
            ctrlTable.Add(this.txtModRACaclcIlo.Name, this.txtModRACaclcIlo);
            ctrlTable.Add(this.txtModRACaclcQhi.Name, this.txtModRACaclcQhi);
            ctrlTable.Add(this.txtModRACaclcQlo.Name, this.txtModRACaclcQlo);
            ctrlTable.Add(this.txtModRACactxpattern.Name, this.txtModRACactxpattern);
            ctrlTable.Add(this.txtModRACcycleduration.Name, this.txtModRACcycleduration);
            ctrlTable.Add(this.txtModRACOLadjust.Name, this.txtModRACOLadjust);
            ctrlTable.Add(this.txtModRACpowerstep.Name, this.txtModRACpowerstep);
            ctrlTable.Add(this.txtModRACpreamble.Name, this.txtModRACpreamble);
            ctrlTable.Add(this.txtModRACprobeadjust.Name, this.txtModRACprobeadjust);
            ctrlTable.Add(this.txtModRACprobstep.Name, this.txtModRACprobstep);

            // Mask and pattern Tags are hex strings with a 0x prefix, sized FTM_ULONG_HEX below;
            // the remaining Tags are decimal strings.
            this.txtModRACaclcIhi.Tag = "0x0";
            this.txtModRACaclcIlo.Tag = "0x0";
            this.txtModRACaclcQhi.Tag = "0x0";
            this.txtModRACaclcQlo.Tag = "0x0";
            this.txtModRACactxpattern.Tag = "0xaaaaaaaa";
            // 64 and 86 both fit the 0 to 255 range of the FTM_UCHAR size these two fields get
            // below.
            this.txtModRACcycleduration.Tag = "64";
            this.txtModRACOLadjust.Tag = "86";
            this.txtModRACprobeadjust.Tag = "0";
            this.txtModRACpowerstep.Tag = "6";
            this.txtModRACprobstep.Tag = "2";
            this.txtModRACpreamble.Tag = "2";


            // Modulate Reverse Access Channel Action
            ftmAction modAcAction = new ftmAction(this);
            // Identifier string and short description carried by the access channel action.
            modAcAction.apiTestName = "QLIB_FTM_EVDO_MOD_ACC";
            modAcAction.testBriefDesp = "Modulate the reverse access channel";

            // Five hex fields first (four ACLC masks and the AC Tx pattern), then six byte fields.
            ftmCtrlData ctrl_txtModRACaclcIhi = new ftmCtrlData(this.txtModRACaclcIhi, FTMDATASIZE.FTM_ULONG_HEX);
            ftmCtrlData ctrl_txtModRACaclcIlo = new ftmCtrlData(this.txtModRACaclcIlo, FTMDATASIZE.FTM_ULONG_HEX);
            ftmCtrlData ctrl_txtModRACaclcQhi = new ftmCtrlData(this.txtModRACaclcQhi, FTMDATASIZE.FTM_ULONG_HEX);
            ftmCtrlData ctrl_txtModRACaclcQlo = new ftmCtrlData(this.txtModRACaclcQlo, FTMDATASIZE.FTM_ULONG_HEX);
            ftmCtrlData ctrl_txtModRACactxpattern = new ftmCtrlData(this.txtModRACactxpattern, FTMDATASIZE.FTM_ULONG_HEX);
            ftmCtrlData ctrl_txtModRACcycleduration = new ftmCtrlData(this.txtModRACcycleduration, FTMDATASIZE.FTM_UCHAR);
            ftmCtrlData ctrl_txtModRACOLadjust = new ftmCtrlData(this.txtModRACOLadjust, FTMDATASIZE.FTM_UCHAR);
            // Probe initial adjust is the only access channel field declared FTM_CHAR; its Tag is
            // "0".
            ftmCtrlData ctrl_txtModRACprobeadjust = new ftmCtrlData(this.txtModRACprobeadjust, FTMDATASIZE.FTM_CHAR);
            ftmCtrlData ctrl_txtModRACprobstep = new ftmCtrlData(this.txtModRACprobstep, FTMDATASIZE.FTM_UCHAR);
            ftmCtrlData ctrl_txtModRACpowerstep = new ftmCtrlData(this.txtModRACpowerstep, FTMDATASIZE.FTM_UCHAR);
            ftmCtrlData ctrl_txtModRACpreamble = new ftmCtrlData(this.txtModRACpreamble, FTMDATASIZE.FTM_UCHAR);

            // Inputs follow the order of the ftmCtrlData declarations above, which puts probe step
            // before power step even though the screen shows power step below probe step.
            modAcAction.addInput(ctrl_txtModRACaclcIhi);
            modAcAction.addInput(ctrl_txtModRACaclcIlo);
            modAcAction.addInput(ctrl_txtModRACaclcQhi);
            modAcAction.addInput(ctrl_txtModRACaclcQlo);
            modAcAction.addInput(ctrl_txtModRACactxpattern);
            modAcAction.addInput(ctrl_txtModRACcycleduration);
            modAcAction.addInput(ctrl_txtModRACOLadjust);
            modAcAction.addInput(ctrl_txtModRACprobeadjust);
            modAcAction.addInput(ctrl_txtModRACprobstep);
            modAcAction.addInput(ctrl_txtModRACpowerstep);
            modAcAction.addInput(ctrl_txtModRACpreamble);

            ArrayList actionGrp = new ArrayList();
            actionGrp.Add(modAcAction);

            // The access channel group is the third group wired to a button; Restore Defaults is
            // attached in the constructor instead.
            this.Actions2Button(actionGrp, this.bnModRAC);

        }
    }
}
