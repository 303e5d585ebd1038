/*
 * Builds a page of eight transmit slots, numbered 0 to 7, each with an active choice, a power
 * value and an MCS choice, and ties them to one button. The button carries a set-mode command
 * followed by one frame-matrix command per slot. The constructor only lays out the controls;
 * AddActions must run afterwards to fill the combo boxes, register every control in ctrlTable,
 * build the actions and attach them to the button. CreateSetAction is the per-slot helper that
 * packs a slot index and that slot's three controls into one action, with the byte widths the
 * command expects.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using QRCT;

namespace QRCT.GUI
{
   /// <summary>
   /// Summary description for pageGSMTxFrameMatrix.
   /// </summary>
   public class pageGSMTxFrameMatrix : genericTestApi
   {
      /// <summary>
      /// Designer-created labels and per-slot controls; the digit ending each slot control's name
      /// is the slot index it is paired with in AddActions.
      /// </summary>
      private System.Windows.Forms.Label label1;
      private System.Windows.Forms.Label label2;
      private System.Windows.Forms.Label label3;
      private System.Windows.Forms.Label label4;
      private System.Windows.Forms.Label label5;
      private System.Windows.Forms.Label label6;
      private System.Windows.Forms.Label label8;
      private System.Windows.Forms.Label label9;
      private System.Windows.Forms.Label label7;
      private System.Windows.Forms.Label label10;
      private System.Windows.Forms.Label label11;
      private System.Windows.Forms.ComboBox cboActiveSlot1;
      private System.Windows.Forms.TextBox txtPowerSlot1;
      private System.Windows.Forms.ComboBox cboMCSSlot1;
      private System.Windows.Forms.ComboBox cboMCSSlot2;
      private System.Windows.Forms.TextBox txtPowerSlot2;
      private System.Windows.Forms.ComboBox cboActiveSlot2;
      private System.Windows.Forms.ComboBox cboMCSSlot3;
      private System.Windows.Forms.TextBox txtPowerSlot3;
      private System.Windows.Forms.ComboBox cboActiveSlot3;
      private System.Windows.Forms.ComboBox cboMCSSlot4;
      private System.Windows.Forms.TextBox txtPowerSlot4;
      private System.Windows.Forms.ComboBox cboActiveSlot4;
      private System.Windows.Forms.ComboBox cboMCSSlot5;
      private System.Windows.Forms.TextBox txtPowerSlot5;
      private System.Windows.Forms.ComboBox cboActiveSlot5;
      private System.Windows.Forms.ComboBox cboMCSSlot6;
      private System.Windows.Forms.TextBox txtPowerSlot6;
      private System.Windows.Forms.ComboBox cboActiveSlot6;
      private System.Windows.Forms.ComboBox cboMCSSlot7;
      private System.Windows.Forms.TextBox txtPowerSlot7;
      private System.Windows.Forms.ComboBox cboActiveSlot7;
      private System.Windows.Forms.ComboBox cboMCSSlot0;
      private System.Windows.Forms.TextBox txtPowerSlot0;
      private System.Windows.Forms.ComboBox cboActiveSlot0;
      private System.Windows.Forms.Label label12;
      private System.Windows.Forms.Button bnSetFrameMatrix;

      /// <summary>
      /// Required designer variable.
      /// </summary>
      private System.ComponentModel.IContainer components = null;

      /// <summary>
      /// Call once, after construction, because it adds every slot control to ctrlTable under its
      /// Name and subscribes to Load again on each call.
      /// </summary>
      public void AddActions(QMSL_FTM_MODE_ID modeID, String title)
      {
         // Set mode first
         ftmValueData modeData = new ftmValueData(modeID, FTMDATASIZE.FTM_UINT);
         // The mode ID is packed as an unsigned int input to the set-mode command.
         ftmAction setModeAction = new ftmAction(this);
         setModeAction.addInput(modeData);
         setModeAction.apiTestName = "QLIB_FTM_SET_MODE_ID";
         this.testApiTitle = "Set Tx Frame Matrix";

         // Each pair is display text and the value string sent; "Don't care" carries 99 rather
         // than 0 or 1, so it stays distinct from OFF and ON.
         ArrayList onOffData = new ArrayList();
         onOffData.Add(new CFtmDataPair("Don't care", "99"));
         onOffData.Add(new CFtmDataPair("OFF", "0"));
         onOffData.Add(new CFtmDataPair("ON", "1"));

         // Labels are one-based while values are zero-based: choosing MCS5 sends 4, and MCS9 sends
         // 8.
         ArrayList mcsData = new ArrayList();
         mcsData.Add(new CFtmDataPair("MCS1", "0"));
         mcsData.Add(new CFtmDataPair("MCS2", "1"));
         mcsData.Add(new CFtmDataPair("MCS3", "2"));
         mcsData.Add(new CFtmDataPair("MCS4", "3"));
         mcsData.Add(new CFtmDataPair("MCS5", "4"));
         mcsData.Add(new CFtmDataPair("MCS6", "5"));
         mcsData.Add(new CFtmDataPair("MCS7", "6"));
         mcsData.Add(new CFtmDataPair("MCS8", "7"));
         mcsData.Add(new CFtmDataPair("MCS9", "8"));

         // The same two lists back all eight slots, so every slot offers identical choices.
         ComboDataBind(cboActiveSlot0, onOffData);
         ComboDataBind(cboActiveSlot1, onOffData);
         ComboDataBind(cboActiveSlot2, onOffData);
         ComboDataBind(cboActiveSlot3, onOffData);
         ComboDataBind(cboActiveSlot4, onOffData);
         ComboDataBind(cboActiveSlot5, onOffData);
         ComboDataBind(cboActiveSlot6, onOffData);
         ComboDataBind(cboActiveSlot7, onOffData);

         ComboDataBind(cboMCSSlot0, mcsData);
         ComboDataBind(cboMCSSlot1, mcsData);
         ComboDataBind(cboMCSSlot2, mcsData);
         ComboDataBind(cboMCSSlot3, mcsData);
         ComboDataBind(cboMCSSlot4, mcsData);
         ComboDataBind(cboMCSSlot5, mcsData);
         ComboDataBind(cboMCSSlot6, mcsData);
         ComboDataBind(cboMCSSlot7, mcsData);

         // Each control is registered under its designer Name; those names are all distinct, so 24
         // entries are added.
         ctrlTable.Add(cboActiveSlot0.Name, cboActiveSlot0);
         ctrlTable.Add(cboActiveSlot1.Name, cboActiveSlot1);
         ctrlTable.Add(cboActiveSlot2.Name, cboActiveSlot2);
         ctrlTable.Add(cboActiveSlot3.Name, cboActiveSlot3);
         ctrlTable.Add(cboActiveSlot4.Name, cboActiveSlot4);
         ctrlTable.Add(cboActiveSlot5.Name, cboActiveSlot5);
         ctrlTable.Add(cboActiveSlot6.Name, cboActiveSlot6);
         ctrlTable.Add(cboActiveSlot7.Name, cboActiveSlot7);

         ctrlTable.Add(txtPowerSlot0.Name, txtPowerSlot0);
         ctrlTable.Add(txtPowerSlot1.Name, txtPowerSlot1);
         ctrlTable.Add(txtPowerSlot2.Name, txtPowerSlot2);
         ctrlTable.Add(txtPowerSlot3.Name, txtPowerSlot3);
         ctrlTable.Add(txtPowerSlot4.Name, txtPowerSlot4);
         ctrlTable.Add(txtPowerSlot5.Name, txtPowerSlot5);
         ctrlTable.Add(txtPowerSlot6.Name, txtPowerSlot6);
         ctrlTable.Add(txtPowerSlot7.Name, txtPowerSlot7);

         ctrlTable.Add(cboMCSSlot0.Name, cboMCSSlot0);
         ctrlTable.Add(cboMCSSlot1.Name, cboMCSSlot1);
         ctrlTable.Add(cboMCSSlot2.Name, cboMCSSlot2);
         ctrlTable.Add(cboMCSSlot3.Name, cboMCSSlot3);
         ctrlTable.Add(cboMCSSlot4.Name, cboMCSSlot4);
         ctrlTable.Add(cboMCSSlot5.Name, cboMCSSlot5);
         ctrlTable.Add(cboMCSSlot6.Name, cboMCSSlot6);
         ctrlTable.Add(cboMCSSlot7.Name, cboMCSSlot7);

         // One action per slot; CreateSetAction hands each back through an out parameter.
         ftmAction SetAction0;
         ftmAction SetAction1;
         ftmAction SetAction2;
         ftmAction SetAction3;
         ftmAction SetAction4;
         ftmAction SetAction5;
         ftmAction SetAction6;
         ftmAction SetAction7;

         // The first argument is the slot index sent with the command and must match the row the
         // controls sit in, so the row labelled 3 passes 3 with slot 3's controls.
         this.CreateSetAction(0, cboActiveSlot0, txtPowerSlot0, cboMCSSlot0, out SetAction0);
         this.CreateSetAction(1, cboActiveSlot1, txtPowerSlot1, cboMCSSlot1, out SetAction1);
         this.CreateSetAction(2, cboActiveSlot2, txtPowerSlot2, cboMCSSlot2, out SetAction2);
         this.CreateSetAction(3, cboActiveSlot3, txtPowerSlot3, cboMCSSlot3, out SetAction3);
         this.CreateSetAction(4, cboActiveSlot4, txtPowerSlot4, cboMCSSlot4, out SetAction4);
         this.CreateSetAction(5, cboActiveSlot5, txtPowerSlot5, cboMCSSlot5, out SetAction5);
         this.CreateSetAction(6, cboActiveSlot6, txtPowerSlot6, cboMCSSlot6, out SetAction6);
         this.CreateSetAction(7, cboActiveSlot7, txtPowerSlot7, cboMCSSlot7, out SetAction7);

         // The combo boxes get int Tags while the power boxes below get the string "0", so any
         // code reading Tag must expect both types.
         cboActiveSlot0.Tag = 1;
         cboActiveSlot1.Tag = 1;
         cboActiveSlot2.Tag = 1;
         cboActiveSlot3.Tag = 1;
         cboActiveSlot4.Tag = 1;
         cboActiveSlot5.Tag = 1;
         cboActiveSlot6.Tag = 1;
         cboActiveSlot7.Tag = 1;

         txtPowerSlot0.Tag = "0";
         txtPowerSlot1.Tag = "0";
         txtPowerSlot2.Tag = "0";
         txtPowerSlot3.Tag = "0";
         txtPowerSlot4.Tag = "0";
         txtPowerSlot5.Tag = "0";
         txtPowerSlot6.Tag = "0";
         txtPowerSlot7.Tag = "0";

         cboMCSSlot0.Tag = 0;
         cboMCSSlot1.Tag = 0;
         cboMCSSlot2.Tag = 0;
         cboMCSSlot3.Tag = 0;
         cboMCSSlot4.Tag = 0;
         cboMCSSlot5.Tag = 0;
         cboMCSSlot6.Tag = 0;
         cboMCSSlot7.Tag = 0;

         // The set-mode action sits ahead of slots 0 through 7 in this list, nine actions in all,
         // handed together to the one button.
         ArrayList actions = new ArrayList();
         actions.Add(setModeAction);
         actions.Add(SetAction0);
         actions.Add(SetAction1);
         actions.Add(SetAction2);
         actions.Add(SetAction3);
         actions.Add(SetAction4);
         actions.Add(SetAction5);
         actions.Add(SetAction6);
         actions.Add(SetAction7);
         this.Actions2Button(actions, bnSetFrameMatrix);

         this.apiToolTip.SetToolTip(bnSetFrameMatrix, "Configure the Tx Slots");
         // Load is raised when the page is first shown, so this handler only takes effect if
         // AddActions runs before then.
         this.Load += new System.EventHandler(loadDefaultValues_Load);
      }

      /// <summary>
      /// Only lays out controls; the combo boxes stay empty until AddActions binds them.
      /// </summary>
      public pageGSMTxFrameMatrix()
      {
         //
         // Required for Windows Form Designer support
         //
         InitializeComponent();
      }

      /// <summary>
      /// Builds one frame-matrix command for a single slot. Inputs are added in the order slot,
      /// active, power, MCS, with widths of one, one, two and one bytes. The power column header
      /// reads dBm*100, so 23.5 dBm is typed as 2350, which fits the unsigned 16-bit field.
      /// </summary>
      private void CreateSetAction(byte slotNum, ComboBox activeCtrl, TextBox powerCtrl, ComboBox MCSCtrl, out ftmAction action)
      {
         action = new ftmAction(this);
         // The slot index is a fixed number captured now, while the other three inputs are built
         // from controls rather than from fixed values.
         ftmValueData slotData = new ftmValueData(slotNum, FTMDATASIZE.FTM_UCHAR);
         ftmCtrlData activeData = new ftmCtrlData(activeCtrl, FTMDATASIZE.FTM_UCHAR);
         ftmCtrlData powerData = new ftmCtrlData(powerCtrl, FTMDATASIZE.FTM_USHORT);
         ftmCtrlData MCSData = new ftmCtrlData(MCSCtrl, FTMDATASIZE.FTM_UCHAR);

         action.apiTestName = "QLIB_FTM_SET_TX_FRAME_MATRIX";
         action.addInput(slotData);
         action.addInput(activeData);
         action.addInput(powerData);
         action.addInput(MCSData);
      }
      /// <summary>
      /// Clean up any resources being used.
      /// </summary>
      protected override void Dispose(bool disposing)
      {
         // components starts null and InitializeComponent here never assigns it, so the null check
         // guards the call.
         if(disposing && components != null)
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
         this.label1 = new System.Windows.Forms.Label();
         this.label2 = new System.Windows.Forms.Label();
         this.label3 = new System.Windows.Forms.Label();
         this.label4 = new System.Windows.Forms.Label();
         this.label5 = new System.Windows.Forms.Label();
         this.label6 = new System.Windows.Forms.Label();
         this.label8 = new System.Windows.Forms.Label();
         this.label9 = new System.Windows.Forms.Label();
         this.label7 = new System.Windows.Forms.Label();
         this.label10 = new System.Windows.Forms.Label();
         this.label11 = new System.Windows.Forms.Label();
         this.cboActiveSlot1 = new System.Windows.Forms.ComboBox();
         this.txtPowerSlot1 = new System.Windows.Forms.TextBox();
         this.cboMCSSlot1 = new System.Windows.Forms.ComboBox();
         this.cboMCSSlot2 = new System.Windows.Forms.ComboBox();
         this.txtPowerSlot2 = new System.Windows.Forms.TextBox();
         this.cboActiveSlot2 = new System.Windows.Forms.ComboBox();
         this.cboMCSSlot3 = new System.Windows.Forms.ComboBox();
         this.txtPowerSlot3 = new System.Windows.Forms.TextBox();
         this.cboActiveSlot3 = new System.Windows.Forms.ComboBox();
         this.cboMCSSlot4 = new System.Windows.Forms.ComboBox();
         this.txtPowerSlot4 = new System.Windows.Forms.TextBox();
         this.cboActiveSlot4 = new System.Windows.Forms.ComboBox();
         this.cboMCSSlot5 = new System.Windows.Forms.ComboBox();
         this.txtPowerSlot5 = new System.Windows.Forms.TextBox();
         this.cboActiveSlot5 = new System.Windows.Forms.ComboBox();
         this.cboMCSSlot6 = new System.Windows.Forms.ComboBox();
         this.txtPowerSlot6 = new System.Windows.Forms.TextBox();
         this.cboActiveSlot6 = new System.Windows.Forms.ComboBox();
         this.cboMCSSlot7 = new System.Windows.Forms.ComboBox();
         this.txtPowerSlot7 = new System.Windows.Forms.TextBox();
         this.cboActiveSlot7 = new System.Windows.Forms.ComboBox();
         this.cboMCSSlot0 = new System.Windows.Forms.ComboBox();
         this.txtPowerSlot0 = new System.Windows.Forms.TextBox();
         this.cboActiveSlot0 = new System.Windows.Forms.ComboBox();
         this.label12 = new System.Windows.Forms.Label();
         this.bnSetFrameMatrix = new System.Windows.Forms.Button();
         this.SuspendLayout();
         // 
         // label1
         // 
         this.label1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
         this.label1.FlatStyle = System.Windows.Forms.FlatStyle.System;
         this.label1.Location = new System.Drawing.Point(8, 8);
         this.label1.Name = "label1";
         this.label1.Size = new System.Drawing.Size(50, 21);
         this.label1.TabIndex = 25;
         this.label1.Text = "Slot";
         this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
         // 
         // label2
         // 
         this.label2.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
         this.label2.FlatStyle = System.Windows.Forms.FlatStyle.System;
         this.label2.Location = new System.Drawing.Point(8, 56);
         this.label2.Name = "label2";
         this.label2.Size = new System.Drawing.Size(50, 21);
         this.label2.TabIndex = 30;
         this.label2.Text = "1";
         this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
         // 
         // label3
         // 
         this.label3.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
         this.label3.FlatStyle = System.Windows.Forms.FlatStyle.System;
         this.label3.Location = new System.Drawing.Point(8, 80);
         this.label3.Name = "label3";
         this.label3.Size = new System.Drawing.Size(50, 21);
         this.label3.TabIndex = 31;
         this.label3.Text = "2";
         this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
         // 
         // label4
         // 
         this.label4.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
         this.label4.FlatStyle = System.Windows.Forms.FlatStyle.System;
         this.label4.Location = new System.Drawing.Point(8, 152);
         this.label4.Name = "label4";
         this.label4.Size = new System.Drawing.Size(50, 21);
         this.label4.TabIndex = 34;
         this.label4.Text = "5";
         this.label4.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
         // 
         // label5
         // 
         this.label5.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
         this.label5.FlatStyle = System.Windows.Forms.FlatStyle.System;
         this.label5.Location = new System.Drawing.Point(8, 128);
         this.label5.Name = "label5";
         this.label5.Size = new System.Drawing.Size(50, 21);
         this.label5.TabIndex = 33;
         this.label5.Text = "4";
         this.label5.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
         // 
         // label6
         // 
         this.label6.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
         this.label6.FlatStyle = System.Windows.Forms.FlatStyle.System;
         this.label6.Location = new System.Drawing.Point(8, 104);
         this.label6.Name = "label6";
         this.label6.Size = new System.Drawing.Size(50, 21);
         this.label6.TabIndex = 32;
         this.label6.Text = "3";
         this.label6.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
         // 
         // label8
         // 
         this.label8.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
         this.label8.FlatStyle = System.Windows.Forms.FlatStyle.System;
         this.label8.Location = new System.Drawing.Point(8, 200);
         this.label8.Name = "label8";
         this.label8.Size = new System.Drawing.Size(50, 21);
         this.label8.TabIndex = 36;
         this.label8.Text = "7";
         this.label8.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
         // 
         // label9
         // 
         this.label9.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
         this.label9.FlatStyle = System.Windows.Forms.FlatStyle.System;
         this.label9.Location = new System.Drawing.Point(8, 176);
         this.label9.Name = "label9";
         this.label9.Size = new System.Drawing.Size(50, 21);
         this.label9.TabIndex = 35;
         this.label9.Text = "6";
         this.label9.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
         // 
         // label7
         // 
         this.label7.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
         this.label7.FlatStyle = System.Windows.Forms.FlatStyle.System;
         this.label7.Location = new System.Drawing.Point(64, 8);
         this.label7.Name = "label7";
         this.label7.Size = new System.Drawing.Size(100, 21);
         this.label7.TabIndex = 26;
         this.label7.Text = "Active";
         this.label7.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
         // 
         // label10
         // 
         this.label10.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
         this.label10.FlatStyle = System.Windows.Forms.FlatStyle.System;
         this.label10.Location = new System.Drawing.Point(168, 8);
         this.label10.Name = "label10";
         this.label10.Size = new System.Drawing.Size(100, 21);
         this.label10.TabIndex = 27;
         this.label10.Text = "dBm*100";
         this.label10.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
         // 
         // label11
         // 
         this.label11.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
         this.label11.FlatStyle = System.Windows.Forms.FlatStyle.System;
         this.label11.Location = new System.Drawing.Point(272, 8);
         this.label11.Name = "label11";
         this.label11.Size = new System.Drawing.Size(100, 21);
         this.label11.TabIndex = 28;
         this.label11.Text = "MCS";
         this.label11.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
         // 
         // cboActiveSlot1
         // 
         this.cboActiveSlot1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
         this.cboActiveSlot1.Location = new System.Drawing.Point(64, 56);
         this.cboActiveSlot1.Name = "cboActiveSlot1";
         this.cboActiveSlot1.Size = new System.Drawing.Size(100, 21);
         this.cboActiveSlot1.TabIndex = 3;
         // 
         // txtPowerSlot1
         // 
         this.txtPowerSlot1.Location = new System.Drawing.Point(168, 56);
         this.txtPowerSlot1.Name = "txtPowerSlot1";
         this.txtPowerSlot1.TabIndex = 4;
         this.txtPowerSlot1.Text = "";
         this.txtPowerSlot1.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
         // 
         // cboMCSSlot1
         // 
         this.cboMCSSlot1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
         this.cboMCSSlot1.Location = new System.Drawing.Point(272, 56);
         this.cboMCSSlot1.Name = "cboMCSSlot1";
         this.cboMCSSlot1.Size = new System.Drawing.Size(100, 21);
         this.cboMCSSlot1.TabIndex = 5;
         // 
         // cboMCSSlot2
         // 
         this.cboMCSSlot2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
         this.cboMCSSlot2.Location = new System.Drawing.Point(272, 80);
         this.cboMCSSlot2.Name = "cboMCSSlot2";
         this.cboMCSSlot2.Size = new System.Drawing.Size(100, 21);
         this.cboMCSSlot2.TabIndex = 8;
         // 
         // txtPowerSlot2
         // 
         this.txtPowerSlot2.Location = new System.Drawing.Point(168, 80);
         this.txtPowerSlot2.Name = "txtPowerSlot2";
         this.txtPowerSlot2.TabIndex = 7;
         this.txtPowerSlot2.Text = "";
         this.txtPowerSlot2.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
         // 
         // cboActiveSlot2
         // 
         this.cboActiveSlot2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
         this.cboActiveSlot2.Location = new System.Drawing.Point(64, 80);
         this.cboActiveSlot2.Name = "cboActiveSlot2";
         this.cboActiveSlot2.Size = new System.Drawing.Size(100, 21);
         this.cboActiveSlot2.TabIndex = 6;
         // 
         // cboMCSSlot3
         // 
         this.cboMCSSlot3.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
         this.cboMCSSlot3.Location = new System.Drawing.Point(272, 104);
         this.cboMCSSlot3.Name = "cboMCSSlot3";
         this.cboMCSSlot3.Size = new System.Drawing.Size(100, 21);
         this.cboMCSSlot3.TabIndex = 11;
         // 
         // txtPowerSlot3
         // 
         this.txtPowerSlot3.Location = new System.Drawing.Point(168, 104);
         this.txtPowerSlot3.Name = "txtPowerSlot3";
         this.txtPowerSlot3.TabIndex = 10;
         this.txtPowerSlot3.Text = "";
         this.txtPowerSlot3.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
         // 
         // cboActiveSlot3
         // 
         this.cboActiveSlot3.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
         this.cboActiveSlot3.Location = new System.Drawing.Point(64, 104);
         this.cboActiveSlot3.Name = "cboActiveSlot3";
         this.cboActiveSlot3.Size = new System.Drawing.Size(100, 21);
         this.cboActiveSlot3.TabIndex = 9;
         // 
         // cboMCSSlot4
         // 
         this.cboMCSSlot4.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
         this.cboMCSSlot4.Location = new System.Drawing.Point(272, 128);
         this.cboMCSSlot4.Name = "cboMCSSlot4";
         this.cboMCSSlot4.Size = new System.Drawing.Size(100, 21);
         this.cboMCSSlot4.TabIndex = 14;
         // 
         // txtPowerSlot4
         // 
         this.txtPowerSlot4.Location = new System.Drawing.Point(168, 128);
         this.txtPowerSlot4.Name = "txtPowerSlot4";
         this.txtPowerSlot4.TabIndex = 13;
         this.txtPowerSlot4.Text = "";
         this.txtPowerSlot4.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
         // 
         // cboActiveSlot4
         // 
         this.cboActiveSlot4.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
         this.cboActiveSlot4.Location = new System.Drawing.Point(64, 128);
         this.cboActiveSlot4.Name = "cboActiveSlot4";
         this.cboActiveSlot4.Size = new System.Drawing.Size(100, 21);
         this.cboActiveSlot4.TabIndex = 12;
         // 
         // cboMCSSlot5
         // 
         this.cboMCSSlot5.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
         this.cboMCSSlot5.Location = new System.Drawing.Point(272, 152);
         this.cboMCSSlot5.Name = "cboMCSSlot5";
         this.cboMCSSlot5.Size = new System.Drawing.Size(100, 21);
         this.cboMCSSlot5.TabIndex = 17;
         // 
         // txtPowerSlot5
         // 
         this.txtPowerSlot5.Location = new System.Drawing.Point(168, 152);
         this.txtPowerSlot5.Name = "txtPowerSlot5";
         this.txtPowerSlot5.TabIndex = 16;
         this.txtPowerSlot5.Text = "";
         this.txtPowerSlot5.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
         // 
         // cboActiveSlot5
         // 
         this.cboActiveSlot5.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
         this.cboActiveSlot5.Location = new System.Drawing.Point(64, 152);
         this.cboActiveSlot5.Name = "cboActiveSlot5";
         this.cboActiveSlot5.Size = new System.Drawing.Size(100, 21);
         this.cboActiveSlot5.TabIndex = 15;
         // 
         // cboMCSSlot6
         // 
         this.cboMCSSlot6.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
         this.cboMCSSlot6.Location = new System.Drawing.Point(272, 176);
         this.cboMCSSlot6.Name = "cboMCSSlot6";
         this.cboMCSSlot6.Size = new System.Drawing.Size(100, 21);
         this.cboMCSSlot6.TabIndex = 20;
         // 
         // txtPowerSlot6
         // 
         this.txtPowerSlot6.Location = new System.Drawing.Point(168, 176);
         this.txtPowerSlot6.Name = "txtPowerSlot6";
         this.txtPowerSlot6.TabIndex = 19;
         this.txtPowerSlot6.Text = "";
         this.txtPowerSlot6.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
         // 
         // cboActiveSlot6
         // 
         this.cboActiveSlot6.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
         this.cboActiveSlot6.Location = new System.Drawing.Point(64, 176);
         this.cboActiveSlot6.Name = "cboActiveSlot6";
         this.cboActiveSlot6.Size = new System.Drawing.Size(100, 21);
         this.cboActiveSlot6.TabIndex = 18;
         // 
         // cboMCSSlot7
         // 
         this.cboMCSSlot7.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
         this.cboMCSSlot7.Location = new System.Drawing.Point(272, 200);
         this.cboMCSSlot7.Name = "cboMCSSlot7";
         this.cboMCSSlot7.Size = new System.Drawing.Size(100, 21);
         this.cboMCSSlot7.TabIndex = 23;
         // 
         // txtPowerSlot7
         // 
         this.txtPowerSlot7.Location = new System.Drawing.Point(168, 200);
         this.txtPowerSlot7.Name = "txtPowerSlot7";
         this.txtPowerSlot7.TabIndex = 22;
         this.txtPowerSlot7.Text = "";
         this.txtPowerSlot7.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
         // 
         // cboActiveSlot7
         // 
         this.cboActiveSlot7.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
         this.cboActiveSlot7.Location = new System.Drawing.Point(64, 200);
         this.cboActiveSlot7.Name = "cboActiveSlot7";
         this.cboActiveSlot7.Size = new System.Drawing.Size(100, 21);
         this.cboActiveSlot7.TabIndex = 21;
         // 
         // cboMCSSlot0
         // 
         this.cboMCSSlot0.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
         this.cboMCSSlot0.Location = new System.Drawing.Point(272, 32);
         this.cboMCSSlot0.Name = "cboMCSSlot0";
         this.cboMCSSlot0.Size = new System.Drawing.Size(100, 21);
         this.cboMCSSlot0.TabIndex = 2;
         // 
         // txtPowerSlot0
         // 
         this.txtPowerSlot0.Location = new System.Drawing.Point(168, 32);
         this.txtPowerSlot0.Name = "txtPowerSlot0";
         this.txtPowerSlot0.TabIndex = 1;
         this.txtPowerSlot0.Text = "";
         this.txtPowerSlot0.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
         // 
         // cboActiveSlot0
         // 
         this.cboActiveSlot0.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
         this.cboActiveSlot0.Location = new System.Drawing.Point(64, 32);
         this.cboActiveSlot0.Name = "cboActiveSlot0";
         this.cboActiveSlot0.Size = new System.Drawing.Size(100, 21);
         this.cboActiveSlot0.TabIndex = 0;
         // 
         // label12
         // 
         this.label12.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
         this.label12.FlatStyle = System.Windows.Forms.FlatStyle.System;
         this.label12.Location = new System.Drawing.Point(8, 32);
         this.label12.Name = "label12";
         this.label12.Size = new System.Drawing.Size(50, 21);
         this.label12.TabIndex = 29;
         this.label12.Text = "0";
         this.label12.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
         // 
         // bnSetFrameMatrix
         // 
         this.bnSetFrameMatrix.FlatStyle = System.Windows.Forms.FlatStyle.System;
         this.bnSetFrameMatrix.Location = new System.Drawing.Point(152, 232);
         this.bnSetFrameMatrix.Name = "bnSetFrameMatrix";
         this.bnSetFrameMatrix.Size = new System.Drawing.Size(110, 20);
         this.bnSetFrameMatrix.TabIndex = 24;
         this.bnSetFrameMatrix.Text = "Set Matrix";
         // 
         // pageGSMTxFrameMatrix
         // 
         this.Controls.Add(this.bnSetFrameMatrix);
         this.Controls.Add(this.cboMCSSlot0);
         this.Controls.Add(this.txtPowerSlot0);
         this.Controls.Add(this.cboActiveSlot0);
         this.Controls.Add(this.label12);
         this.Controls.Add(this.cboMCSSlot7);
         this.Controls.Add(this.txtPowerSlot7);
         this.Controls.Add(this.cboActiveSlot7);
         this.Controls.Add(this.cboMCSSlot6);
         this.Controls.Add(this.txtPowerSlot6);
         this.Controls.Add(this.cboActiveSlot6);
         this.Controls.Add(this.cboMCSSlot5);
         this.Controls.Add(this.txtPowerSlot5);
         this.Controls.Add(this.cboActiveSlot5);
         this.Controls.Add(this.cboMCSSlot4);
         this.Controls.Add(this.txtPowerSlot4);
         this.Controls.Add(this.cboActiveSlot4);
         this.Controls.Add(this.cboMCSSlot3);
         this.Controls.Add(this.txtPowerSlot3);
         this.Controls.Add(this.cboActiveSlot3);
         this.Controls.Add(this.cboMCSSlot2);
         this.Controls.Add(this.txtPowerSlot2);
         this.Controls.Add(this.cboActiveSlot2);
         this.Controls.Add(this.cboMCSSlot1);
         this.Controls.Add(this.txtPowerSlot1);
         this.Controls.Add(this.cboActiveSlot1);
         this.Controls.Add(this.label11);
         this.Controls.Add(this.label10);
         this.Controls.Add(this.label7);
         this.Controls.Add(this.label8);
         this.Controls.Add(this.label9);
         this.Controls.Add(this.label4);
         this.Controls.Add(this.label5);
         this.Controls.Add(this.label6);
         this.Controls.Add(this.label3);
         this.Controls.Add(this.label2);
         this.Controls.Add(this.label1);
         this.Name = "pageGSMTxFrameMatrix";
         this.Size = new System.Drawing.Size(392, 264);
         this.ResumeLayout(false);

      }
      #endregion
   }
}
