using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Controls;
using System.Windows.Input;
using RALNOZA.QRCT.ModuleLib.Constants;
using RALNOZA.QRCT.ModuleLib.Logs;
using RALNOZA.QRCT.ModuleLib.Targets;

namespace RALNOZA.QRCT.CustomXML.Legacy
{
    /// <summary>
    /// Base class for any generic test API. 
    /// </summary>
    /// <remarks>
    /// This class can be used to test a single API that the target supports.
    ///		
    ///			while the generidApiTest can be used as the template for developing other test panel.
    /// </remarks>
    public class genericTestApi : UserControl
    {
        #region Private Members

        private System.ComponentModel.IContainer components;

        #endregion

        #region Internal Members

        /// <summary>
        /// Title for this test API. 
        /// </summary>
        public string testApiTitle;

        /// <summary>
        /// Tool tip for the given test AP
        /// </summary>
        public ToolTip apiToolTip;

        /// <summary>
        /// Map control object with HashTable.

        /// </summary>
        public Hashtable ctrlTable;

        /// <summary>
        /// Control array
        /// </summary>
        protected ArrayList ctrlList;

        #endregion

        /// <summary>
        /// Constructor: init member variables
        /// </summary>
        public genericTestApi()
        {
			InitializeComponent();

            ctrlTable = new Hashtable();
            ctrlList = new ArrayList();
        }

        #region Component Designer generated code
		
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            apiToolTip = new ToolTip();
            apiToolTip.IsEnabled = true;
            Name = "genericTestApi";
            Height = 222;
            Width = 256;
                }
        #endregion

        /// <summary>
        /// Helper function. Set action list to given control and register action event.
        /// </summary>
        /// <param name="actions">Action list that needs to be executed when the control has event</param>
        /// <param name="ctrl">Control that is associated with the action list. </param>
        /// <remarks>
        /// When the Enter key is pressed in the control, actions will be carried out.
        /// </remarks>
        protected void Actions2Control_OnEnter(ArrayList actions, Control ctrl)
        {
            String ctrlName = ctrl.GetType().FullName;
            ctrl.Tag = actions;
            // The handler is added without being removed first, so calling this twice on one
            // control runs the actions twice per Enter.
            ctrl.KeyDown += new KeyEventHandler(actOnEnter_KeyPress);
        }
		
        /// <summary>
        /// Helper function. Set action list to given Button and register action event.
        /// </summary>
        /// <param name="actions">Action list that needs to be executed when the button is clicked</param>
        /// <param name="bn">Button that is associated with the action list. </param>
        protected void Actions2Button(ArrayList actions, Button bn)
        {
			// The action list is stored in Tag, and the handlers read it back from there, so Tag
			// must hold an ArrayList of ftmAction.
			bn.Tag = actions;
			string toolTip = "";
			for (int i = 0; i < actions.Count; i++)
            {
				// Descriptions are joined with no separator between them.
				toolTip = toolTip + ((ftmAction)actions[i]).testBriefDesp;
            } // end for		   
			bn.ToolTip = toolTip;		    
		    // Handlers are removed before they are added, so binding the same button again does
		    // not make one click run the actions twice.
		    bn.Click -= bn_OnClick;
			bn.KeyDown -= new KeyEventHandler(actOnEnter_KeyPress);
		    bn.Click += bn_OnClick;
			bn.KeyDown += new KeyEventHandler(actOnEnter_KeyPress);
        }  // end Action2Button
		
        /// <summary>
        /// Helper function. Set action list to given ComboBox and register action event.
        /// </summary>
        /// <param name="actions">Action list that needs to be executed when the ComboBox is selected</param>
        /// <param name="cbo">ComboBox that is associated with the action list. </param>
        protected void Actions2ComboBox(ArrayList actions, ComboBox cbo)
        {
			cbo.Tag = actions;
			string toolTip = "";
			for (int i = 0; i < actions.Count; i++)
            {
				toolTip = toolTip + ((ftmAction)actions[i]).testBriefDesp;
            } // end for
			cbo.ToolTip = toolTip;
			// Unlike Actions2Button, this subscribes without removing first, so binding the same
			// ComboBox twice runs the actions twice per selection.
			cbo.SelectionChanged += cboBox_SelectedIndexChanged;
        }  // end Action2ComboBox

        /// <summary>
        /// Helper function. Excute the action list that is associated with the button.
        /// </summary>
        /// <param name="sender">button</param>
        /// <param name="e">The e<see cref="EventArgs"/></param>
        ///	<remarks>
        ///	Event handler for button OnClick. 
        ///	Perform the action list that associated with the given button.
        /// </remarks>
        protected void bn_OnClick(Object sender, EventArgs e)
        {
			ArrayList actions = (ArrayList)((Button)sender).Tag;
			executeActions(actions);
        }
		
        /// <summary>
        /// Helper function. Excute the action list that is associated with the combbox.
        /// </summary>
        /// <param name="sender">combobox</param>
        /// <param name="e">The e<see cref="System.EventArgs"/></param>
        /// <remarks>
        /// Event handler for ComboBox SelectedIndexChanged. 
        /// Perform the action list that associated with the given combobox.
		/// Note that the first element in the combbox (ie. "Select command") is a dummy element. 
		///	Selecting this element will not perform any actions. 
        /// </remarks>
        protected void cboBox_SelectedIndexChanged(Object sender, SelectionChangedEventArgs e)
        {
     		ComboBox cbo = (ComboBox)sender;
			// An empty SelectedValue string, such as the first dummy entry, runs nothing. A null
			// SelectedValue also runs nothing.
			if (cbo.SelectedValue != null && cbo.SelectedValue.ToString().Length != 0)
            {
                ArrayList actions = (ArrayList)cbo.Tag;
					executeActions(actions);
            } // end if
        } // end cboBox_SelectedIndexChanged
	
		/// <summary>
		/// Helper function. Perform the action list.
		///	Continue to excute until an error occurred
		/// </summary>
        /// <param name="sender">control</param>
        /// <param name="e">The e<see cref="KeyEventArgs"/></param>
        ///	<remarks>
		///	Event handler for any control OnEnter. 
		///	Perform the action list that associated with the given control.
        /// </remarks>
        protected void actOnEnter_KeyPress(Object sender, KeyEventArgs e)
        {		
			// Only the Return key triggers the actions; every other key is ignored.
			if (e.Key  == Key.Return)
            {
				// The sender must be a Control whose Tag was set by one of the Actions2 helpers.
				ArrayList actions = (ArrayList) ((Control)sender).Tag;
				executeActions(actions);
            }  // end if
        }  // end actOnEnter_KeyPress

        /// <summary>
        /// Runs each action in list order and stops after the first one that fails, so later
        /// actions never see a device left in an unknown state. Returns false if any action failed,
        /// true if all succeeded; an empty list returns true without touching the device.
        /// </summary>
        protected bool executeActions(ArrayList actions)
        {
            var bResult = true;
			byte ret;
			// The loop condition checks bResult, so a failure in action i ends the loop before
			// action i+1 starts. The non-short-circuit '&' makes no difference here because both
			// sides are plain bools.
			for (int i = 0; (i < actions.Count) & bResult; i++)
            {
				ftmAction anAct = (ftmAction)actions[i];			
                try
                {					
                    // The target is reset before every action, not once per list, so each call
                    // starts from the same state.
                    TargetFactory.Target.MSMMDMTarget.Reset();
                    IList<object> outputList = new List<object>();

                    // The result of generateInputParam is kept here but only checked after the
                    // length test below. If input generation fails, CallAPI is skipped and ret is
                    // set to 0, which sends the action down the failure path.
                    bResult = anAct.generateInputParam();
                    // InputProperty[1] is read only for QLIB_SendSync, which needs at least
                    // two input properties. With fewer, the index throws and the catch block logs
                    // it as a failure.
                    var strLength = anAct.apiTestName == "QLIB_SendSync" ? anAct.InputProperty[1].ToString() : string.Empty;
                    var strByteSize = anAct.getInputByteSize().ToString();

                    // For QLIB_SendSync, the declared packet length must equal the number of input
                    // bytes, compared as strings. For example, "5" against a byte size of 5
                    // passes. All other APIs skip this check.
                    if (anAct.apiTestName != "QLIB_SendSync" || strLength.Equals(strByteSize))
                    {
                        anAct.generateOutputParam();
                        if (bResult)
                        {
                            string responseCmdCode = string.Empty;
                            string responsePacket = string.Empty;
                            outputList = anAct.OutputProperty;
                            // CallAPI may replace outputList through the ref parameter. Its return
                            // value is treated as success when it is nonzero and as failure when
                            // it is zero.
                            ret = TargetFactory.Target.MSMMDMTarget.CallAPI(anAct.apiTestName,
																				  anAct.InputProperty,
																				  anAct.Input,
																				  ref outputList,
																				  anAct.Output,
																				  ref responseCmdCode,
																				  ref responsePacket,
                                                                                  anAct.apiTestName == "QLIB_SendSync",
                                                                                    false,
                                                                                    false,
                                                                                    false);
						                                        
                        }
                        else
                            ret = 0;

                        if (ret != 0)
                        {
                            // SendSync output is parsed differently from other outputs, so the two
                            // updates must not be swapped.
                            if (anAct.apiTestName == "QLIB_SendSync")
                            {
                                bResult = anAct.updateSendSyncOutput(outputList.ToList());
                            }
                            else
                            {
                                bResult = anAct.updateOutput(outputList.ToList());
                            }
                        } // end if 
                        else
                        {
                            // On failure, output and input text are cleared so that stale values
                            // from an earlier run are not shown next to the error.
                            anAct.clearOutput();
                            anAct.clearInputText();
                            LoggerFactory.Logger.LogMessage(anAct.apiTestName + " Failed.\n", LogCategory.Error);                           
                            bResult = false;
                        }
                    }
                    else
                    {
                        LoggerFactory.Logger.LogMessage(string.Format(anAct.apiTestName + " Failed: PacketLength '{0}' does not match with number of input bytes '{1}'.\n", strLength, strByteSize), LogCategory.Error);
                        bResult = false;
                    } // end else
                } // end try
				catch(Exception ex)
                {
                   // Any exception from one action is logged and stops the list without escaping
                   // the event handler.
                   anAct.clearOutput();
                   anAct.clearInputText();
                   LoggerFactory.Logger.LogMessage(anAct.apiTestName + " Failed :" + ex.Message + "\n", LogCategory.Error);
                   bResult = false;
                } // end catch

            } // end for
            return bResult;
        }  // end executeActions

        
        #region Helper function
		
        /// <summary>
        /// Helper Function. Set the given data array in the combobox (ABCD)
        ///  Select A upon return
        /// </summary>
        /// <param name="cbo">Initialized Combobox</param>
        /// <param name="dArray">Array of FTDCombboItem</param>
        protected void ComboDataBind(ComboBox cbo , ArrayList dArray)
        {
            // Set the member names that will be displayed.    
            ArrayList dataArr = new ArrayList(dArray);
            // These paths are property names, so the items in dArray must expose valueMember and
            // displayMember.
            cbo.SelectedValuePath = "valueMember";
            cbo.DisplayMemberPath = "displayMember";
            cbo.ItemsSource = dataArr;
            // dataArr is never null at this point, so '?.' does not guard the empty case. An empty
            // dArray throws on the index [0].
            cbo.SelectedItem = dataArr?[0];
        }
        
        protected void CheckedListDataBind(ListBox cBox, ArrayList iArray)
        {
            // The list is copied, so later changes to iArray do not affect this loop.
            ArrayList dataArr = new ArrayList(iArray);
            try
            {
                // Each item is cast to CFtmCheckedListItem; the first item of a different type
                // throws and is logged with the control's name.
                foreach (object obj in dataArr)
                {
                    var item = (CFtmCheckedListItem)obj;
                }
            } // end try
            catch(Exception ex)
            {
                LoggerFactory.Logger.LogMessage("Fail to init CheckedListBox " + cBox.Name + ":" + ex.Message, LogCategory.Error);
            } // end catch
        }
		#endregion
	}
}
