/*
 * Serves as a base user control for test pages that each turn user input into one or more
 * ftmAction calls through QMSL_CommandCenter. Subclasses attach ArrayLists of actions to buttons,
 * combo boxes or other controls through their Tag. The shared handlers read that Tag back and run
 * executeActions, which stops at the first failed action and reports failures through
 * frameMain.ftmDebugMsg. Default values are kept in one of two places: in ctrlList, filled by
 * AddControl and restored by loadDefaultValues_V2, or in ctrlTable, with each default in its
 * control's Tag, restored by loadDefaultValues. The rest are input helpers: key filters, a range
 * check on leave, a file picker, combo and checked-list binding, and saving or loading combo items
 * as text lines.
 */
using System;
using System.Collections;
using System.Timers;
using System.Windows.Forms;
using System.IO;
using QRCT.GUI;

using ELBERIA.QMSL_CommandCenter;


using System.Text.RegularExpressions;
using System.Globalization;

namespace QRCT.GUI
{
    public class genericTestApi : System.Windows.Forms.UserControl
    {
        /// <summary>
        /// Pairs a registered control with the value loadDefaultValues_V2 restores into it; the
        /// runtime type of that value decides how it is applied.
        /// </summary>
        protected struct ctrlInfoStruct
        {
            public System.Windows.Forms.Control ctrl;
            public object defaultValue;
        }
        /// <summary>
        /// Held in a browse button's Tag so OpenFileDialog knows which text box receives the chosen
        /// path and how to set up the dialog.
        /// </summary>
        protected struct OPEN_EXIST_FILE_STRUCT
        {
            public System.Windows.Forms.TextBox txtBox;
            public string filter;
            public string path;
            public bool checkFileExists;
        }
        public string testApiTitle;// need override
        public System.Windows.Forms.ToolTip apiToolTip;
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Controls whose Tag holds their default value; only its values are read here, by
        /// loadDefaultValues.
        /// </summary>
        public Hashtable ctrlTable;
        /// <summary>
        /// ctrlInfoStruct entries added by AddControl, kept in registration order and read by
        /// loadDefaultValues_V2.
        /// </summary>
        protected System.Collections.ArrayList ctrlList;
        public genericTestApi()
        {
            this.InitializeComponent();
            this.ctrlTable = new Hashtable();
            this.ctrlList = new System.Collections.ArrayList();
        }
        /// <summary>
        /// Does nothing here; subclasses override it to release whatever their page holds.
        /// </summary>
        public virtual void Close()
        {
            // child class need to override this function
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Disposing the container also disposes apiToolTip, which InitializeComponent
            // registered in it.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.apiToolTip = new System.Windows.Forms.ToolTip(this.components);
            this.apiToolTip.Active = true;
            this.AutoScroll = true;
            this.Name = "genericTestApi";
            this.Size = new System.Drawing.Size(256, 222);

        }
        /// <summary>
        /// Passes a null toolTip through, so no tooltip text is set.
        /// </summary>
        protected void AddControl(Control ctrl, object defaultValue)
        {
            AddControl(ctrl, defaultValue, null);
        }

        protected void AddControl(Control ctrl, object defaultValue, String toolTip)
        {            
            // Controls with a null default are not recorded, so loadDefaultValues_V2 never resets
            // them, a CheckedListBox included; the tooltip is set either way.
            ctrlInfoStruct cis = new ctrlInfoStruct();
            String fullName = ctrl.GetType().FullName;
            cis.ctrl = ctrl;
            if (defaultValue != null)
            {
                cis.defaultValue = defaultValue;
                this.ctrlList.Add(cis);
            }
            this.apiToolTip.SetToolTip(ctrl, toolTip); 
        }
        protected void Actions2Control_OnEnter(ArrayList actions, Control ctrl)
        {
            String fullName = ctrl.GetType().FullName;
            // actOnEnter_KeyPress reads the actions from Tag, so this replaces anything stored
            // there before, such as a default value used by loadDefaultValues.
            ctrl.Tag = actions;
            ctrl.KeyPress += new KeyPressEventHandler(this.actOnEnter_KeyPress);
        }
        protected void Actions2Button(ArrayList actions, System.Windows.Forms.Button bn)
        {
            string toolTip;
            int i;
            ftmAction action;

            toolTip = "";

            bn.Tag = actions;
            for (i = 0; i < actions.Count; i++)
            {
                action = (ftmAction)actions[i];
                // Descriptions are joined with no separator, so two actions described as "A" and
                // "B" give the tooltip "AB".
                toolTip += action.testBriefDesp;
            }
            apiToolTip.SetToolTip(bn, toolTip);
            // Removing before adding keeps one subscription per handler even when this is called
            // again for the same button; removing a handler that was never attached does nothing.
            bn.Click -= new EventHandler(bn_OnClick);
            bn.KeyPress -= new KeyPressEventHandler(actOnEnter_KeyPress);
            bn.Click += new EventHandler(bn_OnClick);
            bn.KeyPress += new KeyPressEventHandler(actOnEnter_KeyPress);
        }
        protected void Actions2ComboBox(ArrayList actions, ComboBox cbo)
        {
            String toolTip;
            int i;
            ftmAction action;

            toolTip = "";

            cbo.Tag = actions;
            for (i = 0; i < actions.Count; i++)
            {
                action = (ftmAction)actions[i];
                toolTip += action.testBriefDesp;
            }
            apiToolTip.SetToolTip(cbo, toolTip);
            // Any change of selection runs the actions, not only one made by the user.
            cbo.SelectedIndexChanged += new EventHandler(cboBox_SelectedIndexChanged);
        }
        protected void bn_OnClick(object sender, System.EventArgs e)
        {
            System.Windows.Forms.Button bn;
            ArrayList actions;
            bn = (System.Windows.Forms.Button)sender;
            actions = (ArrayList)bn.Tag;
            this.executeActions(actions);

        }
        protected void cboBox_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            ComboBox cbo;
            ArrayList actions;
            cbo = (ComboBox)sender;
            // With ComboDataBind, SelectedValue is the selected item's valueMember, so an entry
            // whose value is null or empty acts as a placeholder that triggers nothing.
            if (cbo.SelectedValue == null || cbo.SelectedValue.ToString().Length == 0)
                return; // ignore the first null element
            actions = (ArrayList)cbo.Tag;
            this.executeActions(actions);
        }
        protected void actOnEnter_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
        {
            Control ctrl;
            ArrayList actions;
            // Only the Enter key runs the actions; other keys pass on untouched.
            if (e.KeyChar == '\r') // enter is pressed
            {
                ctrl = (Control)sender;
                actions = (ArrayList)ctrl.Tag;
                this.executeActions(actions);

            }
        }

        /// <summary>
        /// Runs the actions in order and returns true only if every one succeeded; an empty list
        /// returns true. One command center serves all actions and is reset before each, so one
        /// action's parameters never carry into the next. For each action, generateInputParam fills
        /// the parameters and APICall runs the named call. A nonzero return counts as success, and
        /// the outputs are then read back into the page. The loop stops at the first failure: with
        /// three actions where the second fails, the third never runs.
        /// </summary>
        protected bool executeActions(ArrayList actions)
        {
            byte retVal;
            bool result = true;
            int i;
            ftmAction testAction;
            QMSL_CommandCenter qmscl = new QMSL_CommandCenter();

            for (i = 0; i < actions.Count && result != false; i++)
            {
                testAction = (ftmAction)actions[i];
                try
                {
                    qmscl.Reset();
                    result = testAction.generateInputParam(qmscl);


                    if(result == true)
                    {  
                        retVal = qmscl.APICall(testAction.apiTestName);
                    }
                    else 
                    {
                        retVal = 0; // set to 0 ; same as QMSL fail code
                    }

                    // Zero arrives here both when the call failed and when generateInputParam
                    // refused its input, so both cases clear the outputs and log the same message.
                    if (retVal != 0)
                    {
                        // QLIB_SendSync outputs are read back through their own method.
                        if (testAction.apiTestName == "QLIB_SendSync")
                        { 
                            result = testAction.updateSendSyncOutput(qmscl);
                        }
                        else
                        {
                            result = testAction.updateOutput(qmscl);
                        }
                    }
                    else
                    {

                        testAction.clearOutput();
                        frameMain.ftmDebugMsg.GUIError(testAction.apiTestName + " Failed.\n");
                        result = false;
                    }

                }
                catch (Exception ex)
                {
                    // An exception from any step is logged with the call name and ends the run
                    // like a failed call.
                    frameMain.ftmDebugMsg.GUIError(testAction.apiTestName + " Failed :" + ex.Message + "\n");
                    result = false;

                }

            }
            qmscl = null; // set to null, let garbage collector release it.
            return result;
        }
        protected void digitOnly_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
        {
            // Control characters such as Backspace stay allowed so the text can still be edited.
            if (Char.IsDigit(e.KeyChar) == false && Char.IsControl(e.KeyChar) == false)
            {
                e.Handled = true;
            }
            // else allow digit or edit
        }
        // handle the "-" should be only at first 
        protected void integerOnly_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
        {
            // Despite its name, handled true here means the key is let through; false ends up
            // setting e.Handled and swallowing the key.
            bool handled = false;
            Control ctrl = (Control)sender;
            // Minus toggles the sign of the whole value instead of being typed: "12" becomes
            // "-12", pressing again gives "12", and the key itself is swallowed. If the text is
            // not already an integer, for example when it is empty, the minus is typed normally,
            // so "-" can start a new number.
            if (e.KeyChar == '-')
            {
                Regex re = new Regex("^-[0-9]+$|^[0-9]+$");
                if (re.IsMatch(ctrl.Text))
                {
                    int value;
                    if (Int32.TryParse(ctrl.Text, NumberStyles.AllowLeadingSign, CultureInfo.InvariantCulture, out value))
                    {
                        value = -1 * value;
                        ctrl.Text = value.ToString();
                    }
                }
                else
                {
                    handled = true;
                }
            }
            // Digits pass; any key that is neither a digit nor a minus is swallowed.
            if (Char.IsDigit(e.KeyChar) == true)
            {
                handled = true;
            }
            if (handled == false)
            {
                e.Handled = true;
            }
        }
        /// <summary>
        /// The sending button's Tag must hold an OPEN_EXIST_FILE_STRUCT, otherwise the cast in
        /// OpenFileDialog throws.
        /// </summary>
        protected void OpenExistFile_OnClick(object sender, System.EventArgs e)
        {
            this.OpenFileDialog(sender);
        }
        protected void OpenFileDialog(object sender)
        {
            System.Windows.Forms.Button bn;
            OPEN_EXIST_FILE_STRUCT ofes;
            System.Windows.Forms.TextBox txtBox;
            System.Windows.Forms.OpenFileDialog openFileDialog;
            bn = (System.Windows.Forms.Button)sender;
            ofes = (OPEN_EXIST_FILE_STRUCT)bn.Tag;
            txtBox = ofes.txtBox;
            openFileDialog = new System.Windows.Forms.OpenFileDialog();
            openFileDialog.Filter = ofes.filter;
            openFileDialog.InitialDirectory = ofes.path;
            openFileDialog.CheckFileExists = ofes.checkFileExists;
            // Cancelling leaves the text box as it was.
            if (openFileDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                txtBox.Text = openFileDialog.FileName;
            }
        }

        protected void ComboDataBind(System.Windows.Forms.ComboBox cbo, ArrayList dArray)
        {
            // Binding a copy means later Add or Remove calls on dArray do not change the list the
            // combo box is bound to; the items themselves are shared.
            ArrayList cboItems = new ArrayList(dArray);

            // Items are expected to expose members named valueMember and displayMember;
            // SelectedValue then returns valueMember, which cboBox_SelectedIndexChanged checks.
            cbo.ValueMember = "valueMember";
            cbo.DisplayMember = "displayMember";
            cbo.DataSource = cboItems;
        }
        protected void CheckedListDataBind(System.Windows.Forms.CheckedListBox cBox, ArrayList iArray)
        {
            // Items are appended to whatever the list box already holds, and each is checked or
            // not according to its own itemChecked flag.
            ArrayList cItems = new ArrayList(iArray);

            try
            {
                foreach (CFtmCheckedListItem item in cItems)
                {
                    if (item.itemChecked == true)
                    {
                        cBox.Items.Add(item, CheckState.Checked);
                    }
                    else
                    {
                        cBox.Items.Add(item, CheckState.Unchecked);
                    }
                }
            }
            catch (Exception ex)
            {
                // Items added before the failing one stay in the list.
                frameMain.ftmDebugMsg.GUIError("Fail to init CheckedListBox " +
                    cBox.Name + ":" + ex.Message);
            }
        }


        /// <summary>
        /// Each control type is matched by exact type name, so a subclass of TextBox, for example,
        /// is not reset. A TextBox default is a String, a ComboBox default an index and a CheckBox
        /// default a Boolean; a control whose default has another type is skipped silently.
        /// </summary>
        protected void loadDefaultValues_V2()// reload default value
        {
            String ctrlFullName, tagFullName;
            CheckedListBox cBox;
            int i;

            foreach(ctrlInfoStruct cis in this.ctrlList)
            {
                if (cis.ctrl != null && cis.defaultValue != null)
                {
                    ctrlFullName = cis.ctrl.GetType().FullName;
                    tagFullName = cis.defaultValue.GetType().FullName;
                    if (ctrlFullName == "System.Windows.Forms.TextBox" & tagFullName == "System.String")
                    {
                        cis.ctrl.Text = (String)cis.defaultValue;
                    }
                    else if (ctrlFullName == "System.Windows.Forms.ComboBox" && tagFullName == "System.Int32")
                    {
                        ComboBox cbo = (ComboBox)cis.ctrl;
                        // With three items, defaults 0 to 2 are applied, while 3 is reported as an
                        // invalid index and the selection stays unchanged.
                        if (cbo.Items.Count > (int)cis.defaultValue)
                        {
                            cbo.SelectedIndex = (int)cis.defaultValue;
                        }
                        else
                        {
                            frameMain.ftmDebugMsg.GUIError(cis.ctrl.Name + ":Invalid Index " + cis.defaultValue);
                        }

                    }
                    else if (ctrlFullName == "System.Windows.Forms.CheckBox" && tagFullName == "System.Boolean")
                    {
                        ((CheckBox)cis.ctrl).Checked = (Boolean)cis.defaultValue;
                    }
                    else if (ctrlFullName == "System.Windows.Forms.NumericUpDown")
                    {
                        Decimal value;
                        // Going through the string lets an integer default work as well as a
                        // decimal one: an int 5 becomes 5m.
                        value = Convert.ToDecimal(cis.defaultValue.ToString());
                        ((NumericUpDown)cis.ctrl).Value = value;
                    }
                }
                // A CheckedListBox is reset from each item's own itemChecked flag, not from
                // defaultValue, though it still needs a non-null default to be in ctrlList.
                if (cis.ctrl != null && cis.ctrl.GetType().FullName == "System.Windows.Forms.CheckedListBox")
                {
                    cBox = (CheckedListBox)cis.ctrl;
                    for (i = 0; i < cBox.Items.Count; i++)
                    {
                        if (((CFtmCheckedListItem)cBox.Items[i]).itemChecked == true)
                        {
                            cBox.SetItemCheckState(i, CheckState.Checked);
                        }
                        else
                        {
                            cBox.SetItemCheckState(i, CheckState.Unchecked);
                        }
                    }
                }

            }


        }

        /// <summary>
        /// Uses the same restore rules as loadDefaultValues_V2, but each default lives in its
        /// control's Tag. A Tag holding an action list or file-dialog settings therefore matches no
        /// branch and is left alone. The NumericUpDown case unboxes the Tag directly, so there it
        /// must be a Decimal.
        /// </summary>
        protected void loadDefaultValues()// reload default value
        {
            String ctrlFullName, tagFullName;
            Control ctrl;
            CheckedListBox cBox;
            int i;
            foreach (Control ctrltemp in ctrlTable.Values)
            {
                ctrl = (Control)ctrltemp;
                if (ctrl != null && ctrl.Tag != null)
                {
                    ctrlFullName = ctrl.GetType().FullName;
                    tagFullName = ctrl.Tag.GetType().FullName;
                    if (ctrlFullName == "System.Windows.Forms.TextBox" & tagFullName == "System.String")
                    {
                        ctrl.Text = (String)ctrl.Tag;
                    }
                    else if (ctrlFullName == "System.Windows.Forms.ComboBox" && tagFullName == "System.Int32")
                    {
                        ComboBox cbo = (ComboBox)ctrl;
                        if (cbo.Items.Count > (int)ctrl.Tag)
                        {
                            cbo.SelectedIndex = (int)ctrl.Tag;
                        }
                        else
                        {
                            frameMain.ftmDebugMsg.GUIError(ctrl.Name + ":Invalid Index " + ctrl.Tag);
                        }

                    }
                    else if (ctrlFullName == "System.Windows.Forms.CheckBox" && tagFullName == "System.Boolean")
                    {
                        ((CheckBox)ctrl).Checked = (Boolean)ctrl.Tag;
                    }
                    else if (ctrlFullName == "System.Windows.Forms.NumericUpDown")
                    {
                        ((NumericUpDown)ctrl).Value = (Decimal)ctrl.Tag;
                    }
                }
                if (ctrl != null && ctrl.GetType().FullName == "System.Windows.Forms.CheckedListBox")
                {
                    cBox = (CheckedListBox)ctrl;
                    for (i = 0; i < cBox.Items.Count; i++)
                    {
                        if (((CFtmCheckedListItem)cBox.Items[i]).itemChecked == true)
                        {
                            cBox.SetItemCheckState(i, CheckState.Checked);
                        }
                        else
                        {
                            cBox.SetItemCheckState(i, CheckState.Unchecked);
                        }
                    }
                }

            }


        }
        /// <summary>
        /// Has the EventHandler signature so a subclass can attach it to its Load event and restore
        /// defaults when the page first appears.
        /// </summary>
        protected void loadDefaultValues_Load(object sender, System.EventArgs e)
        {
            this.loadDefaultValues();// reload default value
        }
        protected void loadDefaultValues_Load_V2(object sender, System.EventArgs e)
        {
            this.loadDefaultValues_V2();// reload default value
        }
        /// <summary>
        /// Appends one pair per integer from minValue to maxValue inclusive, each showing the
        /// number as text and carrying it as its value: 1 to 3 adds "1", "2" and "3". Nothing is
        /// added when minValue is greater than maxValue, and the array is not cleared first.
        /// </summary>
        protected void loadNumberSequenceIntoArraylist(int minValue, int maxValue, ArrayList array)
        {
            int i;
            CFtmDataPair cdp;
            for (i = minValue; i <= maxValue; i++)
            {
                cdp = new CFtmDataPair(Convert.ToString(i), i);
                array.Add(cdp);
            }

        }

        /// <summary>
        /// Writes one line per item using each item's ToString and replaces any existing file;
        /// loadComboBoxItemsFromFile reads that format back as plain strings.
        /// </summary>
        protected void saveComboBoxItemsToFile(System.Windows.Forms.ComboBox cb, String file)
        {
            TextWriter tw = null;

            try
            {
                tw = new StreamWriter(file);
                foreach (Object o in cb.Items)
                {
                    tw.WriteLine(o.ToString());
                }
            }
            catch (Exception ex)
            {
                frameMain.ftmDebugMsg.GUIError("Failed to save the combo box items to a file: " + ex.Message);
            }
            finally
            {
                if (tw != null)
                {
                    // Closing in finally releases the file even when a write fails partway, which
                    // leaves a partial file.
                    tw.Close();
                }
            }
        }

        protected void loadComboBoxItemsFromFile(System.Windows.Forms.ComboBox cb, String file)
        {
            String line = "";
            TextReader tr = null;
            // A missing file is not an error: the combo box keeps its current items.
            if (System.IO.File.Exists(file) == true)
            {
                try
                {
                    tr = new StreamReader(file);
                    // Existing items are dropped before reading, so the file's lines replace them
                    // rather than add to them.
                    cb.Items.Clear();

                    // BeginUpdate stops the combo box from redrawing for each line added.
                    cb.BeginUpdate();
                    while ((line = tr.ReadLine()) != null)
                    {
                        cb.Items.Add(line);
                    }
                    cb.EndUpdate();
                }
                catch (Exception ex)
                {
                    frameMain.ftmDebugMsg.GUIError("Failed to load commands from file " + file + " : " + ex.Message);
                }
                finally
                {
                    if (tr != null)
                    {
                        tr.Close();
                    }
                }
            }
        }


        /// <summary>
        /// Enter on the reload button restores the ctrlList defaults through loadDefaultValues_V2.
        /// </summary>
        protected void bnReloadDefaults_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
        {
            if (e.KeyChar == '\r') // enter is pressed
            {
                this.loadDefaultValues_V2();
            }
        }

        // implement a leave event handler, where obj is restricted to textboxs, etc
        // min and max are limits
        // if value is outside min and max, then set to the nearest limit
        // if the input text box was empty or invalid, set to lower limit
        protected void textBoxRangeCheck_OnLeave(Object sender, System.EventArgs e, long min, long max)
        {

            // The extra min and max parameters mean this cannot be attached to Leave directly; it
            // must be called from a handler that supplies the limits.
            bool valid = false;
            long value;
            Control ctrl = (Control)sender;

            String error = ("Invalid Input: Value was outside allowable range ( min = " + min.ToString() + ", max = " + max.ToString() + " ).");


            try
            {
                // With min 0 and max 255, "300" becomes "255", "-4" becomes "0" and "12" is kept.
                // Text that is not a number, an empty box included, throws FormatException and is
                // set to min. A number too large for a long throws OverflowException and is also
                // set to min, even though it lies above max.
                value = Convert.ToInt64(ctrl.Text);
                if (value < min)
                {
                    ctrl.Text = min.ToString();
                    error += " Setting value to min.";
                }
                else if (value > max)
                {
                    ctrl.Text = max.ToString();
                    error += " Setting value to max.";
                }
                else
                {
                    valid = true;
                }
            }
            catch (ArgumentNullException)
            {
                ctrl.Text = min.ToString();
                error += " Setting value to min.";
            }
            catch (FormatException)
            {
                ctrl.Text = min.ToString();
                error += " Setting value to min.";
            }
            catch (OverflowException)
            {
                ctrl.Text = min.ToString();
                error += " Setting value to min.";
            }    

            // A message is logged only when the text was changed.
            if (!valid)
            {
                frameMain.ftmDebugMsg.GUIError(error);
            }
        }
    }
}
