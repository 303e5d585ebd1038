/*
 * Holds the flags and text values that describe the connected database, filled in by
 * DataAccessManager.GetDatabaseProperties from the NAME/VALUE rows of a stored procedure. Each
 * constant is a column name, the stored procedure's name, or a key expected in the NAME column.
 * Fields start at false or "NA", and a caller sees those defaults for any key the procedure does
 * not return, because each load starts from a fresh instance.
 */
using System;

namespace RALNOZA.QDM.Libraries.DBAccessLibrary
{
    public class DBProperties
    {
        #region CONSTANTS

        /// <summary>
        /// The reader indexes each row by NAME_COL.ToUpper() and VALUE_COL.ToUpper(), so the result
        /// set must offer columns under those upper-cased names.
        /// </summary>
        public const string NAME_COL = "NAME";
        public const string VALUE_COL = "VALUE";
        /// <summary>
        /// Keys compared with the upper-cased NAME text of each row; these are already upper case,
        /// so the reader compares them without converting them.
        /// </summary>
        public const string SYSTEM_NAME = "SYSTEMNAME";
        public const string CLR_VERSION = "CLRVERSION";
        public const string PARAM_RESULT_EXIST = "PARAMRESULTEXIST";
        public const string IS_ROW_COUNT_AVAILABLE = "ISROWCOUNTAVAILABLE";
        public const string IS_SAMPLING_AVAILABLE = "ISSAMPLINGAVAILABLE";
        public const string HAS_AKEY_DATA = "HASAKEYDATA";
        public const string IS_QMT = "ISQMT";
        public const string ISNEWSCHEMA = "ISNEWSCHEMA";
        /// <summary>
        /// Unlike the keys above, these two are mixed case, and the reader upper-cases them before
        /// comparing, so a row named simpleregistration or SIMPLEREGISTRATION both match.
        /// </summary>
        public const string IS_SIMPLE_REGISTRATION = "SimpleRegistration";
        public const string STORE_XML_FILE = "StoreXmlFile";
        /// <summary>
        /// Name of the stored procedure passed to RunStoredProcedure, not a row key.
        /// </summary>
        public const string GET_DATABASE_PROPERTIES = "uspGetDatabaseProperties";
        /// <summary>
        /// Compared without ToUpper, so matching depends on this text staying upper case.
        /// </summary>
        public const string AUTO_FORMATDESCRIPTOR = "AUTOFORMATDESCRIPTOR";

        #endregion

        /// <summary>
        /// Has no initializer, but as a bool it still starts false like the fields below.
        /// </summary>
        private bool autoFormatDescriptor;
        private bool paramResultExist = false;
        private bool isQMT = false;
        private bool hasAkeyData = false;
        private bool isRowCountAvailable = false;
        private bool isSamplingAvailable = false;
        private bool isNewSchema = false;
        private bool isSimpleRegistration = false;
        private bool storeXmlFile = false;
        /// <summary>
        /// "NA" is the starting value of both strings and also what the reader writes back if
        /// reading the VALUE cell throws.
        /// </summary>
        private string systemName = "NA";
        private string clrVersion = "NA";

        public DBProperties()
        { }

        #region PROPERTIES

        /// <summary>
        /// Should Format Descriptor Be Shown
        /// </summary>
        public bool AutoFormatDescriptor
        {
            set
            {
                autoFormatDescriptor = value;
            }
            get
            {
                return autoFormatDescriptor;
            }
        }

        /// <summary>
        /// Get System Name
        /// </summary>
        public string SystemName
        {
            // Holds the VALUE cell's ToString() text, so a DBNull cell gives an empty string
            // rather than "NA".
            get
            {
                return systemName;
            }
            set
            {
                systemName = value;
            }
        }

        /// <summary>
        /// Get CLR Version
        /// </summary>
        public string DatabaseCLRVersion
        {
            get
            {
                return clrVersion;
            }
            set
            {
                clrVersion = value;
            }
        }

        /// <summary>
        /// Check If Parameter Result Exists
        /// </summary>
        public bool ParamResultExist
        {
            // The setters store values as given; the reader produces them with Convert.ToBoolean
            // and writes false when conversion throws, e.g. "True" gives true but "yes" gives
            // false.
            set
            {
                paramResultExist = value;
            }
            get
            {
                return paramResultExist;
            }
        }

        /// <summary>
        /// Check if System Is QMT
        /// </summary>
        public bool IsQMT
        {
            set
            {
                isQMT = value;
            }
            get
            {
                return isQMT;
            }
        }

        /// <summary>
        /// Has AKEY Data
        /// </summary>
        public bool HasAkeyData
        {
            set
            {
                hasAkeyData = value;
            }
            get
            {
                return hasAkeyData;
            }
        }

        /// <summary>
        /// Is Row Count Available in the System
        /// </summary>
        public bool IsRowCountAvailable
        {
            set
            {
                isRowCountAvailable = value;
            }
            get
            {
                return isRowCountAvailable;
            }
        }

        /// <summary>
        /// Is Sampling Parameter Available in System
        /// </summary>
        public bool IsSamplingAvailable
        {
            set
            {
                isSamplingAvailable = value;
            }
            get
            {
                return isSamplingAvailable;
            }
        }

        /// <summary>
        /// Check If New Schema
        /// </summary>
        public bool IsNewSchema
        {
            set
            {
                isNewSchema = value;
            }
            get
            {
                return isNewSchema;
            }
        }

        /// <summary>
        /// Check If Simple Registration
        /// </summary>
        public bool IsSimpleRegistration
        {
            set
            {
                isSimpleRegistration = value;
            }
            get
            {
                return isSimpleRegistration;
            }
        }

        /// <summary>
        /// Store Xml File
        /// </summary>
        public bool StoreXmlFile
        {
            set
            {
                storeXmlFile = value;
            }
            get
            {
                return storeXmlFile;
            }
        }

        #endregion
    }
}
