/*
 * Builds a test page at runtime from a deserialized QRCTCustomTestAPI or QRCTSendSyncAPI. Each
 * constructor calls generateActions, which first runs populateControls to suspend layout, create
 * the WinForms controls and register them in ctrlTable by CtrlID. It then turns every configured
 * action into an ftmAction whose inputs and outputs are bound to those controls or to literal
 * values. Actions are gathered in an ArrayList per trigger control and handed to Actions2Button,
 * Actions2Control_OnEnter or Actions2ComboBox according to the control's type. Actions resolve
 * controls by CtrlID, so controls are built before any action, and a false result makes the
 * constructor throw.
 */
using System;
using System.Windows.Forms;
using System.Collections;
using System.Xml.Serialization;
using System.Diagnostics;

namespace QRCT.GUI
{
	/// <summary>
	/// Test page whose controls and actions are built from a custom API description.
	/// </summary>
	public class CustomTestApi : genericTestApi
	{
		#region CONTROL_CLASS_BASE
		/// <summary>
		/// Defaults used only when the configured Width or Height is zero or less; for example, a
		/// TextBox with Width 0 gets 100 and one with Width 150 keeps 150.
		/// </summary>
		public int CustomTextBoxWidth = 100;
		public int CustomTextBoxHeight = 20;
		public int CustomButtonWidth= 110;
		public int CustomButtonHeight = 20;
		public int CustomComboWidth = 100;
		public int CustomComboHeight = 20;
		public int CustomCheckBoxWidth = 200;
		public int CustomCheckBoxHeight = 20;
		public int CustomLabelWidth = 100;
		public int CustomCheckedListLabel = 80;
		public int CustomCheckedListBoxWidth = 120;
		public int CustomCheckedListBoxHeight = 60;
		#endregion
		private System.ComponentModel.IContainer components;

		/// <summary>
		/// Builds an empty page with no configured controls or actions.
		/// </summary>
		public CustomTestApi()
		{
			InitializeComponent();
		}
		/// <summary>
		/// Used to invoke QMSL API and Process the return.
		/// </summary>
		/// <param name="apiStruct"></param>
		public CustomTestApi(QRCTCustomTestAPI apiStruct)
		{
			// Controls and actions are created before InitializeComponent runs. A false result
			// aborts construction, and the exception message carries the API title.
			if (!generateActions(apiStruct))
			{
				throw new Exception("Fail to create api:" + apiStruct.apiTitle);
			}
			InitializeComponent();		
		}
		public CustomTestApi(QRCTSendSyncAPI apiStruct)
		{
			if (!generateActions(apiStruct))
			{
				throw new Exception("Fail to create api:" + apiStruct.apiTitle);
			}
			InitializeComponent();
		}
		/// <summary>
		/// Sets the page title, suspends layout and creates one WinForms control per configured
		/// entry. Each control is added to ctrlTable under its CtrlID and then to the page. Layout
		/// stays suspended until the calling generateActions reaches ResumeLayout. The result is
		/// true when every entry has a known type or the list is null or empty.
		/// </summary>
		private bool populateControls(QRCTCustomAPI apiStruct)
		{
			bool ret = true;
			this.testApiTitle = apiStruct.apiTitle;
			this.SuspendLayout();
			QRCTCustomControl[] ctrls;
			// Matches the exact runtime type name, so any other QRCTCustomAPI type leaves ctrls
			// null and the page gets no controls while the method still returns true.
			switch(apiStruct.GetType().FullName)
			{
				case "QRCT.GUI.QRCTCustomTestAPI":
					ctrls = ((QRCTCustomTestAPI)apiStruct).controls;
					break;
				case "QRCT.GUI.QRCTSendSyncAPI":
					ctrls = ((QRCTSendSyncAPI)apiStruct).controls;
					break;
				default:
					ctrls = null;
					break;
			}
			if (ctrls != null && ctrls.GetLength(0) > 0)
			{
				foreach (QRCTCustomControl ctrl in ctrls)
				{
					switch(ctrl.GetType().FullName)
					{
						case "QRCT.GUI.QRCTTextBox": // Text Box;
						{
							TextBox theCtrl = new TextBox();
							theCtrl.Name = ctrl.CtrlID;
							theCtrl.Location = new System.Drawing.Point(ctrl.X, ctrl.Y);
							// With X=10 and Width 0 the box spans 10 to 110, so a label placed
							// next to it starts at Left 110.
							if (ctrl.Width > 0)
							{
								theCtrl.Width = ctrl.Width;
							}
							else
							{
								theCtrl.Width = this.CustomTextBoxWidth;
							}
							if (ctrl.Height > 0)
							{
								theCtrl.Height = ctrl.Height;
							}
							else
							{
								theCtrl.Height = this.CustomTextBoxHeight;
							}
							theCtrl.ReadOnly = ((QRCTTextBox)ctrl).ReadOnly;
							theCtrl.Text = ((QRCTTextBox)ctrl).Text;
							if (!string.IsNullOrEmpty(((QRCTTextBox)ctrl).Label))
							{
								Label lbl = new Label();
								lbl.Text = ((QRCTTextBox)ctrl).Label;
								// The label goes at the right edge of the control, on the same top
								// line; its height follows the control's height unless LabelHeight
								// is positive.
								lbl.Left = theCtrl.Left + theCtrl.Width;
								lbl.Top = theCtrl.Top;
								if (((QRCTTextBox)ctrl).LabelWidth > 0)
								{
									lbl.Width = ((QRCTTextBox)ctrl).LabelWidth;
								}
								else
								{
									lbl.Width = CustomLabelWidth;
								}
								if (((QRCTTextBox)ctrl).LabelHeight > 0)
								{
									lbl.Height = ((QRCTTextBox)ctrl).LabelHeight;
								}
								else
								{
									lbl.Height = theCtrl.Height;
								}
								this.Controls.Add(lbl);
							}
							ctrlTable.Add(theCtrl.Name, theCtrl);
							// A null Tag tells generateActions that no action list is attached to
							// this control yet.
							theCtrl.Tag = null;
							this.apiToolTip.SetToolTip(theCtrl, ctrl.ToolTip);
							this.Controls.Add(theCtrl);
							break;
						}
						case "QRCT.GUI.QRCTButton":
						{
							Button theCtrl = new Button();
							theCtrl.Name = ctrl.CtrlID;
							theCtrl.Left = ctrl.X;
							theCtrl.Top = ctrl.Y;
							if (ctrl.Width > 0)
							{
								theCtrl.Width = ctrl.Width;
							}
							else
							{
								theCtrl.Width = this.CustomButtonWidth;
							}
							if (ctrl.Height > 0)
							{
								theCtrl.Height = ctrl.Height;
							}
							else
							{
								theCtrl.Height = this.CustomButtonHeight;
							}
							theCtrl.Text = ((QRCTButton)ctrl).Text;
							ctrlTable.Add(theCtrl.Name, theCtrl);
							theCtrl.Tag = null;
							this.apiToolTip.SetToolTip(theCtrl, ctrl.ToolTip);
							this.Controls.Add(theCtrl);
							break;
						}
						case "QRCT.GUI.QRCTComboBox":
						{
							ComboBox theCtrl = new ComboBox();
							theCtrl.Name = ctrl.CtrlID;
							theCtrl.Left = ctrl.X;
							theCtrl.Top = ctrl.Y;
							if (ctrl.Width > 0)
							{
								theCtrl.Width = ctrl.Width;
							}
							else
							{
								theCtrl.Width = this.CustomComboWidth;
							}
							if (ctrl.Height > 0)
							{
								theCtrl.Height = ctrl.Height;
							}
							else
							{
								theCtrl.Height = this.CustomComboHeight;
							}
							// A DropDownWidth of zero or less leaves the ComboBox's own drop-down
							// width in place.
							if (((QRCTComboBox)ctrl).DropDownWidth > 0)
							{
								theCtrl.DropDownWidth = ((QRCTComboBox)ctrl).DropDownWidth;
							}

							if (!string.IsNullOrEmpty(((QRCTComboBox)ctrl).Label))
							{
								Label lbl = new Label();
								lbl.Text = ((QRCTComboBox)ctrl).Label;
								lbl.Left = theCtrl.Left + theCtrl.Width;
								lbl.Top = theCtrl.Top;
								if (((QRCTComboBox)ctrl).LabelWidth > 0)
								{
									lbl.Width = ((QRCTComboBox)ctrl).LabelWidth;
								}
								else
								{
									lbl.Width = CustomLabelWidth;
								}
								if (((QRCTComboBox)ctrl).LabelHeight > 0)
								{
									lbl.Height = ((QRCTComboBox)ctrl).LabelHeight;
								}
								else
								{
									lbl.Height = theCtrl.Height;
								}
								this.Controls.Add(lbl);
							}
							// DataBind
							ArrayList data = new ArrayList();
							// The configured items are copied into an ArrayList because
							// ComboDataBind takes the list as its data argument.
							data.AddRange(((QRCTComboBox)ctrl).Items);
							this.ComboDataBind(theCtrl, data);
							this.ctrlTable.Add(theCtrl.Name, theCtrl);
							theCtrl.Tag = null;
							this.apiToolTip.SetToolTip(theCtrl, ctrl.ToolTip);
							this.Controls.Add(theCtrl);
							break;
						}
						case "QRCT.GUI.QRCTCheckedListBox":
						{
							CheckedListBox theCtrl = new CheckedListBox();
							theCtrl.Name = ctrl.CtrlID;
							theCtrl.Left = ctrl.X;
							theCtrl.Top = ctrl.Y;
							if (ctrl.Width > 0)
							{
								theCtrl.Width = ctrl.Width;
							}
							else
							{
								theCtrl.Width = this.CustomCheckedListBoxWidth;
							}
							if (ctrl.Height > 0)
							{
								theCtrl.Height = ctrl.Height;
							}
							else
							{
								theCtrl.Height = this.CustomCheckedListBoxHeight;
							}

							if (!string.IsNullOrEmpty(((QRCTCheckedListBox)ctrl).Label))
							{
								Label lbl = new Label();
								lbl.Text = ((QRCTCheckedListBox)ctrl).Label;
								lbl.Left = theCtrl.Left + theCtrl.Width;
								lbl.Top = theCtrl.Top;
								if (((QRCTCheckedListBox)ctrl).LabelWidth > 0)
								{
									lbl.Width = ((QRCTCheckedListBox)ctrl).LabelWidth;
								}
								else
								{
									// The label width falls back to CustomCheckedListLabel (80),
									// not to CustomLabelWidth as the TextBox and ComboBox labels
									// do.
									lbl.Width = CustomCheckedListLabel;
								}
								if (((QRCTCheckedListBox)ctrl).LabelHeight > 0)
								{
									lbl.Height = ((QRCTCheckedListBox)ctrl).LabelHeight;
								}
								else
								{
									lbl.Height = theCtrl.Height;
								}
								this.Controls.Add(lbl);
							}
							// DataBind
							ArrayList data = new ArrayList();
							data.AddRange(((QRCTCheckedListBox)ctrl).Items);
							this.CheckedListDataBind(theCtrl, data);
							this.ctrlTable.Add(theCtrl.Name, theCtrl);
							this.apiToolTip.SetToolTip(theCtrl, ctrl.ToolTip);
							this.Controls.Add(theCtrl);
							break;
						}
						case "QRCT.GUI.QRCTCheckBox":
						{
							CheckBox chkBtn = new CheckBox();
							chkBtn.Name = ctrl.CtrlID;
							chkBtn.Left = ctrl.X;
							chkBtn.Top = ctrl.Y;
							if (ctrl.Width > 0)
							{
								chkBtn.Width = ctrl.Width;
							}
							else
							{
								chkBtn.Width = CustomCheckBoxWidth;
							}
							if (ctrl.Height > 0)
							{
								chkBtn.Height = ctrl.Height;
							}
							else
							{
								chkBtn.Height = CustomCheckBoxHeight;
							}
							chkBtn.Checked = ((QRCTCheckBox)ctrl).Checked;
							chkBtn.Text = ((QRCTCheckBox)ctrl).Text;
							ctrlTable.Add(chkBtn.Name, chkBtn);
							chkBtn.Tag = null;
							this.apiToolTip.SetToolTip(chkBtn, ctrl.ToolTip);
							this.Controls.Add(chkBtn);
							break;
						}
						default:
						{
							// An unknown control type stops the loop with false; controls built
							// before it stay on the page and in ctrlTable.
							frameMain.ftmDebugMsg.GUIError("Unknown Custom Control:" + ctrl.GetType().FullName);
							return false;
						}
					}	
				}
			}
			return ret;
		}

		/// <summary>
		/// Fills the actions list with single action.
		/// Action list including all the invoke with differnt UI parameters.
		/// </summary>
		/// <param name="apiStruct"></param>
		/// <returns></returns>
		public bool generateActions(QRCTSendSyncAPI apiStruct)
		{
			bool ret = true;
			// A false result from populateControls does not stop action creation; it is only
			// carried through to the final return value.
			ret = this.populateControls(apiStruct);

			// Populate actions
			if (apiStruct.actions != null && apiStruct.actions.GetLength(0) > 0)
			{
				foreach (QRCTSendSyncAction act in apiStruct.actions)
				{
					try
					{
						ftmAction theAct = new ftmAction(this);
						// Every SendSync action calls QLIB_SendSync. The timeout (FTM_ULONG) and
						// then the packet length (FTM_SHORT) are always the first two inputs, and
						// configured inputs follow in file order.
						theAct.apiTestName = "QLIB_SendSync";
						theAct.testBriefDesp = act.TestBriefDesp;
						theAct.addInput(new ftmValueData(act.msTimeOut, FTMDATASIZE.FTM_ULONG));
						theAct.addInput(new ftmValueData(act.packetLength, FTMDATASIZE.FTM_SHORT));
						if (act.inputs != null && act.inputs.GetLength(0) > 0)
						{
							foreach (QRCTAPIInput input in act.inputs)
							{
								// An input whose runtime type matches neither case is skipped
								// without a message.
								switch(input.GetType().FullName)
								{
									case "QRCT.GUI.QRCTAPICtrlInput": // the value need to be got from specified control;
										// A ControlInput binds the control itself, not its current
										// text, so what is read depends on ftmCtrlData. A CtrlID
										// with no registered control aborts the whole method with
										// false.
										Control theCtrl = (Control)this.ctrlTable[((QRCTAPICtrlInput)input).ctrl_id];
										if (theCtrl != null)
										{
											ftmCtrlData ctrlData = new ftmCtrlData(theCtrl, input.size);
											theAct.addInput(ctrlData);
										}
										else
										{
											frameMain.ftmDebugMsg.GUIError("Unable to find control:" + ((QRCTAPICtrlInput)input).ctrl_id);
											return false;
										}
										break;
									case "QRCT.GUI.QRCTAPIDataInput":// the value is specified in configuration file;
										ftmValueData dataIn = new ftmValueData(((QRCTAPIDataInput)input).data, input.size);
										theAct.addInput(dataIn);
										break;
								}
							}
						}
						if (act.outputs != null && act.outputs.GetLength(0) > 0)
						{
							foreach (QRCTAPIOutput ret_out in act.outputs)
							{
								switch(ret_out.GetType().FullName)
								{
									case "QRCT.GUI.QRCTAPIStreamByteOut":
										// A byte output with an unknown CtrlID aborts with false.
										Control theCtrl = (Control)this.ctrlTable[((QRCTAPIStreamByteOut)ret_out).ctrl_id];
										if (theCtrl != null)
										{
											ftmCtrlStreamByte ctrlData = new ftmCtrlStreamByte(theCtrl, 
												ret_out.size, ((QRCTAPIStreamByteOut)ret_out).offset);
											theAct.addOutput(ctrlData);
										}
										else
										{
											frameMain.ftmDebugMsg.GUIError("Unable to find control:" + ret_out.ctrl_id);
											return false;
										}
										break;
									case "QRCT.GUI.QRCTAPIStreamBitsOut":
										QRCTAPIStreamBitsOut outData = (QRCTAPIStreamBitsOut)ret_out;
										// A bits output with an unknown CtrlID is only logged, and
										// the action is still created without that output.
										Control theBitsCtrl = (Control)this.ctrlTable[outData.ctrl_id];
										if (theBitsCtrl != null)
										{
											ftmCtrlStreamBits bitsCtrlData = new ftmCtrlStreamBits(theBitsCtrl, 
												outData.size, outData.byteOffset, outData.bitOffset, 
												outData.bitsLength);
											theAct.addOutput(bitsCtrlData);
										}
										else
										{
											frameMain.ftmDebugMsg.GUIError("Unable to find control:" + outData.ctrl_id);
										}
										break;
									default:
										// Other output types are logged and skipped, and the
										// action is kept.
										frameMain.ftmDebugMsg.GUIError("Unknown output type:" + ret_out.GetType().FullName);
										break;
								}
								
							}
						}
						// When no control carries the action's CtrlID, triggerCtrl is null and
						// reading Tag throws; the catch below logs the message and returns false.
						Control triggerCtrl = (Control)ctrlTable[act.ctrl_id];
						// A trigger that already holds an action list gets the new action
						// appended, so one control can run several actions in the order they
						// appear in the file. Only the first action on a control goes through the
						// Actions2 helpers.
						if (triggerCtrl.Tag != null && triggerCtrl.Tag.GetType().FullName == "System.Collections.ArrayList")
						{
							ArrayList actList = (ArrayList)triggerCtrl.Tag;
							actList.Add(theAct);
							triggerCtrl.Tag = actList;
						}
						else
						{
							ArrayList actList = new ArrayList();
							actList.Add(theAct);
							// Only a Button, TextBox or ComboBox can trigger actions; a CheckBox
							// or CheckedListBox named as a trigger fails with false.
							switch(triggerCtrl.GetType().FullName)
							{
								case  "System.Windows.Forms.Button":
									Actions2Button(actList, (System.Windows.Forms.Button)triggerCtrl);
									break;
								case "System.Windows.Forms.TextBox":
									Actions2Control_OnEnter(actList, (System.Windows.Forms.TextBox)triggerCtrl);
									break;
								case "System.Windows.Forms.ComboBox":
									Actions2ComboBox(actList, (System.Windows.Forms.ComboBox)triggerCtrl);
									break;
								default:
									frameMain.ftmDebugMsg.GUIError("Unsupported event trigger:" + triggerCtrl.GetType().FullName);
									return false;
							}
						}
					}
					catch (Exception ex)
					{
						// Any exception while building one action stops processing of the rest and
						// returns false without calling ResumeLayout.
						frameMain.ftmDebugMsg.GUIError("Fail to create action:" + ex.Message);
						return false;
					}
				}
			}
			// Ends the layout suspension started in populateControls; false skips an immediate
			// layout pass.
			this.ResumeLayout(false);
			return ret;
		}
		/// <summary>
		/// Fills the actions list with single action.
		/// Action list including all the invoke with differnt UI parameters.
		/// </summary>
		/// <param name="apiStruct"></param>
		/// <returns></returns>
		public bool generateActions(QRCTCustomTestAPI apiStruct)
		{
			bool ret = true;
			ret = this.populateControls(apiStruct);

			// Populate actions
			if (apiStruct.actions != null && apiStruct.actions.GetLength(0) > 0)
			{
				foreach (QRCTCustomAPIAction act in apiStruct.actions)
				{
					try
					{
						ftmAction theAct = new ftmAction(this);
						// Unlike SendSync, the API name comes from the configuration and no fixed
						// inputs are added ahead of the configured ones.
						theAct.apiTestName = act.TestApiName;
						theAct.testBriefDesp = act.TestBriefDesp;
						if (act.inputs != null && act.inputs.GetLength(0) > 0)
						{
							foreach (QRCTAPIInput input in act.inputs)
							{
								switch(input.GetType().FullName)
								{
									case "QRCT.GUI.QRCTAPICtrlInput": // the value need to be got from specified control;
										Control theCtrl = (Control)this.ctrlTable[((QRCTAPICtrlInput)input).ctrl_id];
										if (theCtrl != null)
										{
											ftmCtrlData ctrlData = new ftmCtrlData(theCtrl, input.size);
											theAct.addInput(ctrlData);
										}
										else
										{
											frameMain.ftmDebugMsg.GUIError("Unable to find control:" + ((QRCTAPICtrlInput)input).ctrl_id);
											return false;
										}
										break;
									case "QRCT.GUI.QRCTAPIDataInput":// the value is specified in configuration file;
										ftmValueData dataIn = new ftmValueData(((QRCTAPIDataInput)input).data, input.size);
										theAct.addInput(dataIn);
										break;
								}
							}
						}
						if (act.outputs != null && act.outputs.GetLength(0) > 0)
						{
							foreach (QRCTAPIOutput ret_out in act.outputs)
							{
								switch(ret_out.GetType().FullName)
								{
									// Only the base QRCTAPIOutput type (ControlOutput) is handled;
									// any other output type is ignored without a message.
									case "QRCT.GUI.QRCTAPIOutput": //Return value should return to a control which name is specified in configuratoin file;
										Control theCtrl = (Control)this.ctrlTable[ret_out.ctrl_id];
										if (theCtrl != null)
										{
											ftmCtrlData ctrlData = new ftmCtrlData(theCtrl, ret_out.size);
											theAct.addOutput(ctrlData);
										}
										else
										{
											frameMain.ftmDebugMsg.GUIError("Unable to find control:" + ret_out.ctrl_id);
											return false;
										}
										break;
								}
							}
						}
						Control triggerCtrl = (Control)ctrlTable[act.ctrl_id];
						// Any non-null Tag is cast to ArrayList; a Tag of another type throws
						// InvalidCastException, which the catch turns into a false result.
						if (triggerCtrl.Tag != null)
						{
							ArrayList actList = (ArrayList)triggerCtrl.Tag;
							actList.Add(theAct);
							triggerCtrl.Tag = actList;
						}
						else
						{
							ArrayList actList = new ArrayList();
							actList.Add(theAct);
							switch(triggerCtrl.GetType().FullName)
							{
								case  "System.Windows.Forms.Button":
									Actions2Button(actList, (System.Windows.Forms.Button)triggerCtrl);
									break;
								case "System.Windows.Forms.TextBox":
									Actions2Control_OnEnter(actList, (System.Windows.Forms.TextBox)triggerCtrl);
									break;
								case "System.Windows.Forms.ComboBox":
									Actions2ComboBox(actList, (System.Windows.Forms.ComboBox)triggerCtrl);
									break;
								default:
									frameMain.ftmDebugMsg.GUIError("Unsupported event trigger:" + triggerCtrl.GetType().FullName);
									return false;
							}
						}
					}
					catch (Exception ex)
					{
						frameMain.ftmDebugMsg.GUIError("Fail to create action:" + ex.Message);
						return false;
					}
				}
			}
			this.ResumeLayout(false);
			return ret;
		}
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			// The components container is disposed only on explicit disposal, not during
			// finalization.
			if (disposing)
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.BackColor = System.Drawing.SystemColors.Control;
			this.Name = "CustomTestApi";
		}
	}
}
