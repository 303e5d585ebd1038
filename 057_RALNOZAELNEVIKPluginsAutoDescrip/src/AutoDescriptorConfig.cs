/*
 * Holds the list of per-DLL descriptor settings and builds it in one of two ways: from an XML
 * config file at a fixed path, or from a DataTable whose rows carry the five named columns.
 * LoadAutoConfiguration returns an empty configuration when the file is missing.
 * CreateAutoDescriptorFromTable never returns null; it gives an empty configuration when the table
 * is null, has no rows, or lacks any required column. The column-name constants are shared by
 * HasRequiredColumns, which gates the table path, and by the loop that copies each row.
 */
using System;
using RALNOZA.ELNEVIK.DM.DataStructures;
using System.Xml.Serialization;
using System.Data;
using System.Collections;
using System.Xml.Schema;
using System.Collections.ObjectModel;
using RALNOZA.ELNEVIK.DM.SharedLibrary;

namespace RALNOZA.ELNEVIK.Plugins.AutoDescriptorPlugins
{
    [Serializable]
    public class AutoDescriptorConfig
    {
        private const string configFilePath = @"c:\Talvavan\Pritalio\AutoDescriptor.config";

        //columns in the DLL source table
        private const string dllColumnName = "source_name";
        private const string technologyColumn = "name";
        private const string fdColumn = "FD";
        private const string fdFailAnalysisColumn = "FD_FailAnalysis";
        private const string limitDescColumn = "LD";

        private ObservableCollection<AutoDescriptorConfigItem> autoDescriptorConfigItems = new ObservableCollection<AutoDescriptorConfigItem>();

        /// <summary>
        /// With XmlElement on the collection, each item is written as a repeated
        /// AutoDescriptorConfigItem element directly under the root, with no wrapping list element.
        /// </summary>
        [XmlElement("AutoDescriptorConfigItem", Form = XmlSchemaForm.Unqualified)]
        public ObservableCollection<AutoDescriptorConfigItem> AutoDescriptorConfigItems
        {
            get { return autoDescriptorConfigItems; }
            set { autoDescriptorConfigItems = value; }
        }

        #region Public methods

        /// <summary>
        /// A missing file gives an empty configuration. Any exception thrown while deserializing an
        /// existing file reaches the caller; the plugin constructor catches it and logs it.
        /// </summary>
        public static AutoDescriptorConfig LoadAutoConfiguration()
        {
            if (System.IO.File.Exists(configFilePath))
                return CommonFunctions.Deserialize<AutoDescriptorConfig>(configFilePath);
            else
                return new AutoDescriptorConfig();              
        }

        public static AutoDescriptorConfig CreateAutoDescriptorFromTable(DataTable tbl)
        {
            AutoDescriptorConfig descriptorConfig = new AutoDescriptorConfig();

            // Checking the columns once up front means the per-row indexers below cannot fail on a
            // missing column. If any check fails, the empty configuration is returned instead of
            // an error.
            if (tbl != null && tbl.Rows.Count > 0 && HasRequiredColumns(tbl))
            {
                for (int i = 0; i < tbl.Rows.Count; i++)
                {
                    AutoDescriptorConfigItem configItem = new AutoDescriptorConfigItem();
                    // A DBNull cell becomes an empty string, so no item field is set from a null
                    // cell. The three path fields still go through the item's path-resolving
                    // setters.
                    configItem.DllName = Convert.IsDBNull(tbl.Rows[i][dllColumnName]) ? string.Empty : tbl.Rows[i][dllColumnName].ToString();
                    configItem.Technology = Convert.IsDBNull(tbl.Rows[i][technologyColumn]) ? string.Empty : tbl.Rows[i][technologyColumn].ToString();
                    configItem.FormatDescriptorPath = Convert.IsDBNull(tbl.Rows[i][fdColumn]) ? string.Empty : tbl.Rows[i][fdColumn].ToString();
                    configItem.FailureAnalysisFormatDescriptorPath = Convert.IsDBNull(tbl.Rows[i][fdFailAnalysisColumn]) ? string.Empty : tbl.Rows[i][fdFailAnalysisColumn].ToString();
                    configItem.LimitDescriptorPath = Convert.IsDBNull(tbl.Rows[i][limitDescColumn]) ? string.Empty : tbl.Rows[i][limitDescColumn].ToString();
                    descriptorConfig.AutoDescriptorConfigItems.Add(configItem);                    
                }
            }
            
            return descriptorConfig;
        }

        #endregion

        #region Private methods

        /// <summary>
        /// Each of the five bits marks one required column. The switch matches column names
        /// case-sensitively and ignores any extra columns. For example, a table with source_name,
        /// name, FD and LD but no FD_FailAnalysis leaves bit 3 clear, so the method returns false.
        /// </summary>
        private static bool HasRequiredColumns(DataTable tbl)
        {
            BitArray bitArray = new BitArray(5); //if the table has all five columns needed, then the chuck will be fully described by the config
            for (int i = 0; i < tbl.Columns.Count; i++)
            {
                switch (tbl.Columns[i].ColumnName)
                {
                    case dllColumnName:
                        bitArray.Set(0, true);
                        break;
                    case technologyColumn:
                        bitArray.Set(1, true);
                        break;
                    case fdColumn:
                        bitArray.Set(2, true);
                        break;
                    case fdFailAnalysisColumn:
                        bitArray.Set(3, true);
                        break;
                    case limitDescColumn:
                        bitArray.Set(4, true);
                        break;
                }
            }

            // ANDs the five bits together, so a single missing column makes the result false.
            bool ContainsAllColumns = true;
            for (int i = 0; i < bitArray.Length; i++)
            {
                ContainsAllColumns = ContainsAllColumns & bitArray.Get(i);
            }

            return ContainsAllColumns;
        }

        #endregion
    }
}
