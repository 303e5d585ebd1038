/*
 * Chooses the WPF DataTemplate for the value cell of one input-parameter row in a DataGrid bound
 * to DataRowView items. SelectTemplate reads the row's Parameter_Object and IsParamReadOnly
 * columns and caches the row and its read-only flag in fields. It returns preset templates for
 * arrays and data tables. For single-element parameters it decodes the DisplayHint bit flags,
 * either returning a preset template or building a ComboBox or TextBox visual tree in code through
 * ApplyDisplayHint, ShowDropDown or ApplyDataTypeDisplayHint. Those builders read the cached row
 * and flag, so they are only meaningful when called from SelectTemplate after the fields are set.
 */
using System;
using System.Collections.Generic;
using RALNOZA.QsprTestObjects.Parameters;
using System.Windows.Controls;
using System.Windows;
using RALNOZA.QsprShared.Utilities;
using System.Windows.Media;
using System.Windows.Data;
using System.Data;
using RALNOZA.QsprShared.Trace;
using RALNOZA.QTMInterface;
using RALNOZA.QsprTestObjects.ParameterPlugIn;
using System.Collections;

namespace RALNOZA.QTMApplication
{
    /// <summary>
    ///  This class represents the Data Template selectors used for showing the control for a specific parameter in DataGrid for
    ///  input parameters. Select the proper Data Template based on the parameter was selected.
    /// </summary>
    public class InputParameterValueDataTemplateSelector : DataTemplateSelector
    {
        #region -- Class Members --

        /// <summary>
        /// Row most recently passed to SelectTemplate; ShowDropDown and ApplyDataTypeDisplayHint
        /// read its HasDifferentValues and DifferentValues columns from here rather than taking the
        /// row as a parameter.
        /// </summary>
        private DataRowView currentDataRowView;
        /// <summary>
        /// Copied from the row's IsParamReadOnly column on each SelectTemplate call and applied to
        /// the built controls, as IsReadOnly on a TextBox or IsEnabled on a ComboBox.
        /// </summary>
        private bool isReadOnly = false;

        #endregion

        #region -- Public Properties --

        /// <summary>
        /// Returned for PVT_STRING parameters when no handled DisplayHint flag is set.
        /// </summary>
        public DataTemplate MultilineStringEditCellDataTemplate
        {
            get;
            set;
        }

        #region FD 6.3 Implementation: OSD Info Editor and Filer Selector
        /// <summary>
        /// -- Parameter data template when selecting a file or directory
        /// </summary>
        /// 		
        public DataTemplate InputParameterFileNameEditCellDataTemplate
        {
            get;
            set;
        }
        #endregion

        /// <summary>
        /// Returned for any parameter whose IsParamDataTable is true, which takes priority over the
        /// array and single-element cases.
        /// </summary>
        public DataTemplate InputParameterDataTableEditCellDataTemplate
        {
            get;
            set;
        }

         /// <summary>
         /// Returned when IsArrayParameter holds, i.e. more than one element or a dynamic array,
         /// and the parameter is not a data table.
         /// </summary>
         public DataTemplate InputArrayEditCellDataTemplate
        {
            get;
            set;
        }

        /// <summary>
        /// Returned unchanged when DisplayHint has both bit 1 and bit 2 set.
        /// </summary>
        public DataTemplate DefaultCellEditTemplate
        {
            get;
            set;
        }

        public DataTemplate ErrorValidationTemplate
        {
            get;
            set;
        }
        #endregion

        #region -- Public Methods --

        /// <summary>
        /// Returns null when the item is not a DataRowView, Parameter_Object is DBNull or not a
        /// ParameterCls, or NoOfElements is neither 1 nor an array case (e.g. 0). The (bool) cast
        /// on IsParamReadOnly throws if that column holds DBNull.
        /// </summary>
        public override DataTemplate SelectTemplate(object item, DependencyObject container)
        {
            if (item != null)
            {
                DataRowView dataRowView = item as DataRowView;

                if (dataRowView != null)
                {
                    // Cached before any branch so that the builders called further down read this
                    // row's columns.
                    currentDataRowView = dataRowView;

                    if (!Convert.IsDBNull(dataRowView.Row["Parameter_Object"]))
                    {
                        var tParam = dataRowView.Row["Parameter_Object"] as ParameterCls;
                        isReadOnly = (bool)dataRowView.Row["IsParamReadOnly"];

                        if (tParam != null)
                        {
                            // Checked before the data-table test; IsArrayParameter already
                            // excludes data tables, so the order does not change which template a
                            // data table gets.
                            if (IsArrayParameter(tParam))
                            {
                                return InputArrayEditCellDataTemplate;
                            }
                            if (tParam.IsParamDataTable())
                            {
                                return InputParameterDataTableEditCellDataTemplate;
                            }
                            else if (tParam.NoOfElements == 1)
                            {
                                return CreateDynamicDataTemplateBasedOnDisplayHint(tParam);
                            }
                        }
                    }
                }
            }

            return null;
        }

		#region FD 6.3 Implementation: OSD Info Editor and Filer Selector
        /// <summary>
        /// The flag tests run in priority order and the first match wins. Example: DisplayHint 4098
        /// (4096|2) gives 4098&amp;3 = 2, so it is not the radio case. 4098&amp;12288 = 4096 ≠
        /// 12288, so it is not the check-box case. Bit 2 is set, so it becomes a drop-down with
        /// "No;Yes" unless Constraints supplies two or more parts.
        /// </summary>
        private DataTemplate CreateDynamicDataTemplateBasedOnDisplayHint(ParameterCls tParam)
        {
            DataTemplate template = null;
            // A null Constraints throws here. An empty one splits to a single element, so
            // GetConstraints falls back to its default pair.
            string[] hints = tParam.Constraints.Trim().Split(';');

            //First three options Radio, DropDwon, CheckBox has defferent formate
            //for example True or (e.g. This[0] OR This[1]) then what we should see
			//So first check for first three condition then check for boolean

            //First three condition
            if ((tParam.DisplayHint & 3) == 3) //Radio button or drop down both
            {
                template = DefaultCellEditTemplate;
            }
            else if ((tParam.DisplayHint & 12288) == 12288) // Use Check box
            {
                // 12288 is 4096|8192, so this branch needs both bits set; either bit alone reaches
                // the later No;Yes or Off;On branches.
                template = ApplyDisplayHint(tParam, GetConstraints(hints, "False;True"), tParam.IsNullable, true, dType: tParam.DataType);
            }
            //Apply display hint
            else if ((tParam.DisplayHint & 2) == 2)//Drop DownBox
            {
                var constraints = "False;True";

                if ((tParam.DisplayHint & 4096) == 4096)
                {
                    constraints = "No;Yes";
                }
                else if ((tParam.DisplayHint & 8192) == 8192)
                {
                    constraints = "Off;On";
                }
                else if ((tParam.DisplayHint & 256) == 256)
                {
                    constraints = "No;Yes";
                }

                template = ApplyDisplayHint(tParam, GetConstraints(hints, constraints), tParam.IsNullable, true, dType: tParam.DataType);
            }
            else if ((tParam.DisplayHint & 1) == 1
                || (tParam.DisplayHint & 4) == 4) //Filer Selector
            {
                // Reached with bit 1 or bit 4 only when bit 2 is clear, because bit 2 combinations
                // were taken by the earlier branches.
                template = InputParameterFileNameEditCellDataTemplate;
            }
            else if ((tParam.DisplayHint & 4096) == 4096)
            {
                template = ApplyDisplayHint(tParam, GetConstraints(hints, "No;Yes"), tParam.IsNullable, true, dType: tParam.DataType);
            }
            else if ((tParam.DisplayHint & 8192) == 8192)
            {
                template = ApplyDisplayHint(tParam, GetConstraints(hints, "Off;On"), tParam.IsNullable, true, dType: tParam.DataType);
            }
            else if ((tParam.DisplayHint & 256) == 256)
            {
                //we should see the boolen value true or false only.
                template = ApplyDisplayHint(tParam, tParam.Constraints.Trim(), tParam.IsNullable, false, dType: tParam.DataType);
            }
            else if ((tParam.DisplayHint & 8) == 8)
            {
                // Passes the full Constraints text with enumType true, so ShowDropDown parses it
                // into name/value pairs.
                template = ApplyDisplayHint(tParam, tParam.Constraints.Trim(), tParam.IsNullable, true, dType: tParam.DataType);
            }
            //Now apply DataType General
            else
            {
                //Based on the data type we will apply display hint
                template = ApplyDataTypeDisplayHint(tParam, "False;True", tParam.DataType, tParam.IsNullable);
            }
            return template;
        }

        /// <summary>
        /// Strings get the multiline template and booleans a plain False/True combo. Every other
        /// type gets a TextBox built in code. Any exception during construction is swallowed and
        /// whatever outTemplate holds, usually null, is returned.
        /// </summary>
        private DataTemplate ApplyDataTypeDisplayHint(ParameterCls tParam, string constraints, DataType dType, bool isNullable)
        {
            DataTemplate outTemplate = null;

            try
            {
                switch (dType)
                {
                    case DataType.PVT_STRING:
                        outTemplate = MultilineStringEditCellDataTemplate;
                        break;
                    case DataType.PVT_BOOL:
                        outTemplate = ApplyDisplayHint(tParam, constraints, isNullable, false, dType);
                        break;
                    default:
                        var template = new FrameworkElementFactory(typeof(TextBox));

                        // Binds Text to the row item's Value and pushes each keystroke.
                        // ParameterValueRule then checks the text against tParam's DataType.
                        var binding = new Binding("Value");
                        binding.UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged;

                        binding.ValidationRules.Add(new ParameterValueRule() {Parameter = tParam});

                        // Create a Binding DependencyProperty to Text box.
                        template.SetBinding(TextBox.TextProperty, binding);

                        // Create a Style that we want to load
                        var textStyle = new Style(typeof(TextBox));

                        // Binding object
                        var myBinding = new Binding("HasGvGetValue");

                        // These setters live only in the DataTrigger, so the yellow background and
                        // tooltip appear only while the bound HasGvGetValue is true.
                        var setter = new Setter(TextBox.BackgroundProperty, new SolidColorBrush(Colors.Yellow));

                        var tooltipSetter = new Setter(TextBox.ToolTipProperty,
                            "This value will be overwritten by the global variable specified in the GV Get column");

                        var dataTrigger = new DataTrigger();

                        // Set the binding property.
                        myBinding.UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged;
                        dataTrigger.Binding = myBinding;
                        dataTrigger.Value = true;

                        // Add the template setter to the data trigger not to the style's collection.
                        dataTrigger.Setters.Add(setter);
                        dataTrigger.Setters.Add(tooltipSetter);
                        // Assign the trigger to the style's collection.
                        textStyle.Triggers.Add(dataTrigger);

                        // Compares the column's string form with "True", so DBNull or false leaves
                        // the cell unhighlighted.
                        if (currentDataRowView["HasDifferentValues"].ToString() == Boolean.TrueString)
                        {
                            // Set as local values on the element, which outrank style trigger
                            // setters in WPF. When this branch runs, the steel-blue background and
                            // the differing-values tooltip win over the GV trigger.
                            template.SetValue(TextBox.BackgroundProperty, new SolidColorBrush(Colors.LightSteelBlue));
                            template.SetValue(TextBox.ToolTipProperty, currentDataRowView["DifferentValues"].ToString());
                        }

                        template.SetValue(TextBox.IsReadOnlyProperty, isReadOnly);
                        template.SetValue(TextBox.StyleProperty, textStyle);

                        outTemplate = new DataTemplate();
                        outTemplate.VisualTree = template;
                        break;
                }
            }
            catch
            {
                // Do nothing
            }

            return outTemplate;
        }

        /// <summary>
        /// A nullable parameter gets a trailing ';', which adds an empty entry. For example
        /// "No;Yes" becomes "No;Yes;", whose split yields "No", "Yes" and "". Exceptions are
        /// written to the trace and null is returned.
        /// </summary>
        private DataTemplate ApplyDisplayHint(ParameterCls tParam, string constraints, bool isNullable
                                , bool enumType, DataType dType)
        {
            DataTemplate outTemplate = null;

            try
            {
                //check if it is nullable or not.
                if (isNullable)
                {
                    outTemplate = ShowDropDown(tParam, constraints.Trim() + ";", enumType, dType);
                }
                else
                {
                    outTemplate = ShowDropDown(tParam, constraints.Trim(), enumType, dType);
                }
            }
            catch (Exception excpetion)
            {
                TraceMessage.Write(excpetion.Source, "ApplyDisplayHint " + excpetion.Message, TraceMessageType.EXCEPTION);
            }

            return outTemplate;
        }

        /// <summary>
        /// Builds a ComboBox whose items are KeyValuePair entries from a dictionary. The selected
        /// Key is written to the row's Value and the Value part is displayed.
        /// </summary>
        private DataTemplate ShowDropDown(ParameterCls tParam, string constraints, bool enumType, DataType dType)
        {
            DataTemplate outTemplate = null;
            string[] choices = constraints.Trim().Split(';');
            var selectedValue = tParam.Value;

            // String.Split always returns at least one element, so this block runs whenever
            // constraints is not null.
            if (choices.Length > 0)
            {
                //Arraylist does not supporting key,value pair combo box, so following we are create key value pair.
                Dictionary<string, string> choiceDictionary = new Dictionary<string, string>();

                if (enumType)
                {
                    ArrayList enums;
                    ArrayList data;

                    // If CreateNameValueList returns false the dictionary stays empty and the
                    // combo shows no items.
                    if (ParameterCollection.CreateNameValueList(constraints, out enums, out data))
                    {
                        var value = QTMUtility.IsAllConstraintsHaveTwoParts(constraints);
                        for (int i = 0; i < enums.Count; i++)
                        {
                            // The cast throws if an element of data is not a boxed int;
                            // ApplyDisplayHint catches and traces that.
                            var v = (int)data[i];
                            // When every constraint has two parts the label shows value then name
                            // separated by two spaces; e.g. data 1 and name "On" give "1  On".
                            var k = value ? string.Format("{0}  {1}", data[i].ToString(), enums[i].ToString()) : enums[i].ToString();
                            // A repeated value keeps the first label seen.
                            if (!choiceDictionary.ContainsKey(v.ToString()))
                            {
                                choiceDictionary.Add(v.ToString(), k);
                            }
                        }
                    }
                }
                else
                {
                    // Entries are trimmed and deduplicated; e.g. "a; b;a" yields keys "a" and "b".
                    for (int i = 0; i < choices.Length; i++)
                    {
                        if (!choiceDictionary.ContainsKey(choices[i].Trim()))
                        {
                            choiceDictionary.Add(choices[i].Trim(), choices[i].Trim());
                        }
                    }
                }
                var template = new FrameworkElementFactory(typeof(ComboBox));

                // Binding object
                var binding = new Binding();
                // The dictionary itself is the binding source, so its entries are fixed when the
                // template is built.
                binding.Source = choiceDictionary;

                // Create a Binding DependencyProperty to control ItemsSource Combo box.
                template.SetBinding(ComboBox.ItemsSourceProperty, binding);

                // Create a Binding DependencyProperty to display the values
                template.SetValue(ComboBox.SelectedValuePathProperty, "Key");

                // Create a Binding DependencyProperty to display the values
                template.SetValue(ComboBox.DisplayMemberPathProperty, "Value");

                // Binding object
                var myBinding = new Binding("Value");
                myBinding.UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged;

                // Create a Binding DependencyProperty to initialise the selected values
                template.SetBinding(ComboBox.SelectedValueProperty, myBinding);

                // Same different-values highlight as the TextBox path, read from the cached row.
                if (currentDataRowView["HasDifferentValues"].ToString() == Boolean.TrueString)
                {
                    template.SetValue(ComboBox.BackgroundProperty, new SolidColorBrush(Colors.LightSteelBlue));
                    template.SetValue(ComboBox.ToolTipProperty, currentDataRowView["DifferentValues"].ToString());
                }

                // Button.IsEnabledProperty is the shared IsEnabled dependency property, so it
                // disables the ComboBox when the row is read-only.
                template.SetValue(Button.IsEnabledProperty, (!isReadOnly));

                //Create the template to return
                outTemplate = new DataTemplate();
                outTemplate.VisualTree = template;
            }

            return outTemplate;
        }

        /// <summary>
        /// A data table never counts as an array. Otherwise more than one element or a dynamic
        /// array qualifies; e.g. NoOfElements 1 with IsDynamicArray true counts.
        /// </summary>
        private Boolean IsArrayParameter(ParameterCls param)
        {
            return (!param.IsParamDataTable()
                &&
                (param.NoOfElements > 1 || param.IsDynamicArray)
                );
        }

        /// <summary>
        /// With two or more entries it keeps only the first two, trimmed; e.g. "Low ; High;Mid"
        /// gives "Low;High". With a single entry, including an empty Constraints, it returns the
        /// default.
        /// </summary>
        private String GetConstraints(String[] hints, String defaultConstraints)
        {
            if (hints.Length > 1)
            {
                return hints[0].Trim() + ";" + hints[1].Trim();
            }
            else
            {
                return defaultConstraints;
            }
        }
        #endregion

    #endregion

    }

}
