/*
 * Declares the contract each pre-processor implements, which takes the ROOT by reference with
 * string arguments, plus the conversion levels and pre-process kinds.
 */
using System;
using RALNOZA.QTMXmlSchema;

namespace RALNOZA.XmlToDBPreProcess
{
    public interface IPreProcess
    {
        ConversionType ApplyPreProcessType(ref ROOT qtmXml, string[] Arguments);
    }

    public enum ConversionType
    {
        None = 0,
        Session = 1,
        Test = 2,
        Parametric = 3,
        Array = 4,
        All = 5,
    }

    public enum PreProcessType
    {
        Session,
        Exception,
        Extended,
        SplitErrorCode,
    }
}
