/*
 * Turns two string lists into flat numbered entries of a Configuration and merges such entries
 * back. GetConfiguration writes a count key and then one key per item, using 1-based suffixes.
 * SetConfiguration reads the same keys and appends only values the lists do not yet hold, so
 * nothing is ever removed.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using SELSATRO.Framework;

namespace SELSATRO.CYNENIA.BT
{
    public class RecentParameterSettings : IConfigurable
    {
        public List<string> leLongTermKeys = new List<string>() { "0102030405060708090A0B0C0D0E0F10" };
        public List<string> leRandomNumbers = new List<string>() { "0102030405060708" };

        /// <summary>
        /// A single instance is filled and returned on every GetConfiguration call.
        /// </summary>
        Configuration configuration = new Configuration();

        /// <summary>
        /// Gets the configuration information.
        /// </summary>
        /// <returns>A with the configuration.</returns>
        public Configuration GetConfiguration()
        {
            int LECount = leLongTermKeys.Count;
            configuration.SetInt("LELongTermKeyCount", LECount);

            // Suffixes start at 1, so list index i - 1 is stored under LELongTermKey{i}.
            for (int i = 1; i <= LECount; i++)
            {
                string key = string.Format("LELongTermKey{0}", i);
                configuration.SetString(key, leLongTermKeys[i - 1]);
            }

            int RNCount = leRandomNumbers.Count;
            configuration.SetInt("LERandomNumberCount", RNCount);

            for (int i = 1; i <= RNCount; i++)
            {
                string key = string.Format("LERandomNumber{0}", i);
                configuration.SetString(key, leRandomNumbers[i - 1]);
            }

            return configuration;
        }

        /// <summary>
        /// Sets the parameter information from given configuration.
        /// </summary>
        /// <param name="configuration">The configuration information.</param>
        public void SetConfiguration(Configuration configuration)
        {
            // A missing count is read as 1, so at least the first key is looked up.
            int LECount = configuration.GetInt("LELongTermKeyCount", 1);

            for (int i = 1; i <= LECount; i++)
            {
                string key = string.Format("LELongTermKey{0}", i);
                // A missing key falls back to the first list entry, which the Contains check then
                // skips. The list needs at least one entry for this index to exist.
                string LE = configuration.GetString(key, leLongTermKeys[0]);

                // Merge example: a list {A} with stored entries A and B ends as {A, B}.
                if (!leLongTermKeys.Contains(LE))
                {
                    leLongTermKeys.Add(LE);
                }
            }

            int RNCount = configuration.GetInt("LERandomNumberCount", 1);

            for (int i = 1; i <= RNCount; i++)
            {
                string key = string.Format("LERandomNumber{0}", i);
                string RN = configuration.GetString(key, leRandomNumbers[0]);

                if (!leRandomNumbers.Contains(RN))
                {
                    leRandomNumbers.Add(RN);
                }
            }
        }
    }
}
