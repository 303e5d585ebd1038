/*
 * Parses the AppliedPreProcesses string into a dictionary from action name to an array of
 * conditions, built on the first request and reused afterwards. Actions are separated by "|", and
 * within each action the name is followed by ":"-separated conditions.
 */
using System;
using System.Collections.Generic;

namespace XmlForDB
{
    /// <summary>
    /// Holds Global Parameters that needs to be used by calling components
    /// </summary>
    public static class GlobalConfiguration
    {
        public static string AppliedPreProcesses;
        private static Dictionary<string, string[]> preProcesses;

        /// <summary>
        /// Gets List of Pre-Processing Actions
        /// </summary>
        /// <returns></returns>
        public static Dictionary<string, string[]> GetPreProcessList()
        {
            // The dictionary is built once, so later changes to AppliedPreProcesses are not seen;
            // set the string before the first call. A repeated action name makes Add throw.
            if (preProcesses == null)
            {
                preProcesses = new Dictionary<string, string[]>();

                // For "Trim:A:B|Sort||" the empty entry is dropped, giving Trim → [A, B] and Sort
                // → []. An action of just ":" splits to nothing and is skipped.
                string[] actions = AppliedPreProcesses.Split(new string[] { "|" },
                                                                                                StringSplitOptions.RemoveEmptyEntries);

                foreach (string action in actions)
                {
                    string[] parameters = action.Split(new string[] { ":" },
                                                                                StringSplitOptions.RemoveEmptyEntries);

                    if (parameters.Length > 1)
                    {
                        string[] conditions = new string[parameters.Length - 1];

                        for (int i = 1; i < parameters.Length; i++)
                            conditions[i - 1] = parameters[i];

                        preProcesses.Add(parameters[0], conditions);
                    }
                    else if (parameters.Length == 1)
                        preProcesses.Add(parameters[0], new string[0]);
                }
            }
            return preProcesses;
        }

        /// <summary>
        /// Gets Whether Pre-Processing Actions needs to be done or not
        /// </summary>
        public static bool NeedPreProcess()
        {
            // Any non-empty string counts, even "|", which produces an empty dictionary.
            if (string.IsNullOrEmpty(AppliedPreProcesses))
                return false;
            else
                return true;
        }
    }
}
