/*
 * Builds a DataTable view of a variant group: five read-only key columns, one column per valued
 * member of the first variant, then one typed row per variant. The overrides make NewRow return
 * NvVariantGroupDataRow, which fills itself from its variant. After loading, the ColumnChanged
 * handler forwards every cell edit to its row, which writes it into the bound member.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using RALNOZA.QRCT.ModuleLib.Interfaces;

namespace RALNOZA.QRCT.PlatformConfiguration.NVItemControls.VariantTypeNVItemControl
{
    public class NvVariantGroupDataTable : DataTable
    {
        private NVVariantGroup _variantGroup;

        public NvVariantGroupDataTable()
        {
           
        }

        public NvVariantGroupDataTable(NVVariantGroup variantGroup)
            : this()
        {
            _variantGroup = variantGroup;
            
            InitializeColumns();

            InitializeRows();

            // Subscribed only after the rows are loaded, so filling them does not push values back
            // into the model.
            ColumnChanged += NvVariantGroupDataTable_ColumnChanged;
        }

        private void InitializeColumns()
        {
            var techCol = new DataColumn("Tech", typeof (string));
            var bandCol = new DataColumn("Band", typeof(string));
            var signalPathCol = new DataColumn("Signal Path", typeof(string));
            var deviceCol = new DataColumn("Device", typeof(string));
            var antCol = new DataColumn("Antenna", typeof (string));

            techCol.ReadOnly= true;
            bandCol.ReadOnly = true;
            signalPathCol.ReadOnly = true;
            deviceCol.ReadOnly = true;
            antCol.ReadOnly = true;

            Columns.Add(techCol);
            Columns.Add(bandCol);
            Columns.Add(signalPathCol);
            Columns.Add(deviceCol);
            Columns.Add(antCol);

            // Value columns come from the first variant only, so members of other variants that
            // have no column with the same cleaned name are not shown. An empty group gets just
            // the key columns.
            if (_variantGroup.Members.Count != 0)
            {
                foreach (var member in _variantGroup.Members[0].Data.Members)
                {
                    AddColumn(member);
                }
            }
        }

        private void AddColumn(NVItemMember member)
        {
            // Members with an empty ValueString get no column, though their sub-members are still
            // visited. A cleaned name already present is not added twice.
            if(member.ValueString != string.Empty && !Columns.Contains(GetValidColumnName(member.Name)))
            {
                var valueCol = new DataColumn(GetValidColumnName(member.Name));

                Columns.Add(valueCol);
            }


            foreach (var childMember in member.Members)
            {
                AddColumn(childMember);
            }
        }

        private void InitializeRows()
        {
            foreach (var rfmPathAndVariant in _variantGroup.Members)
            {
                var row = NewRow() as NvVariantGroupDataRow;
                // Variant is set before the row is added because the key columns are read-only,
                // and ADO.NET allows changes to read-only columns only until the row has been
                // added to a table.
                row.Variant = rfmPathAndVariant;
                Rows.Add(row);
            }
        }


        /// <summary>
        /// Together with NewRowFromBuilder, this makes NewRow create NvVariantGroupDataRow, which
        /// the cast in InitializeRows relies on.
        /// </summary>
        protected override Type GetRowType()
        {
            return typeof(NvVariantGroupDataRow);
        }

        protected override DataRow NewRowFromBuilder(DataRowBuilder builder)
        {
            return new NvVariantGroupDataRow(builder);
        }

        void NvVariantGroupDataTable_ColumnChanged(object sender, DataColumnChangeEventArgs e)
        {
            var row = e.Row as NvVariantGroupDataRow;

            // The cell is read back as text. A DBNull cell gives an empty string.
            row.UpdateModelValue(e.Column.ColumnName, row[e.Column.ColumnName].ToString());
        }

        /// <summary>
        /// Uses the same cleaning as the row's GetValidColumnName. Both must stay identical for
        /// members to find their columns.
        /// </summary>
        private string GetValidColumnName(string columnName)
        {
            List<string> invalidCharList = new List<string>();

            invalidCharList.Add(" ");
            invalidCharList.Add("_");
            invalidCharList.Add(".");
            invalidCharList.Add("[");
            invalidCharList.Add("]");

            string validColumnName = columnName;

            foreach (string invalidChar in invalidCharList)
            {
                validColumnName = validColumnName.Replace(invalidChar, string.Empty);
            }

            return validColumnName;
        }
    }
}
