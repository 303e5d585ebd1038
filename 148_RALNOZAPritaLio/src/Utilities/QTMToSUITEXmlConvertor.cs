using System;
using System.Collections.Generic;
using System.Windows;
using System.IO;
using System.Data;
using RALNOZA.QTMXmlSchema;
using RALNOZA.PritaLio.PritaLioInterface;
using RALNOZA.ZaldaLin.Libraries.QsprSchemaLibrary;


namespace RALNOZA.PritaLio.Utilities
{
    public static class QTMToSUITEXmlConvertor
    {

        /// <summary>
        /// Convert QTM Xml into Qspr Xml
        /// </summary>
        public static void ConvertToSUITEXml(string qtmXmlFilePath, ref string qsprXmlFilePath)
        {
            try
           {
              using (QsprConvertor qsprConvertor = new QsprConvertor())
              {
                  
                  ///Defined the Loop Conditions
                   qsprConvertor.LoopConditions = "RF Mode,Channel,Temp,Band,RC,Traffic Data Rate,Cell Power,Raw_DAC,Ref Chan,HdetPwrList,AGC,agc,Tx Power,Index,Rx_Gain_Range,LPM,NVMode,RxPM,LNA,LNARange,RxPath,PARange,Technology";

                   // The ref path is an output folder on entry and the full converted file path on
                   // return.
                   FileInfo qtmFile = new FileInfo(qtmXmlFilePath);
                   ///Check for the source file is QTM
                   if (CommonMethods.IsQtmFile(qtmFile.FullName))
                     {
                         ///To Get the QSPR file name
                         qsprXmlFilePath = GetQSPRFileName(qtmFile, qsprXmlFilePath);
                         ///COnvert QTM to QSPR XMl
                         qsprConvertor.ConvertQtmXmlToQsprXml(qtmXmlFilePath, qsprXmlFilePath);
                     }
                   else
                     {
                         // A file that is not QTM is passed through unchanged, so callers read
                         // back the source path and use it as is.
                         qsprXmlFilePath = qtmXmlFilePath;
                     }
              }
           }
           catch (Exception Ex)
           {
            
               // In GUI mode errors are reported and swallowed, and qsprXmlFilePath keeps whatever
               // value it had when the exception was thrown; otherwise they reach the caller.
               if ( Constants.PritaLioMode == PritaLioModes.GUI )
               MessageBox.Show("There was an error converting QtmXml file to Qspr format. --->" + Ex.Message);
               else
                   throw;
            
           }
       }

        /// <summary>
        /// Converting QTM xml file into Qspr xml file
        /// </summary>
        public static List<string> ConvertQtmFilesToSuiteFiles(string qtmFilePath)
        {
            List<string> generatedFilePathList = new List<string>();
            using (RALNOZA.ZaldaLin.Libraries.QsprSchemaLibrary.QsprConvertor qsprConvertor = new QsprConvertor())
            {
                // Unlike ConvertToSUITEXml, the file is not checked for being QTM here, and
                // exceptions reach the caller.
                DataTable qtmUnifiedCompleteData = ROOT.LoadFromFile(qtmFilePath).ConvertToQtmFormatUnitData().ToTable();
                // Output always goes to the PritaLio temporary folder; the returned list holds every
                // generated file path.
                generatedFilePathList = qsprConvertor.GenerateSuiteData(qtmUnifiedCompleteData, CommonFunctions.GetPritaLioTemporaryDirectoryPath(), null,false);
            }
            return generatedFilePathList;
        }

        /// <summary>
        /// Check whether the selected file is Qspr file or not
        /// </summary>
        public static bool IsQsprFile(string filePath)
        {
            return QsprConvertor.IsQsprFile(filePath);
        }

        /// <summary>
        /// Get the Qspr file path following the file name convention
        /// </summary>
        public static string GetQSPRFileName(FileInfo qtm, string filePath)
        {
            string fileName = qtm.Name;
            // Only a leading lowercase "c_" is swapped for "q_"; "c_run.xml" becomes "q_run.xml",
            // while "run.xml" becomes "q_run.xml" and "C_run.xml" becomes "q_C_run.xml".
            if (fileName.StartsWith("c_"))
            {
                fileName = fileName.Remove(0, 2);
            }
            fileName = "q_" + fileName;
            
            string qsprFilePath;
            // An empty or null folder puts the output next to the source file; otherwise filePath
            // is a folder, not a file, and the name is always derived.
            if (string.IsNullOrEmpty(filePath))
                qsprFilePath = Path.Combine(qtm.DirectoryName, fileName);
            else
                qsprFilePath = Path.Combine(filePath, fileName);

            return qsprFilePath;
        }
    }
}
