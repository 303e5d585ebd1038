/*
 * A Windows Forms dialog that asks for a unit serial number and lets the user view or edit tester
 * configuration entries. The constructor reads a list of TesterConfigurationInfo entries and
 * builds a label and an input for each displayed entry, four per row, growing the form to fit. If
 * any entries are parts of the unit ID and there is one unit, the serial box is locked and filled
 * by joining those parts. If NUM_OF_UNITS is above one, one box per unit is built instead and the
 * values are joined with "%^&" on OK. Text-change handlers write edits back into the entries held
 * in each control's Tag, and OK runs IsListValid before closing.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Text.RegularExpressions;
using RALNOZA.QsprShared.Trace;
using RALNOZA.QsprShared.Dialogs;
using RALNOZA.QTMInterface;

namespace RALNOZA.QTMApplication
{
   /// <summary>
   /// Implements punch out the serial number dialog form.
   /// </summary>
   public class GetSerialNo : Form
    {
      #region Private Variables
      
      /// <summary>
      /// allowed serial number length
      /// </summary>
      const int SERIAL_NUMBER_LENGTH = 9;
      private Button btnOK;
      private Button btnCancel;
      private ErrorProvider errorProvider1;
      private TextBox txtSerialNumber;
      private Label label2;
      private Label lblSimulation;
      private Panel panelUnitID;
      private Panel panelConfig;
      private Label label1;
      private TextBox txtComments;
      /// <summary>
      /// An entry whose trimmed Name equals this is bound to txtComments instead of getting a grid
      /// cell; if none is bound, IsListValid appends a new entry with this name.
      /// </summary>
      private const string COMMENTS = "Comments";

      /// <summary>
      /// The constructor replaces this with the caller's ArrayList, so Value edits and any appended
      /// Comments entry show up in the caller's list object.
      /// </summary>
      private ArrayList list = new ArrayList();

      /// <summary>
      /// Set when a displayed entry has PartOfUnitID; together with a unit count of one it makes
      /// the serial box derived rather than typed.
      /// </summary>
      private bool partOfUnitIDFound = false;

      /// <summary>
      /// Taken from the NUM_OF_UNITS entry, staying 1 if that value does not parse. Above 1 it
      /// switches to per-unit serial boxes and stops the text handlers from writing values back.
      /// </summary>
      private int numberOfEmbeddedUnits = 1;
      ToolTip toolTip;
      /// <summary>
      /// Keeps the "fill with NA" prompt to at most once per dialog instance; later empty unit
      /// boxes just get an error.
      /// </summary>
      private bool naQuestionAsked = false;
      /// <summary>
      /// The entry named SN_REG; it gets no control of its own, and its RegEx and ErrorMsg are used
      /// to check the serial number or the per-unit serials.
      /// </summary>
      private TesterConfigurationInfo snConfigInfo;
      private Panel panelButtons;
      private System.ComponentModel.IContainer components;
      private Panel panelEmbeddedSerialNumbers;
      public string CONFIG_NAME_VALUE_SEP = "__";
      /// <summary>
      /// Placed between the PartOfUnitID values when FormUnitID builds the unit ID.
      /// </summary>
      public string CONFIG_SEP = " ";
      
      #endregion
      
      #region Public Or C'Tors
      /// <summary>
      /// Class constructor.
      /// </summary>
      /// <param name="configList">tester configuration arraylist</param>
      /// <param name="lastSerialNumber">Last punched in serial number</param>
      /// <param name="simulatorMode">true if simulator mode, false otherwise</param>
      public GetSerialNo(ArrayList configList, string lastSerialNumber, bool simulatorMode)
      {
         // Must run first: every control used below, including txtSerialNumber written by the
         // SerialNo setter, is created there.
         InitializeComponent();
         list = configList;
         // Pre-fills the last serial; in multi-unit mode this text is split into the unit boxes
         // and then replaced with "NA".
         SerialNo = lastSerialNumber;
         if (simulatorMode)
         {
            lblSimulation.Visible = true;
         }

         numberOfEmbeddedUnits = 1;

         // With an empty list no layout runs: the form keeps its designer size and the serial box
         // stays enabled with no Tag, so OK checks only that it is not empty.
         if (list.Count > 0)
         {
            int testerConfigCount = 0;
            
            // First pass: counts displayed entries for sizing and reads NUM_OF_UNITS; if several
            // such entries parse, the last one wins.
            foreach (TesterConfigurationInfo item in list)
            {
               if (item.DisplayAtGoNoGo)
               {
                  testerConfigCount += 1;
               }

               if (item.Name == "NUM_OF_UNITS")
               {
                  try
                  {
                     numberOfEmbeddedUnits = int.Parse(item.Value);
                  }
                  catch
                  {
                  }
               }
            }

            // Rows needed beyond the first, at four cells per row and 40 px each. 1 to 3 entries
            // give 0; 4 gives 1, reduced to 0 because it fits one row; 5 gives 1; 8 gives 2,
            // reduced to 1. With 5 entries the added height is 54 + 40 = 94.
            int nextRowCount = (int)(testerConfigCount / 4);
            if (testerConfigCount % 4 == 0 && testerConfigCount > 3)
            {
               nextRowCount -= 1;
            }
            int tmpHeight  = 0;
            if (testerConfigCount > 0)
            {
               tmpHeight = 54 + nextRowCount * 40;
            }

            int tmpEmbeddedSerialNumberHeight = 0;
            // Extra space for the unit boxes: 65 px for 2 to 12 units, 140 px above 12; the panel
            // auto-scrolls for anything that does not fit.
            if (numberOfEmbeddedUnits > 1)
            {
               tmpEmbeddedSerialNumberHeight = 65;

               if (numberOfEmbeddedUnits > 12)
               {
                  tmpEmbeddedSerialNumberHeight = 140;
               }
            }
               
            // Grows the form by both amounts; for example, 5 displayed entries and 8 units add 94
            // + 65 = 159 px.
            Size = new System.Drawing.Size(this.Size.Width, this.Size.Height + tmpHeight + tmpEmbeddedSerialNumberHeight);

            if (tmpEmbeddedSerialNumberHeight > 0)
            {
               panelEmbeddedSerialNumbers.Size = new System.Drawing.Size(this.panelEmbeddedSerialNumbers.Size.Width, this.panelEmbeddedSerialNumbers.Size.Height + tmpEmbeddedSerialNumberHeight);
            }

            // Grid origin inside panelConfig; each cell is 120 px wide and 40 px tall.
            int x = 10;
            int y = 5;
            int testerConfigCounter = 1;

            partOfUnitIDFound = false;

            // Reorders entries so unit ID parts come first, then editable entries, then read-only
            // ones, keeping list order within each group. FormUnitID still joins in the original
            // list order.
            ArrayList tmpConfigList = new ArrayList();
            foreach (TesterConfigurationInfo item in list)
            {
               if (item.PartOfUnitID)
               {
                  tmpConfigList.Add(item);
               }
            }

            foreach (TesterConfigurationInfo item in list)
            {
               if (!item.PartOfUnitID && item.Editable)
               {
                  tmpConfigList.Add(item);
               }
            }

            foreach (TesterConfigurationInfo item in list)
            {
               if (!item.PartOfUnitID && !item.Editable)
               {
                  tmpConfigList.Add(item);
               }
            }

            foreach (TesterConfigurationInfo item in tmpConfigList)
            {
               // Each entry has its own try, so a failing entry is traced and the rest are still
               // laid out.
               try
               {
                  // SN_REG is captured whether or not it is flagged for display.
                  if (item.Name == "SN_REG")
                  {
                     snConfigInfo = item;
                  }
                  else if (item.DisplayAtGoNoGo)
                  {
                     if (item.Name.Trim() == COMMENTS)
                     {
                        txtComments.Text = item.Value;
                        txtComments.Tag = item;
                        // Skips the counter and position update, so the comments entry takes no
                        // grid cell.
                        continue;
                     }

                     Label itemLbl = new Label();

                     itemLbl.Text = item.Name;
                     itemLbl.AutoEllipsis = true;
                     itemLbl.Location = new System.Drawing.Point(x, y);
                     itemLbl.Size = new System.Drawing.Size(100, 16);
                     itemLbl. TextAlign = ContentAlignment.BottomLeft;

                     // The label is clipped with an ellipsis at 100 px, so the tooltip carries the
                     // full name plus the description.
                     toolTip.SetToolTip(itemLbl, item.Name+"\n"+item.Description);

                     if (!string.IsNullOrWhiteSpace(item.DropdownOptions))
                     {
                        ComboBox itemBox = new ComboBox();
                        // DropdownOptions is a comma-separated list; the default ComboBox style
                        // still allows typing values outside it.
                        string[] dropdownOptions = item.DropdownOptions.Split(',');
                        itemBox.Text = item.Value;
                        itemBox.Location = new System.Drawing.Point(x, y + 20);
                        itemBox.Size = new System.Drawing.Size(100, 20);
                        // The Tag links the control to its entry; box_TextChanged casts it back to
                        // write the edited value.
                        itemBox.Tag = item;
                        itemBox.BackColor = System.Drawing.Color.White;
                        itemBox.Items.AddRange(dropdownOptions);
                        itemBox.TextChanged += new EventHandler(box_TextChanged);
                        
                        panelConfig.Controls.AddRange(new System.Windows.Forms.Control[] { itemLbl, itemBox });
                     }
                     else
                     {
                        TextBox itemText = new TextBox();
                        itemText.Text = item.Value;
                        itemText.Location = new System.Drawing.Point(x, y + 20);
                        itemText.Size = new System.Drawing.Size(100, 20);
                        // IsListValid casts each panelConfig TextBox Tag to
                        // TesterConfigurationInfo, so every text box added here carries its entry.
                        itemText.Tag = item;
                        itemText.BackColor = System.Drawing.Color.White;
                        itemText.TextChanged += new EventHandler(txt_TextChanged);

                        panelConfig.Controls.AddRange(new System.Windows.Forms.Control[] { itemLbl, itemText });

                        if (!item.Editable)
                        {
                           itemText.Enabled = false;
                        }
                     }

                     if (item.PartOfUnitID)
                     {
                        partOfUnitIDFound = true;
                        if (numberOfEmbeddedUnits == 1)
                        {
                           // A green panel 1 px larger on each side, sent behind the input so it
                           // shows as a border marking unit ID fields. It is drawn only when there
                           // is a single unit.
                           Panel outlinePanel = new Panel();
                           outlinePanel.Size = new System.Drawing.Size(102, 22);
                           outlinePanel.BackColor = System.Drawing.Color.LightGreen;
                           outlinePanel.Location = new System.Drawing.Point(x - 1, y + 19);
                           panelConfig.Controls.Add(outlinePanel);
                           outlinePanel.SendToBack();
                        }
                     }

                     x += 120;
                     
                     // Wraps after every fourth cell: after the fourth, x goes back to 10 and y
                     // moves from 5 to 45.
                     if (testerConfigCounter % 4 == 0)
                     {
                        x = 10;
                        y += 40;
                     }

                     testerConfigCounter += 1;
                  }
               }
               catch (Exception ex)
               {
                  TraceMessage.Write(this.ToString(), "GetSerialNo_Load " + ex.Message, TraceMessageType.Exception);
               }
            }

            // Single unit with ID parts: the serial box is locked and rebuilt from the parts, now
            // and on every part edit.
            if (partOfUnitIDFound && numberOfEmbeddedUnits == 1)
            {
               txtSerialNumber.Enabled = false;
               FormUnitID();
            }
            else
            {

               if (numberOfEmbeddedUnits > 1)
               {
                  string[] serialNumbers = null;
                  if (lastSerialNumber.Trim() != "")
                  {
                     // Uses the same "%^&" separator that the OK handler joins with. Empty pieces
                     // are dropped, so later serials move up a position.
                     serialNumbers = lastSerialNumber.Split(new string[] { "%^&"}, StringSplitOptions.RemoveEmptyEntries);
                  }
                  
                  x = 0;
                  y = 0;
                  // Builds boxes numbered 1..N, four per row, each 115 px wide and 25 px apart
                  // vertically; box i gets the i-th previous serial if there is one.
                  for (int i = 1; i <= numberOfEmbeddedUnits; i++)
                  {

                     Label itemLbl = new Label();
                     itemLbl.Text = i.ToString();
                     itemLbl.Location = new System.Drawing.Point(x, y);
                     itemLbl.AutoSize = false;
                     itemLbl.Size = new System.Drawing.Size(25, 20);
                     itemLbl.TextAlign = ContentAlignment.MiddleRight;
                     itemLbl.ForeColor = Color.RoyalBlue;

                     TextBox itemText = new TextBox();
                     itemText.Text = "";
                     itemText.CharacterCasing = CharacterCasing.Upper;
                     itemText.Location = new System.Drawing.Point(x + 30, y);
                     itemText.Size = new System.Drawing.Size(80, 20);
                     // Holds the SN_REG entry, which may be null; txt_TextChanged does not use it
                     // while there are several units.
                     itemText.Tag = snConfigInfo;
                     if (serialNumbers != null)
                     {
                        if (serialNumbers.Length >= i)
                        {
                           itemText.Text = serialNumbers[i - 1];
                        }
                     }
                     itemText.TextChanged += new EventHandler(txt_TextChanged);

                     panelEmbeddedSerialNumbers.Controls.AddRange(new System.Windows.Forms.Control[] { itemLbl, itemText });

                     x += 115;
                     if (i % 4 == 0)
                     {
                        x = 0;
                        y += 25;
                     }
                  }


                  // "NA" makes the OK handler's non-empty check pass; the real values come from
                  // the unit boxes.
                  txtSerialNumber.Enabled = false;
                  txtSerialNumber.Text = "NA";
                  // Tab order puts the unit boxes first, ahead of the unit ID, buttons and config
                  // panels.
                  panelEmbeddedSerialNumbers.TabIndex = 0;
                  panelUnitID.TabIndex = 1;
                  panelButtons.TabIndex = 2;
                  panelConfig.TabIndex = 3;
                  return;
               }
               
               // Single unit without ID parts: binds SN_REG so IsListValid checks the typed serial
               // against its RegEx. The Tag stays null if there is no SN_REG.
               txtSerialNumber.Tag = snConfigInfo;
               
               panelUnitID.TabIndex = 0;
               panelButtons.TabIndex = 1;
               panelConfig.TabIndex = 2;
            }
         }
      }
       
      /// <summary>
      /// clean up resources
      /// </summary>
      /// <param name="disposing"></param>
      protected override void Dispose(bool disposing)
      {
         // Disposes the designer container that owns the error provider and the tooltip.
         if (disposing && (components != null))
         {
            components.Dispose();
         }
         base.Dispose(disposing);
      }

      #endregion

      #region Private Functions

      /// <summary>
      /// Creates and lays out the form's controls
      /// </summary>
      private void InitializeComponent()
      {
         this.components = new System.ComponentModel.Container();
         this.btnOK = new System.Windows.Forms.Button();
         this.btnCancel = new System.Windows.Forms.Button();
         this.txtSerialNumber = new System.Windows.Forms.TextBox();
         this.errorProvider1 = new System.Windows.Forms.ErrorProvider(this.components);
         this.lblSimulation = new System.Windows.Forms.Label();
         this.panelUnitID = new System.Windows.Forms.Panel();
         this.label2 = new System.Windows.Forms.Label();
         this.label1 = new System.Windows.Forms.Label();
         this.txtComments = new System.Windows.Forms.TextBox();
         this.panelConfig = new System.Windows.Forms.Panel();
         this.toolTip = new System.Windows.Forms.ToolTip(this.components);
         this.panelButtons = new System.Windows.Forms.Panel();
         this.panelEmbeddedSerialNumbers = new System.Windows.Forms.Panel();
         ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).BeginInit();
         this.panelUnitID.SuspendLayout();
         this.panelButtons.SuspendLayout();
         this.SuspendLayout();
         // 
         // btnOK
         // 
         this.btnOK.BackColor = System.Drawing.SystemColors.Control;
         this.btnOK.Location = new System.Drawing.Point(404, 61);
         this.btnOK.Name = "btnOK";
         this.btnOK.Size = new System.Drawing.Size(75, 23);
         this.btnOK.TabIndex = 2;
         this.btnOK.Text = "Ok";
         this.btnOK.UseVisualStyleBackColor = false;
         this.btnOK.Click += new System.EventHandler(this.ultraButtonOK_Click);
         // 
         // btnCancel
         // 
         this.btnCancel.BackColor = System.Drawing.SystemColors.Control;
         this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
         this.btnCancel.Location = new System.Drawing.Point(323, 61);
         this.btnCancel.Name = "btnCancel";
         this.btnCancel.Size = new System.Drawing.Size(75, 23);
         this.btnCancel.TabIndex = 3;
         this.btnCancel.Text = "Cancel";
         this.btnCancel.UseVisualStyleBackColor = false;
         this.btnCancel.Click += new System.EventHandler(this.ultraButtonCancel_Click);
         // 
         // txtSerialNumber
         // 
         this.txtSerialNumber.BackColor = System.Drawing.Color.White;
         this.txtSerialNumber.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
         this.txtSerialNumber.Location = new System.Drawing.Point(98, 6);
         this.txtSerialNumber.Name = "txtSerialNumber";
         this.txtSerialNumber.Size = new System.Drawing.Size(300, 20);
         this.txtSerialNumber.TabIndex = 1;
         this.txtSerialNumber.TextChanged += new System.EventHandler(this.txt_TextChanged);
         // 
         // errorProvider1
         // 
         this.errorProvider1.BlinkStyle = System.Windows.Forms.ErrorBlinkStyle.AlwaysBlink;
         this.errorProvider1.ContainerControl = this;
         // 
         // lblSimulation
         // 
         this.lblSimulation.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
         this.lblSimulation.ForeColor = System.Drawing.Color.Red;
         this.lblSimulation.Location = new System.Drawing.Point(70, 63);
         this.lblSimulation.Name = "lblSimulation";
         this.lblSimulation.Size = new System.Drawing.Size(251, 15);
         this.lblSimulation.TabIndex = 4;
         this.lblSimulation.Text = "SIMULATION MODE";
         this.lblSimulation.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
         this.lblSimulation.Visible = false;
         // 
         // panelUnitID
         // 
         this.panelUnitID.Controls.Add(this.label2);
         this.panelUnitID.Controls.Add(this.txtSerialNumber);
         this.panelUnitID.Dock = System.Windows.Forms.DockStyle.Bottom;
         this.panelUnitID.Location = new System.Drawing.Point(0, 50);
         this.panelUnitID.Name = "panelUnitID";
         this.panelUnitID.Size = new System.Drawing.Size(484, 28);
         this.panelUnitID.TabIndex = 2;
         // 
         // label2
         // 
         this.label2.AutoSize = true;
         this.label2.Location = new System.Drawing.Point(36, 6);
         this.label2.Name = "label2";
         this.label2.Size = new System.Drawing.Size(40, 13);
         this.label2.TabIndex = 0;
         this.label2.Text = "Unit ID";
         // 
         // label1
         // 
         this.label1.AutoSize = true;
         this.label1.Location = new System.Drawing.Point(36, 5);
         this.label1.Name = "label1";
         this.label1.Size = new System.Drawing.Size(56, 13);
         this.label1.TabIndex = 0;
         this.label1.Text = "Comments";
         // 
         // txtComments
         // 
         this.txtComments.Location = new System.Drawing.Point(98, 5);
         this.txtComments.Multiline = true;
         this.txtComments.Name = "txtComments";
         this.txtComments.Size = new System.Drawing.Size(300, 50);
         this.txtComments.TabIndex = 1;
         // 
         // panelConfig
         // 
         this.panelConfig.Dock = System.Windows.Forms.DockStyle.Fill;
         this.panelConfig.Location = new System.Drawing.Point(0, 0);
         this.panelConfig.Name = "panelConfig";
         this.panelConfig.Size = new System.Drawing.Size(484, 40);
         this.panelConfig.TabIndex = 0;
         // 
         // panelButtons
         // 
         this.panelButtons.Controls.Add(this.lblSimulation);
         this.panelButtons.Controls.Add(this.label1);
         this.panelButtons.Controls.Add(this.btnOK);
         this.panelButtons.Controls.Add(this.txtComments);
         this.panelButtons.Controls.Add(this.btnCancel);
         this.panelButtons.Dock = System.Windows.Forms.DockStyle.Bottom;
         this.panelButtons.Location = new System.Drawing.Point(0, 78);
         this.panelButtons.Name = "panelButtons";
         this.panelButtons.Size = new System.Drawing.Size(484, 89);
         this.panelButtons.TabIndex = 3;
         // 
         // panelEmbeddedSerialNumbers
         // 
         this.panelEmbeddedSerialNumbers.AutoScroll = true;
         this.panelEmbeddedSerialNumbers.Dock = System.Windows.Forms.DockStyle.Bottom;
         this.panelEmbeddedSerialNumbers.Location = new System.Drawing.Point(0, 40);
         this.panelEmbeddedSerialNumbers.Name = "panelEmbeddedSerialNumbers";
         this.panelEmbeddedSerialNumbers.Size = new System.Drawing.Size(484, 10);
         this.panelEmbeddedSerialNumbers.TabIndex = 1;
         // 
         // GetSerialNo
         // 
         this.AcceptButton = this.btnOK;
         this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
         this.BackColor = System.Drawing.Color.White;
         this.CancelButton = this.btnCancel;
         this.ClientSize = new System.Drawing.Size(484, 167);
         this.Controls.Add(this.panelConfig);
         this.Controls.Add(this.panelEmbeddedSerialNumbers);
         this.Controls.Add(this.panelUnitID);
         this.Controls.Add(this.panelButtons);
         this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
         this.MaximizeBox = false;
         this.MinimizeBox = false;
         this.Name = "GetSerialNo";
         this.ShowIcon = false;
         this.ShowInTaskbar = false;
         this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
         this.Text = "QSPR - Unit Serial Number";
         this.Load += new System.EventHandler(this.GetSerialNo_Load);
         ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).EndInit();
         this.panelUnitID.ResumeLayout(false);
         this.panelUnitID.PerformLayout();
         this.panelButtons.ResumeLayout(false);
         this.panelButtons.PerformLayout();
         this.ResumeLayout(false);

      }

      /// <summary>
      /// Validates serial number
      /// </summary>
      /// <returns>true if serial number is valid. Otherwise false</returns>
      private bool IsListValid()
      {
            // Checks in order: config text boxes, then the serials, then the comments update. It
            // stops at the first failure, setting an error and focus on the bad box and returning
            // false.
            bool retVal = true;
            try
            {
                // Only TextBoxes are checked, so combo boxes, labels and outline panels are
                // skipped; disabled read-only boxes are still checked.
                foreach (Control item in panelConfig.Controls)
                {
                    if (item is TextBox)
                    {
                        TextBox textBox = (TextBox)item;
                        TesterConfigurationInfo tci = (TesterConfigurationInfo)textBox.Tag;
                        // The empty check applies only to unit ID parts; other entries may be
                        // blank unless their RegEx rejects it.
                        if (tci.PartOfUnitID && textBox.Text.Trim().Length == 0)
                        {
                            this.errorProvider1.SetError(textBox, tci.Name + " cannot be empty.");
                            textBox.Focus();
                            return false;
                        }

                        // ValidateString needs the whole text to match, not just part of it.
                        if (tci.RegEx.Trim() != "" && !ValidateString(textBox.Text, tci.RegEx))
                        {
                           if(tci.ErrorMsg != string.Empty)
                           {
                                this.errorProvider1.SetError(textBox, "RegEx: " + tci.RegEx + " " + tci.ErrorMsg);
                           }
                           else
                           {
                                this.errorProvider1.SetError(textBox, "Value does not match regular expression. RegEx: " + tci.RegEx + " " + tci.ErrorMsg);
                           }
                           textBox.Focus();
                           return false;
                       }
                    }
                }

                if (numberOfEmbeddedUnits > 1)
                {
                  // Keyed by the trimmed serial to catch duplicates between unit boxes; "NA"
                  // values are never added, so several units may be NA.
                  Hashtable serialNumbers = new Hashtable();
                  foreach (Control item in panelEmbeddedSerialNumbers.Controls)
                  {
                     if (item is TextBox)
                     {
                        TextBox textBox = (TextBox)item;
                        if (textBox.Text.Trim().Length == 0)
                        {
                           // On the first empty box the user is asked once; "Yes" fills every
                           // empty box with NA but still returns false, so the user sees the
                           // values and presses OK again. "No", or any later empty box, gets an
                           // error.
                           if (!naQuestionAsked)
                           {
                              DialogResult result = AppMessageDialog.Show(this, "\tSerial number cannot be empty.\nDo you want to put NA for the remaining Serial numbers?", "QSPR - Message Center", MessageBoxButtons.YesNo,
                                          MessageBoxIcon.Question, MessageBoxDefaultButton.Button2, DialogResult.Yes, MessageDialogType.Warning);
                              naQuestionAsked = true;

                              if (result == System.Windows.Forms.DialogResult.Yes)
                              {

                                 foreach (Control item1 in panelEmbeddedSerialNumbers.Controls)
                                 {
                                    if (item1 is TextBox)
                                    {
                                       TextBox textBox1 = (TextBox)item1;
                                       if (textBox1.Text.Trim().Length == 0)
                                       {
                                          textBox1.Text = "NA";
                                       }
                                    }
                                 }

                                 textBox.Focus();
                                 return false;

                              }
                           }
                           errorProvider1.SetError(textBox, "Serial number cannot be empty.");
                           textBox.Focus();
                           return false;
                        }

                        //skip checking for NA serial numbers
                        if (textBox.Text.Trim().ToUpper() != "NA")
                        {
                           if (serialNumbers.ContainsKey(textBox.Text.Trim()))
                           {
                              errorProvider1.SetError(textBox, "Serial number already found.");
                              textBox.Focus();
                              return false;
                           }

                           if (snConfigInfo != null)
                           {
                              // The trimmed text is validated here, while the single-unit branch
                              // below validates the untrimmed text.
                              if (snConfigInfo.RegEx.Trim() != "" && !ValidateString(textBox.Text.Trim(), snConfigInfo.RegEx))
                              {
                                 if (snConfigInfo.ErrorMsg != string.Empty)
                                 {
                                    this.errorProvider1.SetError(textBox, snConfigInfo.ErrorMsg);
                                 }
                                 else
                                 {
                                    this.errorProvider1.SetError(textBox, " Serail Number does not match the Regualr Expression  " + snConfigInfo.RegEx);
                                 }
                                 textBox.Focus();
                                 return false;
                              }
                           }
                           // Added only after both checks pass, so a serial that fails its RegEx
                           // is not counted for duplicates.
                           serialNumbers.Add(textBox.Text.Trim(), textBox);
                        }
                     }
                  }
                }
                else if (txtSerialNumber.Tag != null)
                {
                    TesterConfigurationInfo snRegCfgInfo = (TesterConfigurationInfo)txtSerialNumber.Tag;
                    if (snRegCfgInfo != null)
                    {
                        if (snRegCfgInfo.RegEx.Trim() != "" && !ValidateString(txtSerialNumber.Text, snRegCfgInfo.RegEx))
                        {
                            if (snRegCfgInfo.ErrorMsg != string.Empty)
                            {
                                this.errorProvider1.SetError(txtSerialNumber, snRegCfgInfo.ErrorMsg);
                            }
                            else
                            {
                                this.errorProvider1.SetError(txtSerialNumber, "Value does not match regular expression " + snRegCfgInfo.ErrorMsg);
                            }
                            txtSerialNumber.Focus();
                            return false;
                        }
                    }
                }

                // A bound Comments entry is updated and marked for test results only when the
                // trimmed text changed. Without a bound entry, a new one is appended to the shared
                // list.
                if (txtComments.Tag != null)
                {
                    TesterConfigurationInfo tci1 = (TesterConfigurationInfo)txtComments.Tag;
                    if (tci1.Value.Trim() != txtComments.Text.Trim())
                    {
                        tci1.Value = txtComments.Text.Trim();
                        tci1.IncludeInTestResults = true;
                    }
                }
                else
                {
                    TesterConfigurationInfo tci1 = new TesterConfigurationInfo();
                    tci1.Name = COMMENTS;
                    tci1.Value = txtComments.Text;
                    tci1.IncludeInTestResults = true;
                    list.Add(tci1);
                }
            }
            catch (Exception exp)
            {
                TraceMessage.Write(this.ToString(), "UpdateList:" + exp.Message, TraceMessageType.Exception);
                AppMessageDialog.Show(exp.Message, "Exception ", DialogResult.OK, MessageDialogType.Error);
                return false;
            }
            return retVal;
        }


      /// <summary>
      /// Form load - not used
      /// </summary>
      /// <param name="sender">Object owninng the events</param>
      /// <param name="e">Event that triggers the call</param>
      private void GetSerialNo_Load(object sender, EventArgs e)
        {

        }

      /// <summary>
      /// Serial Number OK button OnClick method - validates the serial number before leaving the form.
      /// </summary>
      /// <param name="sender">Object that triggers the call</param>
      /// <param name="e">Event arguments</param>
      private void ultraButtonOK_Click(object sender, EventArgs e)
        {
            // An empty serial box blocks OK. In multi-unit mode it holds "NA"; with unit ID parts
            // it is empty only if every part is empty.
            if (txtSerialNumber.Text.Trim().Length != 0)
            {
                if (!IsListValid())
                {
                    return;
                }
                else
                {
                   if (numberOfEmbeddedUnits > 1)
                   {
                      if (numberOfEmbeddedUnits > 1)
                      {
                         // Joins the unit boxes in the order they were added, box 1 first; for
                         // example "A1", "NA" and "B2" give "A1%^&NA%^&B2", which the caller reads
                         // through SerialNo.
                         string serialsNo = "";
                         
                         foreach (Control item1 in panelEmbeddedSerialNumbers.Controls)
                         {
                            if (item1 is TextBox)
                            {
                               TextBox textBox1 = (TextBox)item1;
                               if (serialsNo == "")
                               {
                                  serialsNo = textBox1.Text.Trim();
                               }
                               else
                               {
                                  serialsNo = serialsNo + "%^&" + textBox1.Text.Trim();
                               }
                            }
                         }

                         SerialNo = serialsNo;
                      }
                   }
                   // Setting DialogResult ends a modal ShowDialog; Close also covers a form shown
                   // without it.
                   this.DialogResult = DialogResult.OK;
                   this.Close();
                }
            }
            else
            {
                if (txtSerialNumber.Text.Trim().Length == 0)
                {
                    this.errorProvider1.SetError(txtSerialNumber, "Serial Number cannot be Empty");
                    txtSerialNumber.Focus();
                }
            }

        }

      /// <summary>
      /// Serial number Cancel button OnClick method closes the form by returning 
      /// DialogResult.Cancel
      /// </summary>
      /// <param name="sender">Object owning the events</param>
      /// <param name="e">Event that triggers the call</param>
      private void ultraButtonCancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }

      void box_TextChanged(object sender, EventArgs e)
      {
         // Clears the error once text is present. With a single unit, the selection is written to
         // the entry right away, so the list changes even if the dialog is cancelled.
         ComboBox comboBox = (ComboBox)sender;
         if (comboBox.Text.Trim().Length != 0)
         {
            this.errorProvider1.SetError(comboBox, "");
         }

         if (numberOfEmbeddedUnits == 1)
         {
            TesterConfigurationInfo tci = (TesterConfigurationInfo)comboBox.Tag;
            tci.Value = comboBox.Text;
            if (tci.PartOfUnitID)
            {
               // Rebuilds the derived serial so the locked box follows each part edit.
               FormUnitID();
            }
         }
      }
      /// <summary>
      /// Checks if any changes in the text box and sets error provider appropriately
      /// </summary>
      /// <param name="sender">Object owning the event</param>
      /// <param name="e">Event that triggers the call</param>
      private void txt_TextChanged(object sender, EventArgs e)
      {
         // Shared by the serial box, the config text boxes and the unit boxes; the empty catch
         // swallows failures such as a Tag cast.
         try
         {
            TextBox textBox = (TextBox)sender;
            if (textBox.Text.Trim().Length != 0)
            {
               this.errorProvider1.SetError(textBox, "");
            }

            // The serial box is excluded because its Tag is the SN_REG entry. Multi-unit boxes are
            // excluded so their text is not written into SN_REG either.
            if (textBox != txtSerialNumber && numberOfEmbeddedUnits == 1)
            {
               TesterConfigurationInfo tci = (TesterConfigurationInfo)textBox.Tag;
               tci.Value = textBox.Text;
               if (tci.PartOfUnitID)
               {
                  FormUnitID();
               }
            }
         }
         catch
         {
         }
      }

      /// <summary>
      /// Forms UnitID based on the PartOfUnitID values
      /// </summary>
      private void FormUnitID()
      {
         try
         {
            // Joins the Value of every PartOfUnitID entry in list order, displayed or not; values
            // "AB" and "12" give "AB 12".
            string unitID = "";

            foreach (TesterConfigurationInfo item in list)
            {
               if (item.PartOfUnitID)
               {
                  if (unitID != "")
                  {
                     unitID += this.CONFIG_SEP;
                  }
                  unitID += item.Value;
               }
            }

            // This fires txt_TextChanged for the serial box, which ignores it, so no loop occurs.
            txtSerialNumber.Text = unitID;
         }
         catch (Exception exp)
         {
            TraceMessage.Write(this.ToString(), "FormUnitID " + exp.Message, TraceMessageType.Exception);
         }
      }

      /// <summary>
      /// Validates a input string with a regEx
      /// </summary>
      /// <param name="InputText"></param>
      /// <param name="regExp"></param>
      /// <returns></returns>
      private bool ValidateString(string InputText, string regExp)
      {
         // An invalid pattern throws ArgumentException here, which IsListValid's handler catches.
         Regex matcher = new Regex(regExp);
         MatchCollection matches = matcher.Matches(InputText);
         
         // True only if some match equals the whole input. Pattern \d{3} on "1234" matches only
         // "123", giving false, while "123" gives true. An empty input passes any pattern that can
         // match empty.
         for (int p = 0; p < matches.Count; p++)
         {
             Match matchContents = matches[p];

             if(matchContents.Value == InputText)
                 return true;

         }
         return false;
      }
      #endregion

      #region Public Properties

      /// <summary>
      /// Gives the serial number
      /// </summary>
      public string SerialNo
      {
         get
         {
            // After a multi-unit OK, this returns the joined "%^&" string that was written into
            // the locked box.
            return this.txtSerialNumber.Text;
         }
         set
         {
            this.txtSerialNumber.Text = value;
         }
      }

      public ArrayList List
      {
         set
         {
            // Replaces the list reference without rebuilding controls; later FormUnitID and
            // IsListValid calls use the new list.
            list = value;
         }
      }
      #endregion
      
      
   }
}
