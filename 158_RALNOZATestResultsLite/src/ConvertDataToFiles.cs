// Written for the build: the converter behind "Convert Intermediate Files" and "Export To Xml" of
// TestResultsLite and UltraResults is in no part.
using System;
using System.Collections;
using System.Data;
using System.Text;
using RALNOZA.QTMInterface;

namespace RALNOZA.TestResultsLite
{
    /// <summary>
    /// Writes a results table and the tester configuration into one XML file (the table, then a
    /// TesterConfiguration table of names and values). From the intermediate files a run leaves
    /// (INTERMEDIATE_BIN_FILE, INTERMEDIATE_CONFIG_FILE) what could not be read is told in
    /// ErrorMessage.
    /// </summary>
    public class ConvertDataToFiles
    {
        public StringBuilder ErrorMessage = new StringBuilder();

        public ConvertDataToFiles(string outputFile)
        {
            DataTable results = TestData.ReadDataFromFile(ConstantNames.INTERMEDIATE_BIN_FILE) as DataTable;
            if (results == null)
            {
                ErrorMessage.AppendLine("Intermediate file: " + ConstantNames.INTERMEDIATE_BIN_FILE + " is missing or holds no results");
            }
            ArrayList configs = TestData.ReadDataFromFile(ConstantNames.INTERMEDIATE_CONFIG_FILE) as ArrayList;
            if (configs == null)
            {
                ErrorMessage.AppendLine("Intermediate file: " + ConstantNames.INTERMEDIATE_CONFIG_FILE + " is missing or holds no tester configuration");
            }
            Write(results, configs, outputFile);
        }

        public ConvertDataToFiles(DataTable results, ArrayList configs, string outputFile)
        {
            Write(results, configs, outputFile);
        }

        private static void Write(DataTable results, ArrayList configs, string outputFile)
        {
            DataSet data = new DataSet("QTMResults");
            if (results != null)
            {
                DataTable table = results.Copy();
                table.TableName = "Results";
                data.Tables.Add(table);
            }
            DataTable configTable = data.Tables.Add("TesterConfiguration");
            configTable.Columns.Add("Name");
            configTable.Columns.Add("Value");
            foreach (TesterConfigurationInfo config in configs ?? new ArrayList())
            {
                configTable.Rows.Add(config.Name, config.Value);
            }
            data.WriteXml(outputFile, XmlWriteMode.WriteSchema);
        }
    }
}
