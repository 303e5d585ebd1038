/*
 * A Windows Forms page that fills two checked lists with caller-supplied labels and binds one read
 * action to its Read button. AddAction first rebuilds the lists, then builds an ftmAction whose
 * input is the ID as a 16-bit value and whose two outputs are the checked lists, each sized
 * FTM_ULONG. It then passes that action to Actions2Button with bnRead. The constructor must run
 * first so the controls exist.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace QRCT.GUI
{
    public class pageBCConfigHelper : genericTestApi
    {
        private CheckedListBox firstULongBitMask;
        private CheckedListBox secondULongBitMask;
        private Button bnRead;
        private IContainer components = null;

        public pageBCConfigHelper()
        {
            InitializeComponent();
        }
        
        public void AddAction(UInt16 iRFNVID, string description, List<String> firstCheckListBoxesItems, List<String> secondCheckListBoxesItems)
        {
            int i;

            // A null first list leaves its current items in place, whereas a null second list
            // empties that control.
            if (firstCheckListBoxesItems != null)
            {
                firstULongBitMask.Items.Clear();
                for (i = 0; i < firstCheckListBoxesItems.Count; i++)
                {
                    // Each label is added unchecked, so a fresh call resets every box.
                    firstULongBitMask.Items.Add(firstCheckListBoxesItems[i], false);
                }
            }
                
            if (secondCheckListBoxesItems != null)
            {
                   secondULongBitMask.Items.Clear(); 
                for (i = 0; i < secondCheckListBoxesItems.Count; i++)
                {
                    secondULongBitMask.Items.Add(secondCheckListBoxesItems[i], false);
                }
            }
            else
            {
                secondULongBitMask.Items.Clear(); 
            }
            
            ftmAction pAction = new ftmAction(this);

            // The ID is boxed and sent as an unsigned short input.
            pAction.addInput(new ftmValueData((Object)iRFNVID, FTMDATASIZE.FTM_USHORT));
            // Each checked list is registered as a 32-bit output control.
            ftmCtrlData ctrlFirstULongBitMask = new ftmCtrlData(firstULongBitMask, FTMDATASIZE.FTM_ULONG);
            pAction.addOutput(ctrlFirstULongBitMask);
            ftmCtrlData ctrlSecondULongBitMask = new ftmCtrlData(secondULongBitMask, FTMDATASIZE.FTM_ULONG);
            pAction.addOutput(ctrlSecondULongBitMask);
            pAction.apiTestName = "Helper_Read_BC_Configuration";

            // Actions2Button takes an ArrayList, so the single action is wrapped in one.
            System.Collections.ArrayList array = new System.Collections.ArrayList();
            array.Add(pAction);

            Actions2Button(array, bnRead);
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // InitializeComponent never assigns components, so here this branch is skipped and
            // only the base class disposes.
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
            this.firstULongBitMask = new System.Windows.Forms.CheckedListBox();
            this.secondULongBitMask = new System.Windows.Forms.CheckedListBox();
            this.bnRead = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // firstULongBitMask
            // 
            this.firstULongBitMask.FormattingEnabled = true;
            this.firstULongBitMask.Location = new System.Drawing.Point(14, 12);
            this.firstULongBitMask.Name = "firstULongBitMask";
            this.firstULongBitMask.ScrollAlwaysVisible = true;
            this.firstULongBitMask.Size = new System.Drawing.Size(103, 289);
            this.firstULongBitMask.TabIndex = 6;
            // 
            // secondULongBitMask
            // 
            this.secondULongBitMask.FormattingEnabled = true;
            this.secondULongBitMask.Location = new System.Drawing.Point(123, 12);
            this.secondULongBitMask.Name = "secondULongBitMask";
            this.secondULongBitMask.ScrollAlwaysVisible = true;
            this.secondULongBitMask.Size = new System.Drawing.Size(111, 289);
            this.secondULongBitMask.TabIndex = 7;
            // 
            // bnRead
            // 
            this.bnRead.Location = new System.Drawing.Point(14, 307);
            this.bnRead.Name = "bnRead";
            this.bnRead.Size = new System.Drawing.Size(75, 23);
            this.bnRead.TabIndex = 8;
            this.bnRead.Text = "Read";
            this.bnRead.UseVisualStyleBackColor = true;
            // 
            // pageBCConfigHelper
            // 
            this.Controls.Add(this.bnRead);
            this.Controls.Add(this.secondULongBitMask);
            this.Controls.Add(this.firstULongBitMask);
            this.Name = "pageBCConfigHelper";
            this.Size = new System.Drawing.Size(254, 339);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
