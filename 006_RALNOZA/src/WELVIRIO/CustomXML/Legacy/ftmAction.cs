/*
 * Gathers a named test call's input and output values, each bound to a UI control or held as a
 * plain value, and turns them into typed parameter lists. generateInputParam and
 * generateOutputParam convert each entry's data by its size tag into InputProperty and
 * OutputProperty and log the call as name(args). Each of them clears its list first, so it must
 * run before that list is read. After the call, updateOutput or updateSendSyncOutput write the
 * returned values back to the output controls by position, and the clear methods reset control
 * state.
 */
using System;
using System.Collections;
using System.Windows.Controls;
using System.Runtime.InteropServices;
using RALNOZA.WPF.Controls;
using RALNOZA.WPF.Controls.CustomControls;
using System.Collections.Generic;
using RALNOZA.QRCT.ModuleLib.Logs;

namespace RALNOZA.QRCT.CustomXML.Legacy
{
    public class ftmAction
    {
        /// <summary>
        /// Prefixes each logged call text, as in name(1,2).
        /// </summary>
        public string apiTestName;
        public string testBriefDesp;
        /// <summary>
        /// Holds ftmCtrlData and ftmValueData entries in call order; their positions match
        /// positions in inputProperty.
        /// </summary>
        protected ArrayList input;
        /// <summary>
        /// Typed values built by generateInputParam, one for each input entry whose size tag is
        /// converted.
        /// </summary>
        protected IList<object> inputProperty;
        /// <summary>
        /// Holds ftmCtrlData entries, including the stream byte and bit subclasses; every update
        /// and clear method casts entries to ftmCtrlData.
        /// </summary>
        protected ArrayList output;
        protected IList<object> outputProperty;
        public ArrayList Input
        {
            get { return input; }
        }
        public IList<object> InputProperty
        {
            get { return inputProperty; }
        }

        public ArrayList Output
        {
            get { return output; }
        }

        public IList<object> OutputProperty
        {
            get { return outputProperty; }
        }

        public ftmAction(genericTestApi Instance)
        {
            input = new ArrayList();
            output = new ArrayList();
            inputProperty = new List<object>();
            outputProperty = new List<object>();
        }
        public void addInput(ftmCtrlData data)
        {
            input.Add(data);
        }
        public void addInput(ftmValueData data)
        {
            input.Add(data);
        }
        public void clearInput()
        {
            input.Clear();
        }
        public void addOutput(ftmCtrlData data)
        {
            output.Add(data);
        }
        public void addOutput(ftmCtrlStreamByte data)
        {
            output.Add(data);
        }
        public void addOutput(ftmCtrlStreamBits data)
        {
            output.Add(data);
        }

        /// <summary>
        /// Returns false in two cases. An entry with an unhandled size tag adds no value, so later
        /// values shift position, and the loop goes on. A conversion that throws stops the method
        /// at once, and InputProperty keeps only the values converted so far.
        /// </summary>
        public bool generateInputParam()
        {
            bool bl = true;
            int i;
            string ss = this.apiTestName + "(";
            this.InputProperty.Clear();

            for (i = 0; i < input.Count; i++)
            {
                ftmData data = (ftmData)input[i];
                // The log text takes the value before an empty one is replaced by "0", so an empty
                // entry can show as nothing between commas.
                ss += data.data;
                if (i != (input.Count - 1))
                {
                    ss += ",";
                }

                // An empty value becomes "0" so the numeric conversions below do not throw on it;
                // for a control-bound entry this goes through its data setter.
                if (data.data.ToString().Length == 0)
                {
                    data.data = "0";
                }

                try
                {
                    switch (data.size)
                    {
                        case FTMDATASIZE.FTM_CHAR: InputProperty.Add(Convert.ToSByte(data.data)); break;
                        case FTMDATASIZE.FTM_UCHAR: InputProperty.Add(Convert.ToByte(data.data)); break;
                        // Hex sizes parse string data as base 16, so "ff" gives 255, while "100"
                        // overflows a byte and ends the method with false. Non-string data, such
                        // as a combo box's selected value, is converted as a number instead.
                        case FTMDATASIZE.FTM_UCHAR_HEX:
                            if (data.data.GetType().FullName == "System.String")
                            {
                                InputProperty.Add(Convert.ToByte(data.data.ToString(), 16));
                            }
                            else
                            {
                                InputProperty.Add(Convert.ToByte(data.data));
                            }
                            break;
                        // FTM_ULONG and FTM_LONG convert to 32-bit types, the same widths as
                        // FTM_UINT and FTM_INT.
                        case FTMDATASIZE.FTM_ULONG: InputProperty.Add(Convert.ToUInt32(data.data)); break;
                        case FTMDATASIZE.FTM_ULONG_HEX:
                            if (data.data.GetType().FullName == "System.String")
                            {
                                InputProperty.Add(Convert.ToUInt32(data.data.ToString(), 16));
                            }
                            else
                            {
                                InputProperty.Add(Convert.ToUInt32(data.data));
                            }
                            break;
                        case FTMDATASIZE.FTM_LONG: InputProperty.Add(Convert.ToInt32(data.data)); break;
                        case FTMDATASIZE.FTM_UINT: InputProperty.Add(Convert.ToUInt32(data.data)); break;
                        case FTMDATASIZE.FTM_UINT_HEX:
                            if (data.data.GetType().FullName == "System.String")
                            {
                                InputProperty.Add(Convert.ToUInt32(data.data.ToString(), 16));
                            }
                            else
                            {
                                InputProperty.Add(Convert.ToUInt32(data.data));
                            }
                            break;
                        case FTMDATASIZE.FTM_INT: InputProperty.Add(Convert.ToInt32(data.data)); break;
                        case FTMDATASIZE.FTM_USHORT: InputProperty.Add(Convert.ToUInt16(data.data)); break;
                        case FTMDATASIZE.FTM_USHORT_HEX:
                            if (data.data.GetType().FullName == "System.String")
                            {
                                InputProperty.Add(Convert.ToUInt16(data.data.ToString(), 16));
                            }
                            else
                            {
                                InputProperty.Add(Convert.ToUInt16(data.data));
                            }
                            break;
                        case FTMDATASIZE.FTM_SHORT: InputProperty.Add(Convert.ToInt16(data.data)); break;
                        case FTMDATASIZE.FTM_DOUBLE: InputProperty.Add(Convert.ToDouble(data.data)); break;
                        case FTMDATASIZE.FTM_STRING: InputProperty.Add(Convert.ToString(data.data)); break;
                        case FTMDATASIZE.FTM_INT64: this.InputProperty.Add(Convert.ToInt64(data.data)); break;
                        case FTMDATASIZE.FTM_UINT64: this.InputProperty.Add(Convert.ToUInt64(data.data)); break;
                        case FTMDATASIZE.FTM_UINT64_HEX:
                            if (data.data.GetType().FullName == "System.String")
                            {
                                InputProperty.Add(Convert.ToUInt64(data.data.ToString(), 16));
                            }
                            else
                            {
                                InputProperty.Add(Convert.ToUInt64(data.data));
                            }
                            break;			
                        // No value is added here, but the loop goes on.
                        default: bl = false; break;
                    }
                }
                catch (Exception e)
                {
                    LoggerFactory.Logger.LogMessage("Invalid input :" + e.Message, LogCategory.Error);
                    bl = false;
                    return bl;
                }
            }
            ss += ")";
            LoggerFactory.Logger.LogMessage(ss, LogCategory.Info);
            return bl;
        }
        /// <summary>
        /// Works like generateInputParam over the output entries, with two extra size tags that
        /// sign-extend packed fields.
        /// </summary>
        public bool generateOutputParam()
        {
            int i;
            bool bl = true;
            string ss = this.apiTestName + "(";
            this.OutputProperty.Clear();
           
            for (i = 0; i < output.Count; i++)
            {
                ftmData data = (ftmData)output[i];
                ss += data.data;
                if (i != (output.Count - 1))
                {
                    ss += ",";
                }
                if (data.data.ToString().Length == 0)
                {
                    data.data = "0";
                }
                try
                {
                    UInt16 temp16;
                    switch (data.size)
                    {
                        case FTMDATASIZE.FTM_CHAR: outputProperty.Add(Convert.ToSByte(data.data)); break;
                        case FTMDATASIZE.FTM_UCHAR: outputProperty.Add(Convert.ToByte(data.data)); break;
                        case FTMDATASIZE.FTM_UCHAR_HEX:
                            if (data.data.GetType().FullName == "System.String")
                            {
                                outputProperty.Add(Convert.ToByte(data.data.ToString(), 16));
                            }
                            else
                            {
                                outputProperty.Add(Convert.ToByte(data.data));
                            }
                            break;
                        case FTMDATASIZE.FTM_ULONG: outputProperty.Add(Convert.ToUInt32(data.data)); break;
                        case FTMDATASIZE.FTM_ULONG_HEX:
                            if (data.data.GetType().FullName == "System.String")
                            {
                                outputProperty.Add(Convert.ToUInt32(data.data.ToString(), 16));
                            }
                            else
                            {
                                outputProperty.Add(Convert.ToUInt32(data.data));
                            }
                            break;
                        case FTMDATASIZE.FTM_LONG: outputProperty.Add(Convert.ToInt32(data.data)); break;
                        case FTMDATASIZE.FTM_UINT: outputProperty.Add(Convert.ToUInt32(data.data)); break;
                        case FTMDATASIZE.FTM_UINT_HEX:
                            if (data.data.GetType().FullName == "System.String")
                            {
                                outputProperty.Add(Convert.ToUInt32(data.data.ToString(), 16));
                            }
                            else
                            {
                                outputProperty.Add(Convert.ToUInt32(data.data));
                            }
                            break;
                        case FTMDATASIZE.FTM_INT: outputProperty.Add(Convert.ToInt32(data.data)); break;
                        case FTMDATASIZE.FTM_USHORT: outputProperty.Add(Convert.ToUInt16(data.data)); break;
                        case FTMDATASIZE.FTM_USHORT_HEX:
                            if (data.data.GetType().FullName == "System.String")
                            {
                                outputProperty.Add(Convert.ToUInt16(data.data.ToString(), 16));
                            }
                            else
                            {
                                outputProperty.Add(Convert.ToUInt16(data.data));
                            }
                            break;
                        case FTMDATASIZE.FTM_SHORT: outputProperty.Add(Convert.ToInt16(data.data)); break;
                        case FTMDATASIZE.FTM_DOUBLE: outputProperty.Add(Convert.ToDouble(data.data)); break;
                        case FTMDATASIZE.FTM_STRING: outputProperty.Add(Convert.ToString(data.data)); break;
                        case FTMDATASIZE.FTM_INT64: this.OutputProperty.Add(Convert.ToInt64(data.data)); break;
                        case FTMDATASIZE.FTM_UINT64: this.OutputProperty.Add(Convert.ToUInt64(data.data)); break;
                        case FTMDATASIZE.FTM_UINT64_HEX:
                            if (data.data.GetType().FullName == "System.String")
                            {
                                outputProperty.Add(Convert.ToUInt64(data.data.ToString(), 16));
                            }
                            else
                            {
                                outputProperty.Add(Convert.ToUInt64(data.data));
                            }
                            break;
                        // Keeps the low 10 bits and treats bit 9 as the sign. 0x3FF becomes -1 and
                        // 0x200 becomes -512, both added as short, while 300 stays 300 and is
                        // added as UInt16.
                        case FTMDATASIZE.FTM_10BITSIGNED:
                            temp16 = Convert.ToUInt16(data.data);
                            temp16 = (UInt16)(temp16 & 0x3ff);
                            if (temp16 > 511)
                                outputProperty.Add((short)(temp16 - 1024));
                            else
                                outputProperty.Add(temp16);
                            break;
                        // Keeps the low 15 bits with bit 14 as the sign. 0x7FFF becomes -1 and is
                        // added as the string "-1", while values up to 16383 are added as UInt16,
                        // so readers get a different type depending on the sign.
                        case FTMDATASIZE.FTM_15BITSIGNED:
                            temp16 = Convert.ToUInt16(data.data);
                            temp16 = (UInt16)(temp16 & 0x7fff);
                            if (temp16 > 16383)
                                outputProperty.Add(((Int16)(temp16 - 32768)).ToString());
                            else
                                outputProperty.Add(temp16);
                            break;
							
                        default: bl = false; break;
                    }
                }
                catch (Exception err)
                {
                    LoggerFactory.Logger.LogMessage("Invalid output :" + err.Message, LogCategory.Error);
                    bl = false;
                    return bl;
                }
            }
            ss += ")";
            LoggerFactory.Logger.LogMessage(ss, LogCategory.Info);
            return bl;
        }
        /// <summary>
        /// Only entries whose exact type is ftmCtrlData are touched, so ftmValueData entries are
        /// skipped. A TextBox has its Tag emptied rather than its Text, and a ComboBox goes back to
        /// its first item.
        /// </summary>
        public void clearInputText()
        {
            for (int i = 0; i< input.Count; i++)
            {
                if (input[i].GetType().FullName == "RALNOZA.QRCT.CustomXML.Legacy.ftmCtrlData") 
                {
                    System.Windows.Controls.Control ctrl = ((ftmCtrlData)input[i]).ctrl;
                    if (ctrl.GetType().FullName == "System.Windows.Controls.TextBox")
                    {
                        ctrl.Tag = "";
                    }
                    if (ctrl.GetType().FullName == "System.Windows.Controls.ComboBox")
                    {
                        ((ComboBox)ctrl).SelectedIndex = 0;
                    }
                }
            }
        }

        /// <summary>
        /// Empties the Tag of every output control; the cast matches what addOutput adds, which is
        /// ftmCtrlData and its stream subclasses.
        /// </summary>
        public void clearOutput()
        {
            for (int i = 0; i< output.Count; i++)
            {
                ((ftmCtrlData)output[i]).ctrl.Tag = "";
            }
        }

        /// <summary>
        /// Copies returned values to the stream-mapped output controls by position, so
        /// updatedOutput[i] goes to output[i]. A list shorter than output raises an index error,
        /// which is caught and returns false. Other entries are logged as invalid and skipped, but
        /// they still use up their position.
        /// </summary>
        public bool updateSendSyncOutput(List<object> updatedOutput)
        {
            bool bl = true;
            int i;
            int count = output.Count;
            System.Windows.Controls.Control ctrl;
            string ss = "";
            try
            {
                for (i = 0; i < count; i++)
                {
                    // Compares exact type names, so only ftmCtrlStreamByte and ftmCtrlStreamBits
                    // entries pass and a plain ftmCtrlData is skipped.
                    if (output[i].GetType().FullName != "RALNOZA.QRCT.CustomXML.Legacy.ftmCtrlStreamByte"
                        && output[i].GetType().FullName != "RALNOZA.QRCT.CustomXML.Legacy.ftmCtrlStreamBits")
                    {
                        LoggerFactory.Logger.LogMessage("Invalid control type", LogCategory.Error);
                        continue;
                    }
                    
                    ctrl = ((ftmCtrlData)output[i]).ctrl;
                    // Switches on the short type name. A TextBox shows the text, a Label shows it
                    // in a wrapping TextBlock, and any other control gets only the Tag set below.
                    switch (ctrl.GetType().Name)
                    {
                        case "TextBox":
                            (ctrl as TextBox).Text = updatedOutput[i].ToString();
                            break;
                        case "Label":
                            (ctrl as Label).Content = new System.Windows.Controls.TextBlock { Text = updatedOutput[i].ToString(), TextWrapping = System.Windows.TextWrapping.Wrap };
                            break;
                    }
                    ctrl.Tag = updatedOutput[i].ToString();
                    // Entries are joined with no separator, as in "a = 1b = 2".
                    ss += ctrl.Name + " = " + ctrl.Tag ;
                }
                if (bl)
                {
                    LoggerFactory.Logger.LogMessage(ss, LogCategory.Info);
                }
                else
                {
                    LoggerFactory.Logger.LogMessage("Fail to update the output", LogCategory.Error);
                }
                return bl;
            }
            catch (Exception e)
            {
                LoggerFactory.Logger.LogMessage("Fail to get output:" + e.Message, LogCategory.Error);
                return false;
            }

        }
        /// <summary>
        /// Sets only each output control's Tag, from updatedOutput at the same position, and logs
        /// them as "a = 1, b = 2". A too-short list, a null value or an entry that is not
        /// ftmCtrlData is caught and returns false. With no outputs it logs an empty line and
        /// returns true.
        /// </summary>
        public bool updateOutput(List<object> updatedOutput)
        {
            bool bl = true;
            int i;
            int count = output.Count;
            System.Windows.Controls.Control ctrl;
            string ss = "";
            try
            {
                for (i = 0; i < count; i++)
                {
                    ctrl = ((ftmCtrlData)output[i]).ctrl;
                    ctrl.Tag = updatedOutput[i].ToString();
                    if (i != 0)
                    {
                        ss += ", ";
                        ss += ctrl.Name + " = " + ctrl.Tag;
                    }
                    else
                    {
                        ss = ctrl.Name + " = " + ctrl.Tag;
                    }
                }
                if (bl)
                {
                    LoggerFactory.Logger.LogMessage(ss, LogCategory.Info);
                }
                else
                {
                    LoggerFactory.Logger.LogMessage("Fail to update the output", LogCategory.Error);
                }
                return bl;
            }
            catch (Exception e)
            {
                LoggerFactory.Logger.LogMessage("Fail to get output:" + e.Message, LogCategory.Error);
                return false;
            }
        }
        /// <summary>
        /// Sums the marshaled size of each typed input value from index 2 on, so the first two
        /// entries are left out. For example, values (a, b, UInt32, UInt16) give 4 + 2 = 6. It
        /// reads InputProperty, so generateInputParam must have run first.
        /// </summary>
        internal int getInputByteSize()
        {
            int sum = 0;
            for (int i = 2; i < inputProperty.Count; i++)
            {
                sum += Marshal.SizeOf(inputProperty[i]);
            }
            return sum;
        }
    }
}
