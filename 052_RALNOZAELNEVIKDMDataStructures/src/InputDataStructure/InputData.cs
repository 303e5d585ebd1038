using System;
using System.Collections.Generic;

namespace RALNOZA.ELNEVIK.DM.DataStructures.InputDataStructure
{
    /// <summary>
    /// Data read by an input plugin: the units by run id and the tests by test name
    /// </summary>
    public class InputData
    {
        private Dictionary<int, UnitInformation> unitInfoDict = new Dictionary<int, UnitInformation>();
        private Dictionary<string, TestInfo> testInfoDict = new Dictionary<string, TestInfo>(StringComparer.Ordinal);

        public Dictionary<int, UnitInformation> UnitInfoDict
        {
            get { return unitInfoDict; }
            set { unitInfoDict = value; }
        }

        public Dictionary<string, TestInfo> TestInfoDict
        {
            get { return testInfoDict; }
            set { testInfoDict = value; }
        }

        public void Clear()
        {
            unitInfoDict.Clear();
            testInfoDict.Clear();
        }
    }
}
