/*
 * Splits the configuration's error code into a main part made of its first four characters and a
 * sub part made of the rest. It appends them as MainErr and SubErr entries to the Information
 * array and writes both into RunTitle. A missing or empty error code leaves everything unchanged.
 * Every path returns All.
 */
using System;
using System.Collections.Generic;
using RALNOZA.QTMXmlSchema;
using System.Xml.Serialization;

namespace RALNOZA.XmlToDBPreProcess
{
    class SplitErrorCode : IPreProcess
    {
        const int ERRORCODE_LENGTH = 4;
        const string MAIN_ERRORCODE = "MainErr";
        const string SUB_ERRORCODE = "SubErr";
        public ConversionType ApplyPreProcessType(ref ROOT qtmXml, string[] Arguments)
        {
            if (qtmXml.ConfigInfo.ERROR_CODE == null || qtmXml.ConfigInfo.ERROR_CODE == string.Empty)
            {
                return ConversionType.All;
            }

            string mainErrorCode = qtmXml.ConfigInfo.ERROR_CODE;
            // A code of four characters or fewer gives an empty sub code.
            string errorCode = mainErrorCode.Length > ERRORCODE_LENGTH ? mainErrorCode.Substring(ERRORCODE_LENGTH) : string.Empty;

            ROOTConfigInfo[] configInfo = qtmXml.ConfigInfo.Information;
            // One slot holds the main code and a second is added only when a sub code exists, on
            // top of any existing entries.
            int newLength = errorCode == null || errorCode == string.Empty ? 1 : 2;
            newLength = configInfo == null || configInfo.Length <= 0 ? newLength : configInfo.Length + newLength;
            ROOTConfigInfo[] newConfigInfo = new ROOTConfigInfo[newLength];

            ROOTConfigInfo mainErrorCodeConfigInfo = new ROOTConfigInfo();
            mainErrorCodeConfigInfo.Key = MAIN_ERRORCODE;
            mainErrorCodeConfigInfo.Value = mainErrorCode.Substring(0, Math.Min(ERRORCODE_LENGTH, mainErrorCode.Length));

            if (configInfo != null)
            {
                configInfo.CopyTo(newConfigInfo, 0);
            }
            // Existing entries keep their places, the main code takes the last slot, and the sub
            // code, when present, takes the one before it. With three entries and "E1234567",
            // indexes 3 and 4 hold SubErr 4567 and MainErr E123.
            newConfigInfo.SetValue(mainErrorCodeConfigInfo, (newConfigInfo.Length - 1));

            string runTitle = qtmXml.ConfigInfo.RunTitle;
            if (runTitle.Length != 0)
            {
                // The title "Run" becomes "Run_ _MainErr__E123_ _SubErr__4567", while an empty
                // title starts directly with MainErr.
                runTitle = runTitle + "_ _";
            }
            runTitle = runTitle + mainErrorCodeConfigInfo.Key + "__" + mainErrorCodeConfigInfo.Value;
            runTitle = runTitle + "_ _";

            if (!string.IsNullOrEmpty(errorCode))
            {
                ROOTConfigInfo subErrorCodeConfigInfo = new ROOTConfigInfo();
                subErrorCodeConfigInfo.Key = SUB_ERRORCODE;
                subErrorCodeConfigInfo.Value = errorCode;
                newConfigInfo.SetValue(subErrorCodeConfigInfo, (newConfigInfo.Length - 2));
                runTitle = runTitle + subErrorCodeConfigInfo.Key + "__" + subErrorCodeConfigInfo.Value;
            }

            qtmXml.ConfigInfo.Information = newConfigInfo;
            qtmXml.ConfigInfo.RunTitle = runTitle;
            return ConversionType.All;
        }
    }
}
