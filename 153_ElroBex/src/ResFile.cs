using System;
using System.Collections.Generic;

namespace ElroBex
{
    /// <summary>
    /// The sections of an MMI result (.res) file, as ResToSUITEXml reads them: each section's
    /// name=value lines, with TEST_NAME and Result picked out and the rest as its parameters.
    /// </summary>
    public class ResFile
    {
        public class nameValue
        {
            public String name;
            public String value;

            public nameValue(String name, String value)
            {
                this.name = name;
                this.value = value;
            }
        }

        public class TestResult
        {
            public String section;
            public nameValue[] nameValues;
            private List<nameValue> paramList;

            /// <summary>The first TEST_NAME value, upper-cased; empty when there is none.</summary>
            public string GetTestName()
            {
                return ValueOf("TEST_NAME");
            }

            /// <summary>The first Result value, upper-cased; empty when there is none.</summary>
            public string GetResult()
            {
                return ValueOf("Result");
            }

            private string ValueOf(string key)
            {
                foreach (nameValue pair in nameValues)
                {
                    if (pair.name == key)
                    {
                        return pair.value.ToUpper();
                    }
                }
                return "";
            }

            /// <summary>Collects the lines other than TEST_NAME and Result, in file order.</summary>
            public void GenerateParamList()
            {
                paramList = new List<nameValue>();
                foreach (nameValue pair in nameValues)
                {
                    if (pair.name != "TEST_NAME" && pair.name != "Result")
                    {
                        paramList.Add(pair);
                    }
                }
            }

            /// <summary>Valid after GenerateParamList.</summary>
            public int GetNumOfParam()
            {
                return paramList.Count;
            }

            public nameValue GetParam(int index)
            {
                return paramList[index];
            }
        }
    }
}
