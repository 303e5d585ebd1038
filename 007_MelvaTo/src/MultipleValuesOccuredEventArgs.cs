/*
 * Bundles a non-null list of data rows and a non-empty value field name, both fixed at
 * construction and exposed read-only. It also holds a Result object that anyone holding the args
 * can read or replace.
 */
namespace MelvaTo
{
    using System;
    using System.Collections.Generic;
    using System.Data;
    
    /// <summary>
    /// Args passed into the MultipleValuesOccured event
    /// </summary>
    public class MultipleValuesOccuredEventArgs
    {
        private List<DataRow> sourceRows;

        private string valueField                   = "";

        private object result;

        public List<DataRow> SourceRows
        {
            get
            {
                return sourceRows;
            }
        }

        public string ValueField
        {
            get
            {
               return this.valueField;
            }
        }

        public object Result
        {
           get 
           {
               return this.result;
           }
           set
           {
               this.result = value;
           }
        }

        public MultipleValuesOccuredEventArgs(List<DataRow> selectedDataRows, string fieldName)
        {
            // The list is stored as given, not copied, so later changes to it show through
            // SourceRows. Rows are checked before the field name, so when both are bad the
            // null-list error is the one thrown.
            if (selectedDataRows != null)
            {
                this.sourceRows = selectedDataRows;
            }
            else
            {
                throw new ArgumentNullException("selectedDataRows", "List of Data Rows cannot be null.");
            }

            if (string.IsNullOrEmpty(fieldName))
            {
                throw new ArgumentException("Value Field name cannot be null or empty.", "fieldName");
            }
            this.valueField = fieldName;
        }
    }
}
