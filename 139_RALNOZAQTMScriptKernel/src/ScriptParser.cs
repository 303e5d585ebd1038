/*
 * Splits script output into named result values and plain log text. Setting InputString clears
 * earlier results, and Parse then reads each line. A trimmed line of the form .NAME.value stores
 * value under the upper-cased name, and every other line is appended to OutputString with CRLF.
 */
using System;
using System.Collections;

namespace RALNOZA.QTMScriptKernel
{
    public class ScriptParser
    {
        private const string PARAMETER_IDENTIFIER_STRING = ".";
        private const char PARAMETER_IDENTIFIER_CHAR = '.';

        private string inputString = "";
        private Hashtable parameterList = new Hashtable();

        private string outputString = "";

        public ScriptParser()
        {
            parameterList = new Hashtable();
            outputString = "";
        }

        public ScriptParser(string inputString)
        {
            this.inputString = inputString;
            parameterList = new Hashtable();
            outputString = "";
        }

        /// <summary>
        /// Example: ".Total.3.5" stores "3.5" under "TOTAL", since the value is everything after
        /// the second dot. A later line with the same name overwrites the earlier one. ".Total"
        /// alone has no second dot and goes to neither output. Returns false only for blank input.
        /// </summary>
        public bool Parse()
        {
            try
            {
                if (inputString.Trim().Length == 0)
                {
                    return false;
                }

                string[] input = inputString.Split('\n');
                foreach (string s in input)
                {
                    string temp = s.Trim();
                    if (temp.StartsWith(PARAMETER_IDENTIFIER_STRING))
                    {
                        int pos = temp.IndexOf(PARAMETER_IDENTIFIER_CHAR, 1);
                        string[] pair = temp.Split(PARAMETER_IDENTIFIER_CHAR);
                        if (pair.Length > 2)
                        {
                            parameterList[pair[1].Trim().ToUpper()] = temp.Substring(pos + 1);
                        }
                    }
                    else
                    {
                        outputString += temp + "\r\n";
                    }
                }
            }
            catch
            {
            }
            return true;
        }

        public string InputString
        {
            get { return inputString; }
            set 
            {
                inputString = value;
                parameterList = new Hashtable();
                outputString = "";
            }
        }

        public Hashtable ParameterList
        {
            get { return parameterList; }
        }

        public string OutputString
        {
            get {return outputString;}
        }
    }
}
