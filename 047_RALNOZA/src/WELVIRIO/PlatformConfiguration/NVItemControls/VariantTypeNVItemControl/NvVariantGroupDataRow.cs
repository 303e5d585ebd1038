/*
 * A typed data row for one RF path and variant of a variant group, showing its five key fields and
 * its member values in columns named after the members. Assigning Variant fills the key columns
 * and walks the variant's member tree, binding each member whose cleaned name matches a column.
 * The row keeps a map from column name to member so that UpdateModelValue, called by the table
 * when a cell changes, can push text into the model. It also listens to each bound member so that
 * a rejected value is restored.
 */
using System.Collections.Generic;
using System.Data;
using RALNOZA.QRCT.ModuleLib.Interfaces;
using RALNOZA.QRCT.PlatformConfiguration.Logs;

namespace RALNOZA.QRCT.PlatformConfiguration.NVItemControls.VariantTypeNVItemControl
{
    public class NvVariantGroupDataRow : DataRow
    {
        private NVRfmPathAndVariant variant;
        /// <summary>
        /// Keyed by cleaned column name. A later member with the same cleaned name replaces the
        /// earlier one here.
        /// </summary>
        private Dictionary<string, NVItemMember> valueRows; 

        /// <summary>
        /// Runs when the table creates a row, so the five key columns must already exist in the
        /// table. They start as empty strings rather than DBNull, which keeps the string casts in
        /// the getters valid.
        /// </summary>
        internal NvVariantGroupDataRow(DataRowBuilder builder)
            : base(builder)
        {
            valueRows = new Dictionary<string, NVItemMember>();
            Tech = string.Empty;
            Band = string.Empty;
            SignalPath = string.Empty;
            Device = string.Empty;
            Antenna = string.Empty;

        }

        public string Tech
        {
            get { return (string)this["Tech"]; }
            set { this["Tech"] = value; }
        }

        public string Band
        {
            get { return (string)this["Band"]; }
            set { this["Band"] = value; }
        }

        public string SignalPath
        {
            get { return (string)this["Signal Path"]; }
            set { this["Signal Path"] = value; }
        }

        public string Device
        {
            get { return (string)this["Device"]; }
            set { this["Device"] = value; }
        }

        public string Antenna
        {
            get { return (string)this["Antenna"]; }
            set { this["Antenna"] = value; }
        }

        public NVRfmPathAndVariant Variant
        {
            get { return variant; }
            set
            {
                variant = value;
                Tech = value.Tech;
                Band = value.Band;
                SignalPath = value.SignalPath;
                Device = value.Device;
                Antenna = value.Antenna;

                foreach (var member in value.Data.Members)
                {
                    addMember(member);
                }
            }
        }

        private void addMember(NVItemMember member)
        {
            // Only members with a matching column are written and bound. Children are visited
            // either way, so nested members can match even when their parent does not.
            if (Table.Columns.Contains(GetValidColumnName(member.Name)))
            {
                this[GetValidColumnName(member.Name)] = member.ValueString;
                
                
                valueRows[GetValidColumnName(member.Name)] = member;

                // Subscribes so that a rejected model change can be rolled back in the model and the row.
                member.OnValueChanged += new System.EventHandler<NVMemberValueChangedEventArgs>(Member_OnValueChanged);
            }
           

            foreach (var childMember in member.Members)
            {
                addMember(childMember);
            }
        }

        private void Member_OnValueChanged(object sender, NVMemberValueChangedEventArgs e)
        {
           
            // A non-empty validation error means the new value was refused. The member is set back
            // and the row's column to its old value, and the error is logged.
            if(e.ValidationError != string.Empty)
            {
                PlatformConfigurationLogger.Instance.LogMessage(e.ValidationError);
                e.Memeber.ValueString = e.OldValue;
                // This row write raises the table's ColumnChanged event, which sends the restored
                // text through UpdateModelValue to the member again.
                this[GetValidColumnName(e.Memeber.Name)] = e.Memeber.ValueString;
              
            }
        }


        public void UpdateModelValue(string columnName, string value)
        {
            NVItemMember itemMember;
            // Columns without a bound member, such as the five key columns, find nothing here and
            // are skipped.
            valueRows.TryGetValue(columnName, out itemMember);
            if (itemMember == null)
            {
                return;
            }
            itemMember.ValueString = value;
        }


        /// <summary>
        /// Strips spaces, underscores, dots and square brackets, so "tx_gain[0].val" becomes
        /// "txgain0val". Distinct names can collapse to one: "a_b" and "ab" both give "ab". This
        /// must match the table's copy of the method, or members will not find their columns.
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
