using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using RALNOZA.QTMInterface;

namespace RALNOZA.QTMDotNetKernelInterface
{
    /// <summary>
    /// Reads the parameter info CSV (one row a parameter: TestName, ParamName, LowerLimit, UpperLimit, Unit)
    /// and builds the current test details from it for QTMInfo.
    /// </summary>
    internal static class ExternalInfo
    {
        internal static List<string[]> parseCSV(string fullCSVFileName)
        {
            List<string[]> rows = new List<string[]>();
            foreach (string line in File.ReadAllLines(fullCSVFileName))
            {
                if (line.Trim().Length == 0)
                    continue;
                string[] fields = line.Split(',');
                for (int i = 0; i < fields.Length; i++)
                    fields[i] = fields[i].Trim();
                rows.Add(fields);
            }
            return rows;
        }

        internal static MsgData GenerateMsgData(string testName, string userDefinedTestName, List<string[]> parsedData)
        {
            MsgData msgData = new MsgData();
            msgData.TestFullPath = userDefinedTestName;
            msgData.time = DateTime.Now;
            ArrayList paramResults = new ArrayList();
            foreach (string[] row in parsedData)
            {
                if (row.Length < 2 || row[0] != testName)
                    continue;
                ParamValue param = new ParamValue();
                param.ParamName = row[1];
                param.LL = new ArrayList();
                param.UL = new ArrayList();
                param.LL.Add(row.Length > 2 ? row[2] : "");
                param.UL.Add(row.Length > 3 ? row[3] : "");
                param.Unit = row.Length > 4 ? row[4] : "";
                paramResults.Add(param);
            }
            msgData.ParamResult = paramResults;
            return msgData;
        }
    }
}
