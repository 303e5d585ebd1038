using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Xml.Linq;
using System.IO;
using RALNOZA.PritaLio.PritaLioInterface;

using RALNOZA.ZaldaLin.Libraries.QsprSchemaLibrary;




namespace RALNOZA.PritaLio.Utilities
{
    public static class QTMToSUITEXmlConvertor
    {
        /// <summary>
        /// Converts QTMXml data to SUITEXml format.
        /// </summary>
        /// <param name="qtmXmlFilePath">The QTMXMl file path.</param>
        /// <param name="qsprXmlFilePath">The Qspr XML file path.</param>
        public static void ConvertToSUITEXml(string qtmXmlFilePath, ref string qsprXmlFilePath)
        {
            try
            {
                using (QsprConvertor objQsprConvertor = new QsprConvertor())
                {
                    objQsprConvertor.LoopConditions = string.Join(",", PritaLioGlobalInformation.DefaultLoopConditions);

                    FileInfo qtmFilePath = new FileInfo(qtmXmlFilePath);

                    if (PritaLioInterface.CommonFunctions.IsQtmFile(qtmFilePath.FullName))
                    {
                        // The incoming ref value is read as a target folder, then overwritten with
                        // the full path of the converted file.
                        qsprXmlFilePath = GetQSPRFileName(qtmFilePath, qsprXmlFilePath);
                        objQsprConvertor.ConvertQtmXmlToQsprXml(qtmXmlFilePath, qsprXmlFilePath);
                    }
                    else
                    {
                        // A file that is not in the QTM form is passed through unchanged, so after
                        // this call the ref argument always names the file to load next, converted
                        // or not.
                        qsprXmlFilePath = qtmXmlFilePath;
                    }
                }
            }
            catch (Exception ex)
            {
                // In Native mode errors are shown and swallowed, and the ref argument keeps whatever
                // value it held when the error hit; in every other mode they reach the caller.
                if (PritaLioInterface.Constants.PritaLioMode == PritaLioModes.Native)
                {
                    System.Windows.MessageBox.Show("There was an error converting QtmXml file to Qspr format. --->" + ex.Message);
                }
                else
                {
                    throw;
                }
            }
        }

        /// <summary>
        /// Converts a QTM xml file into suite (Qspr xml) files in the PritaLio temporary folder and
        /// gives their paths. The file is not checked for being QTM here, and exceptions reach the
        /// caller.
        /// </summary>
        public static List<string> ConvertQtmFilesToSuiteFiles(string qtmFilePath)
        {
            using (QsprConvertor qsprConvertor = new QsprConvertor())
            {
                DataTable qtmUnifiedCompleteData = QTMXmlSchema.ROOT.LoadFromFile(qtmFilePath).ConvertToQtmFormatUnitData().ToTable();
                return qsprConvertor.GenerateSuiteData(qtmUnifiedCompleteData, CommonFunctions.GetPritaLioTemporaryDirectoryPath(), null);
            }
        }

        /// <summary>
        /// Determines whether given file path is a QSPR file or not.
        /// </summary>
        /// <param name="filePath">The file path.</param>
        /// <returns>
        ///   <c>true</c> if [is qspr file] [the specified file path]; otherwise, <c>false</c>.
        /// </returns>
        public static bool IsQsprFile(string filePath)
        {
            return QsprConvertor.IsQsprFile(filePath);
        }

        /// <summary>
        /// Gets the QSPR file name.
        /// </summary>
        /// <param name="qtm">The QTM.</param>
        /// <param name="filePath">The file path.</param>
        /// <returns>Qspr File Name</returns>
        public static string GetQSPRFileName(FileInfo qtm, string filePath)
        {
            string qtmName = qtm.Name;
            // A leading "c_" is swapped for "q_" rather than stacked, so "c_run.xml" becomes
            // "q_run.xml" and "run.xml" becomes "q_run.xml".
            if (qtmName.StartsWith("c_"))
            {
                qtmName = qtmName.Remove(0, 2);
            }

            qtmName = "q_" + qtmName;

            string qspr;

            // With no folder given, the new file goes next to the source file.
            if (string.IsNullOrEmpty(filePath))
            {
                qspr = Path.Combine(qtm.DirectoryName, qtmName);
            }
            else
            {
                qspr = Path.Combine(filePath, qtmName);
            }

            return qspr;
        }

        /// <summary>
        /// Converts Suite Files to DataTable.
        /// </summary>
        /// <param name="listOfSuiteFilesPath">The list of suite file paths.</param>
        /// <param name="filterData">The filter data.</param>
        /// <param name="worker">The worker.</param>
        /// <returns>Filtered Data</returns>
        public static System.Data.DataTable ConvertSuiteFilesToDataTable(List<FileItem> listOfSuiteFilesPath, Func<System.Data.DataTable, System.Data.DataTable> filterData = null, CancellableBackgroundWorker worker = null)
        {
            // An empty list, or a cancel before the first file, returns this table with no columns
            // and no rows.
            System.Data.DataTable suiteData = new System.Data.DataTable();

            using (RALNOZA.ZaldaLin.Libraries.QsprSchemaLibrary.QsprConvertor objQsprConvertor = new RALNOZA.ZaldaLin.Libraries.QsprSchemaLibrary.QsprConvertor())
            {
                System.Data.DataTable dataTable;

                // Every converter in this class gets the same loop conditions, so files loaded or
                // written by any of these methods are shaped alike.
                objQsprConvertor.LoopConditions = string.Join(",", PritaLioGlobalInformation.DefaultLoopConditions);

                int sessionRID = 1;
                foreach (var file in listOfSuiteFilesPath)
                {
                    if (worker != null)
                    {
                        // Cancellation is only checked before each file, so a file already being
                        // read is finished, and the rows gathered so far are returned, not
                        // discarded.
                        if (worker.CancellationPending)
                        {
                            break;
                        }
                    }

                    // Passing false here differs from the single-file loader below, which passes
                    // true for the same argument.
                    dataTable = objQsprConvertor.GenerateQDMFormattedData(file.FullPath, false, null, null, null);

                    if (filterData != null)
                    {
                        dataTable = filterData(dataTable);
                    }

                    //To fix Q1986, As discussed, We have decided to go with using SessionDataRID to identify the file for a given row.
                    dataTable.AsEnumerable().ForEach(row => row["SessionDataRID"] = sessionRID);

                    sessionRID++;
                    // Merge appends every file's rows into one table, and the SessionDataRID value
                    // stamped just before is the only thing telling which file each row came from.
                    suiteData.Merge(dataTable);
                }
            }

            return suiteData;
        }

        /// <summary>
        /// Converts QTM Data To Data Table.
        /// </summary>
        /// <param name="listOfFiles">The list of files.</param>
        /// <param name="filterData">The filter data.</param>
        /// <param name="worker">The worker.</param>
        /// <returns>Filtered Data</returns>
        public static System.Data.DataTable ConvertQtmDataToDataTable(List<FileItem> listOfFiles, Func<System.Data.DataTable, System.Data.DataTable> filterData = null, CancellableBackgroundWorker worker = null)
        {
            System.Data.DataTable qtmData = new System.Data.DataTable();
            System.Data.DataTable dataTable;

            int sessionRID = 1;
            foreach (FileItem item in listOfFiles)
            {
                if (worker != null)
                {
                    if (worker.CancellationPending)
                    {
                        break;
                    }
                }

                dataTable = QTMXmlSchema.ROOT.LoadFromFile(item.FullPath).ConvertToQtmFormatUnitData().ToTable();

                if (filterData != null)
                {
                    dataTable = filterData(dataTable);
                }

                //To fix Q1986, As discussed, We have decided to go with using SessionDataRID to identify the file for a given row.
                dataTable.AsEnumerable().ForEach(row => row["SessionDataRID"] = sessionRID);

                sessionRID++;
                qtmData.Merge(dataTable);
            }

            return qtmData;
        }

        /// <summary>
        /// Converts a Suite to DataTable.
        /// </summary>
        /// <param name="suiteFilePath">The suite file path.</param>
        /// <returns>DataTable</returns>
        public static System.Data.DataTable ConvertSuiteFileToDataTable(string suiteFilePath)
        {
            System.Data.DataTable unitTable = new System.Data.DataTable();

            using (RALNOZA.ZaldaLin.Libraries.QsprSchemaLibrary.QsprConvertor objQsprConvertor = new RALNOZA.ZaldaLin.Libraries.QsprSchemaLibrary.QsprConvertor())
            {
                objQsprConvertor.LoopConditions = string.Join(",", PritaLioGlobalInformation.DefaultLoopConditions);

                unitTable = objQsprConvertor.GenerateQDMFormattedData(suiteFilePath, true, null, null, null);
            }

            return unitTable;
        }

        /// <summary>
        /// Converts Tabular data To files.
        /// </summary>
        /// <param name="tbl">The tbl.</param>
        /// <param name="folderPath">The folder path.</param>
        public static List<string> ConvertTabularDataToFiles(DataTable tbl, string folderPath)
        {
            List<string> filePaths = new List<string>();

            using (RALNOZA.ZaldaLin.Libraries.QsprSchemaLibrary.QsprConvertor objQsprConvertor = new RALNOZA.ZaldaLin.Libraries.QsprSchemaLibrary.QsprConvertor())
            {
                objQsprConvertor.LoopConditions = string.Join(",", PritaLioGlobalInformation.DefaultLoopConditions);

                // The list of written paths comes straight from the converter; the new list made
                // above is only a default that is replaced.
                filePaths = objQsprConvertor.GenerateSuiteData(tbl, folderPath, null);
            }

            return filePaths;
        }
    }  
}
