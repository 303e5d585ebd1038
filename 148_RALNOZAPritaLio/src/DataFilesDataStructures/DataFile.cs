/*
 * Abstract base for a loaded data file that exposes the test, parameter and loop-condition names
 * found in it. The static factory picks a concrete subclass from the file's format. The path
 * constructor stores the path and then has the subclass parse it at once.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml.Serialization;
using RALNOZA.ZaldaLin.Libraries.QsprSchemaLibrary;
using RALNOZA.ELNEVIK.DM.DataStructures.FormatDescriptorStructure;
using RALNOZA.PritaLio.PritaLioInterface;
using RALNOZA.PritaLio.Utilities;
using RALNOZA.ELNEVIK.DM.DataStructures;
using BindableObject = RALNOZA.PritaLio.PritaLioInterface.BindableObject;
using RALNOZA.QSPRTreeSchemaLibrary;

namespace RALNOZA.PritaLio.DataFilesDataStructures
{
    /// <summary>
    /// Summary description for DataFile.
    /// </summary>
    public abstract class DataFile : BindableObject, ITestData
    {
        private string fullPath;

        #region Static Methods

        public static DataFile CreateInstance(string filePath)
        {
            // QSPR and QTM files go to SuiteDataFile and tree files to TreeDataFile, checked in
            // that order. Any other file makes this throw rather than return null.
            if (QsprConvertor.IsQsprFile(filePath) || CommonFunctions.IsQtmFile(filePath))
                return new SuiteDataFile(filePath);

            if (QSPRTreeSchema.IsQSPRTreeFile(filePath))
                return new TreeDataFile(filePath);

            throw new Exception("Input file " + filePath + " is not supported");
        }

        #endregion

        #region Constructors

        public DataFile()
        {
        }

        public DataFile(string filePath)
        {
            // FullPath is set before Parse runs, so subclasses can read it while parsing.
            FullPath = filePath;
            // Parse is called from the base constructor, so it runs before the subclass
            // constructor body; subclass field initializers have already run by then.
            Parse(FullPath);
        }

        #endregion Constructors

        protected abstract void Parse(string filePath);

        public string FullPath
        {
            get { return fullPath; }
            protected set { fullPath = value; }
        }

        public string FileName
        {
            get { return Path.GetFileName(FullPath); }
        }

        #region ITestData Members

        public abstract List<string> TestNames { get; }
        public abstract List<string> ParameterNames { get; }
        public abstract List<string> LoopConditionNames { get; }

        #endregion
    }
}
