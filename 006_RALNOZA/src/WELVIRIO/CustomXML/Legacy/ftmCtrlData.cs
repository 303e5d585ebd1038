/*
 * Binds one value to a WPF control, so reading data pulls the current value from the control and
 * writing data pushes it back. Each control type is matched by exact type and read its own way.
 * The last value read or written is cached for ToString and for control types with no branch.
 */
using System;
using System.Windows.Controls;
using RALNOZA.WPF.Controls;
using RALNOZA.WPF.Controls.CustomControls;
using RALNOZA.QRCT.ModuleLib.Logs;

namespace RALNOZA.QRCT.CustomXML.Legacy
{
    public class ftmCtrlData : ftmData
    {
        protected object myData;
        protected string myCtrlId;
        protected Control myCtrl;
        /// <summary>
        /// Takes the control's Name once as the id; a null control throws here when its Name is
        /// read.
        /// </summary>
        public ftmCtrlData(Control ctrl, FTMDATASIZE datasize)
        {
            myCtrlId = ctrl.Name;
            this.size = datasize;
            myCtrl = ctrl;
        }
        override public object data
        {
            get
            {
                // Uses exact type equality, so a subclass of TextBox or ComboBox falls through
                // every branch and returns the cached value, which stays null until something is
                // set.
                Type myType = myCtrl.GetType();
                if (myType == typeof(System.Windows.Controls.TextBox))
                {
                    string tempData = ((System.Windows.Controls.TextBox)myCtrl).Text;
                    if (tempData.Length == 0)
                    {
                        // An empty TextBox reads as "0" and is also filled with "0", so the
                        // control shows the value that is returned.
                        this.myData = "0";
                        ((System.Windows.Controls.TextBox)myCtrl).Text = "0";
                    }
                    else
                    {
                        this.myData = tempData;
                    }
                }
                else if (myType == typeof(QNumericUpDown))
                {
                    string tempData = ((QNumericUpDown)myCtrl).IntValue.ToString();
                    if (tempData.Length == 0)
                    {
                        this.myData = "0";
                        ((QNumericUpDown)myCtrl).IntValue = 0;
                    }
                    else
                    {
                        this.myData = tempData;
                    }
                }
                else if (myType == typeof(ComboBox))
                {
                    // FTM_STRING takes the typed text. Other sizes take SelectedValue when an item
                    // is selected and fall back to the trimmed text when none is.
                    if (this.dataSize == FTMDATASIZE.FTM_STRING)
                    {
                        this.myData = ((ComboBox)myCtrl).Text.Trim();
                    }
                    else if (((ComboBox)myCtrl).SelectedIndex != -1)
                    {
                        this.myData = ((ComboBox)myCtrl).SelectedValue;
                    }
                    else
                    {
                        this.myData = ((ComboBox)myCtrl).Text.Trim();
                    }
                }
                else if (myType == typeof(System.Windows.Controls.CheckBox))
                {
                    this.myData = ((System.Windows.Controls.CheckBox)myCtrl).IsChecked;
                }
                else if (myType == typeof(System.Windows.Controls.ListBox))
                {//Get Value of Checked Items of CheckedListBox
                    System.Windows.Controls.ListBox cList=(System.Windows.Controls.ListBox)this.myCtrl;
                    try
                    {
                        // Adds the UInt64 Tag of each checked CheckBox, so checked Tags 0x1 and
                        // 0x4 give 5. Writing tests bits instead, so a written mask reads back
                        // unchanged only when the checked Tags share no bits.
                        UInt64 sum = 0;
                        foreach (CheckBox cb in cList.Items)
                        {
                            if (cb.IsChecked.Value)
                            {
                                sum = sum + (UInt64)cb.Tag;
                            }
                        }
                        this.myData = sum;
                    }
                    catch (Exception e)
                    {
                        LoggerFactory.Logger.LogMessage("Fail to get CheckedListBox value:" + e.Message, LogCategory.Error);
                        // An item that is not a CheckBox, a Tag that is not UInt64, or an unset
                        // check state throws and gives 0 here, as an int rather than a UInt64.
                        this.myData = 0;
                    }
                }
                return this.myData;
            }
            set
            {
                // The value is cached first. For a ComboBox, CheckBox or QNumericUpDown the
                // control is not changed, so the next read replaces the cached value with the
                // control's own.
                this.myData = value;
                Type myType = myCtrl.GetType();
                if (myType == typeof(System.Windows.Controls.TextBox))
                {
                    ((System.Windows.Controls.TextBox)myCtrl).Text = value.ToString();
                }
                else if (myType == typeof(System.Windows.Controls.ListBox))
                {//Set Value of Checked Items of CheckedListBox
                    System.Windows.Controls.ListBox cList = (System.Windows.Controls.ListBox)this.myCtrl;
                    // When every item is a CheckBox with a UInt64 Tag and the value is a number,
                    // the items whose Tag bits are in the value are checked and the rest unchecked.
                    bool allTagged = cList.Items.Count > 0;
                    foreach (object item in cList.Items)
                    {
                        CheckBox tagged = item as CheckBox;
                        if (tagged == null || !(tagged.Tag is UInt64))
                        {
                            allTagged = false;
                        }
                    }
                    UInt64 mask;
                    if (allTagged && UInt64.TryParse(value.ToString(), out mask))
                    {
                        foreach (CheckBox cb in cList.Items)
                        {
                            cb.IsChecked = (mask & (UInt64)cb.Tag) != 0;
                        }
                        return;
                    }
                    cList.Items.Clear();
                    // Otherwise a ListBox gets one plain string item per comma-separated part. These
                    // are not CheckBoxes, so a later read of the value fails and returns 0.
                    string[] strings = value.ToString().Split(',');
                    for (int i = 0;i < strings.Length; i++)
                    {
                        cList.Items.Add(strings[i]);
                    }
                }
            }
        }
        public string ctrl_id
        {
            get { return this.myCtrlId; }
            set
            {
                // Changes only the stored id; the control's Name is untouched.
                myCtrlId = value;
            }
        }
        public Control ctrl
        {
            get { return this.myCtrl; }
        }
        //return string representation of the object class...
        public override string ToString()
        {
            // Shows the cached value, so it reflects the last read or write rather than the
            // control's current state.
            return this.size.ToString() + ":" + this.myData;
        }
    }
}
