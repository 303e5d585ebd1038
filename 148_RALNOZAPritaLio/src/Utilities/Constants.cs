using System;
using System.Collections.Generic;
using System.Reflection;
using System.IO;
using System.Windows;

namespace RALNOZA.PritaLio.Utilities
{
    /// <summary>
    /// Holder Class for All Constant Values required for PritaLio Assembly
    /// </summary>
    public static class Constants
    {
        /// <summary>
        /// Text used for an indeterminate state
        /// </summary>
        public static readonly string IndeterminateState = "indeterminate";

        /// <summary>
        /// Read Only Drives List
        /// </summary>
        public static readonly string[] ReadOnlyDrives = {
                                                             "S:\\FormatDescriptors",
                                                             "r:\\",
                                                             "\\\\fileserver.example\\share\\FormatDescriptors",
                                                             @"\\archive.example\UMTS",
                                                         };
        /// <summary>
        /// Help File Path for PritaLio
        /// </summary>
        public static string HelpFilePath
        {
            get
            {
                // Resolves one folder above the application folder.
                return Path.Combine(ApplicationFolderPath, @"..\PritaLioHelp.pdf");
            }

        }
        /// <summary>
        /// Full Path of Application Folder of PritaLio
        /// </summary>
        public static string ApplicationFolderPath
        {
            get
            {
                return Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
            }
        }
        /// <summary>
        /// Full Path of Pragram files of PritaLio
        /// </summary>
        public static string ProgramFilesPath
        {
            get
            {
                // This variable is set only for a 32-bit process on 64-bit Windows; in that case
                // the x86 Program Files folder is used.
                if(!String.IsNullOrEmpty(Environment.GetEnvironmentVariable("PROCESSOR_ARCHITEW6432")))
                return Environment.GetEnvironmentVariable("ProgramFiles(x86)");
                else 
                    return Environment.GetEnvironmentVariable("ProgramFiles");
            }
        }
        /// <summary>
        /// DataMiner Possible Locations where PritaLio look's for the DataMiner
        /// </summary>
        public static readonly string[] DataMinerExecutablePathList= {
                                                                         @"C:\DataMiner\DataMiner.exe", 
                                                                         Path.Combine(ApplicationFolderPath, @"..\Dataminer\DataMiner.exe"),
                                                                         Path.Combine(ProgramFilesPath, @"Talvavan\Elberia\Bin\qdtr.exe"),
                                                                 };
        /// <summary>
        /// DataMiner .net Possible locations where PritaLio Look's for the DataMiner.net
        /// </summary>
        public static readonly string[] DataMinerNetExecutablePathList= {
                                                                             Path.Combine(ApplicationFolderPath, "..", "bin", "Dataminer.exe")
                                                                         }; 
        /// <summary>
        /// Default Location for Power point Template
        /// </summary>
        public static readonly string DefaultPowerPointTemplate = @"\DefaultTemplate.pptx";
    }

    /// <summary>
    /// This class stores all the event handling for drag and drop events
    /// </summary>
    class DragDropMouseEvents
    {
        #region TestName Textbox Events
        /// <summary>
        /// TestName Drag Drop Events
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public static void TestName_PreviewDragOver(object sender, System.Windows.DragEventArgs e)
        {
            // Marking the event handled with the result lets the textbox accept or reject only
            // these drag formats.
            e.Handled = (e.Data.GetDataPresent("DragTestItem") || e.Data.GetDataPresent("DragBaseTest"));
            e.Effects = (e.Handled) ? DragDropEffects.All : DragDropEffects.None;

        }
        /// <summary>
        /// When Data has been dropped in the TestName Textbox.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public static String TestName_Drop(object sender, System.Windows.DragEventArgs e)
        {
            if (e.Data.GetDataPresent("DragTestItem"))
            {
                // The cast throws if the payload under this format has a different type.
                return ((RALNOZA.PritaLio.DataFilesDataStructures.Test)e.Data.GetData("DragTestItem")).TestName;
            }
            else if (e.Data.GetDataPresent("DragBaseTest"))
            {
                return ((RALNOZA.QSPRTreeSchemaLibrary.BaseTest)e.Data.GetData("DragBaseTest")).Properties.TestName;
            }
            return null;
        }
        #endregion

        #region ParamenterName Textbox Events
        public static void ParameterName_PreviewDragOver(object sender, DragEventArgs e)
        {
            e.Handled = (e.Data.GetDataPresent("DragParameterItem") || e.Data.GetDataPresent("DragTestParameter"));
            e.Effects = (e.Handled) ? DragDropEffects.All : DragDropEffects.None;

        }
        /// <summary>
        /// When Data has been dropped in the ParamenterName Textbox.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public static String ParamenterName_Drop(object sender, System.Windows.DragEventArgs e)
        {
            if (e.Data.GetDataPresent("DragParameterItem"))
            {
                // ToString is used here rather than a cast, so any payload under this format is
                // accepted.
                return e.Data.GetData("DragParameterItem").ToString();
            }
            else if (e.Data.GetDataPresent("DragTestParameter"))
            {
                return ((RALNOZA.QSPRTreeSchemaLibrary.TestParameter)e.Data.GetData("DragTestParameter")).Name;
            }
            return null;
        }
        #endregion

        #region LoopCondition Textbox Events
        public static void LoopCondition_PreviewDragOver(object sender, DragEventArgs e)
        {
            e.Handled = (e.Data.GetDataPresent("DragLoopConditionItem") || e.Data.GetDataPresent("DragLoopCondition"));
            e.Effects = (e.Handled) ? DragDropEffects.All : DragDropEffects.None;

        }
        /// <summary>
        /// When Data ahs been dropped in the LoopCondition Textbox.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public static String LoopCondition_Drop(object sender, System.Windows.DragEventArgs e)
        {
            if (e.Data.GetDataPresent("DragLoopConditionItem"))
            {
                return ((RALNOZA.PritaLio.DataFilesDataStructures.LoopCondition)e.Data.GetData("DragLoopConditionItem")).LoopConditionName;
            }
            else if (e.Data.GetDataPresent("DragLoopCondition"))
            {
                return ((RALNOZA.QSPRTreeSchemaLibrary.LoopCondition)e.Data.GetData("DragLoopCondition")).LoopName;
            }
            return null;
        }
        #endregion
    }
}
