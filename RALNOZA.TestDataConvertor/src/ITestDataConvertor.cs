using System;
using System.Collections.Generic;

namespace RALNOZA.TestDataConvertor
{
    /// <summary>
    /// A converter that QTMFormatUnitData.ConvertTestData drives with one unit's results:
    /// globals, StartConversion, the configuration, each test with its loop info and parameters, StopConversion.
    /// </summary>
    public interface ITestDataConvertor
    {
        void InitializeGlobalVariables(Dictionary<string, string> globalVariables);
        void StartConversion();
        void WriteConfiguration(string serialNumber, string result, DateTime startTime, DateTime stopTime, string testerId,
            string treeId, string workStation, string mcn, string comments, string errorCode, string treeFileName, string treeType);
        void WriteTest(string testName, string testResult, string errorCode, TimeSpan testDuration);
        void WriteLoopInfo(string loopName, string loopValue);
        void WritePrameter(string name, string unitOfMeasure, string charValue, double? lowerLimit, double? upperLimit, double? value);
        void StopConversion();
    }
}
