/*
 * Chooses the DataTemplate for the value cell of one output-parameter row in a DataGrid. It reads
 * the row's Parameter_Object column, returns the array template for multi-element or dynamic
 * non-table parameters and the data-table template for table parameters. Every other case,
 * including rows that are not DataRowView or have no parameter object, gets
 * DefaultCellEditTemplate, so unlike the input selector it does not return null when the
 * properties are set.
 */
using System;
using RALNOZA.QsprTestObjects.Parameters;
using System.Windows.Controls;
using System.Windows;
using System.Data;

namespace RALNOZA.QTMApplication
{
    /// <summary>
    ///  This class represents the Data Template selectors for only one cell in data grid control with respect to parameter.
    ///  Select the proper Data Template based on the parameter was selected.
    /// </summary>
    public class OutputParameterValueDataTemplateSelector : DataTemplateSelector
    {
        private DataRowView currentDataRowView;

        #region -- Public Properties --

        /// <summary>
        /// -- Parameter data template for Output Data grid.
        /// </summary>
        public DataTemplate OutputParameterDataTableEditCellDataTemplate
        {
            get;
            set;
        }

        public DataTemplate OutputArrayEditCellDataTemplate
        {
            get;
            set;
        }

        public DataTemplate DefaultCellEditTemplate
        {
            get;
            set;
        }

        #endregion

        #region -- Public Methods --

        /// <summary>
        /// Arrays are tested before tables; IsArrayParameter excludes data tables, so a table
        /// parameter always reaches the inner IsParamDataTable check.
        /// </summary>
        public override DataTemplate SelectTemplate(object item, DependencyObject container)
        {
            if (item != null)
            {
                DataRowView dataRowView = item as DataRowView;

                if (dataRowView != null)
                {
                    currentDataRowView = dataRowView;

                    if (!Convert.IsDBNull(dataRowView.Row["Parameter_Object"]))
                    {
                        var tParam = dataRowView.Row["Parameter_Object"] as ParameterCls;

                        if (tParam != null)
                        {
                            if (IsArrayParameter(tParam))
                            {
                                return OutputArrayEditCellDataTemplate;
                            }
                            else
                            {
                                if (tParam.IsParamDataTable())
                                {
                                    return OutputParameterDataTableEditCellDataTemplate;
                                }
                            }
                        }
                    }
                }
            }

            return DefaultCellEditTemplate;
        }

        /// <summary>
        /// True for parameters with more than one element or a dynamic array, provided they are not
        /// data tables.
        /// </summary>
        private Boolean IsArrayParameter(ParameterCls param)
        {
            return (!param.IsParamDataTable()
                &&
                (param.NoOfElements > 1 || param.IsDynamicArray)
                );
        }
        #endregion
    }
}
