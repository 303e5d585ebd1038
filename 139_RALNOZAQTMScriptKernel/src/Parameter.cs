/*
 * Converts test parameters between the two-dimensional object arrays exchanged with the caller and
 * a list of Parameter records. CreateParameters reads one row per parameter into the list. The
 * kernel sends the Input values to the script and fills the Output values from its results.
 * GetParameterObject then turns the list back into an array with one column per parameter. The two
 * arrays use transposed layouts: input is indexed [parameter, field] and output [field,
 * parameter].
 */
using System;

namespace RALNOZA.QTMScriptKernel
{
    /// <summary>
    /// One test parameter with its value and limits kept as text; every string field starts empty
    /// rather than null.
    /// </summary>
    public class Parameter
    {
        public string Name = "";
        public string Value = "";
        public string DataType = "";
        public string IOType = "";
        public string Description = "";
        public string UpperLimit = "";
        public string LowerLimit = "";
        public string UnitOfMeasure = "";
        public string Constraint = "";
        public int DisplayHint = 0;
        public int NumberOfElements;
    }

    public class ParameterHandler
    {
        private ParameterHandler()
        {
        }

        /// <summary>
        /// Expects at least nine columns in this order: name, value, lower limit, upper limit,
        /// element count, IO type, unit, description, data type. Constraint and DisplayHint keep
        /// their defaults. A null input gives an empty list. A bad cast, null cell or non-integer
        /// count ends the loop silently, and the list keeps the rows read before it.
        /// </summary>
        public static void CreateParameters(object sParams, out System.Collections.ArrayList parameters)
        {
            parameters = new System.Collections.ArrayList();
            try
            {
                object[,] objParameters = (object[,])sParams;
                if (objParameters != null)
                {
                    for (int i = 0; i < objParameters.GetLength(0); i++)
                    {
                        Parameter pr = new Parameter();
                        pr.Name = objParameters[i, 0].ToString();
                        pr.Value = objParameters[i, 1].ToString();
                        pr.LowerLimit = objParameters[i, 2].ToString();
                        pr.UpperLimit = objParameters[i, 3].ToString();
                        pr.NumberOfElements = System.Int32.Parse(objParameters[i, 4].ToString());
                        pr.IOType = objParameters[i, 5].ToString();
                        pr.UnitOfMeasure = objParameters[i, 6].ToString();
                        pr.Description = objParameters[i, 7].ToString();
                        pr.DataType = objParameters[i, 8].ToString();
                        parameters.Add(pr);
                    }
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Builds a 12-row array with one column per parameter, so three parameters give 12 by 3
        /// and column 2 holds the third one. An empty list gives 12 by 0. A null or non-Parameter
        /// item makes the method return null.
        /// </summary>
        public static object GetParameterObject(System.Collections.ArrayList parameters)
        {
            const int NAME = 0;
            const int DATATYPE = 1;
            const int NUMBEROFELEMENTS = 2;
            const int VALUE = 3;
            const int IOTYPE = 4;
            const int UPPERLIMIT = 5;
            const int LOWERLIMIT = 6;
            const int UNITOFMEASURE = 7;
            const int DESCRIPTION = 8;
            const int CONSTRAINT = 9;
            const int DISPLAYHINT = 10;
            const int SHOW = 11;
            const int SUB_ITEMS = 12;

            try
            {
                object[,] objParameters = new object[SUB_ITEMS, parameters.Count];
                int i=0;
                foreach (Parameter p in parameters)
                {
                    objParameters[NAME, i] = p.Name;
                    objParameters[DATATYPE, i] = p.DataType;
                    objParameters[NUMBEROFELEMENTS, i] = p.NumberOfElements;
                    objParameters[VALUE, i] = p.Value;
                    objParameters[IOTYPE, i] = p.IOType;
                    objParameters[UPPERLIMIT, i] = p.UpperLimit;
                    objParameters[LOWERLIMIT, i] = p.LowerLimit;
                    objParameters[UNITOFMEASURE, i] = p.UnitOfMeasure;
                    objParameters[DESCRIPTION, i] = p.Description;
                    objParameters[CONSTRAINT, i] = p.Constraint;
                    objParameters[DISPLAYHINT, i] = p.DisplayHint;
                    objParameters[SHOW, i] = true;
                    i++;
                }
                return (objParameters);

            }
            catch
            {
                return (null);
            }

        }

        /// <summary>
        /// Changes Output parameters only. The lookup uses the upper-cased name, matching
        /// ScriptParser's keys, so a result for "result" updates "Result". Entries with no matching
        /// parameter are ignored.
        /// </summary>
        public static void UpdateParameters(System.Collections.ArrayList oldParams, System.Collections.Hashtable newParams)
        {
            foreach (Parameter p in oldParams)
            {
                if (p.IOType == "Output")
                {
                    if (newParams.ContainsKey(p.Name.ToUpper()))
                    {
                        p.Value = (string)newParams[p.Name.ToUpper()];
                    }
                }
            }
        }

    }
}
