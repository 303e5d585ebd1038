using System;
using System.Collections.Generic;
using System.IO;

namespace RALNOZA.TILib.WCNTester.Common
{
    #region INI Data Structure

    ///<summary>
    /// Represents the contents of an INI file.
    ///</summary>
    /// <remarks>
    /// INI file comes in the following format
    /// [sectioName1]
    /// name1=value1
    /// name2=value2
    ///
    /// [sectionName2]
    /// name1=value1
    /// name2=value2
    ///
    /// Program first groups everything into section and then inside each section
    /// into name=value pairs. 
    /// </remarks>
    public class INI_FileStructure
    {
        public string sectionName;
        public List<NameValue> nameValueList;

        ///<summary>
        /// This is a helper method. It forms a new nameValue pair by using the 
        /// given parameters. Then it adds it to the nameValueList.
        ///</summary>
        public void AddNameValuePair(string name, string value)
        {
            NameValue nameValue = new NameValue(name, value);
            if (nameValueList == null)
            {
                // The list is created only when the first pair arrives, so a section with no pairs
                // keeps a null list. The writer and readers check for that.
                nameValueList = new List<NameValue>(1);
                nameValueList.Add(nameValue);
            }
            else
                nameValueList.Add(nameValue);
        }
    }

    public class NameValue
    {
        public string name;
        public string value;
        public NameValue(string Name, string Value)
        {
            name = Name;
            value = Value;
        }
    }

    #endregion

    #region INI File Manager Class 

    static public class INI_FileManager
    {
        static private List<INI_FileStructure> allSections;

        static private string iniFilePath = "";

        /// <summary>
        /// Property for the INI file path.
        /// </summary>
        static public string IniFilePath
        {
            get
            {
                return iniFilePath;
            }
            set
            {
                iniFilePath = value;
                // Assigning the path loads the file into the cache that WriteSection and
                // AddValueToNameList change, so set it before calling either of them.
                allSections = GetINIFile();
            }
        }

        static void WriteIni()
        {
            // File.CreateText replaces the whole file. Only cached sections and pairs are written
            // back, so '#' lines and lines the parser skipped are gone after any change.
            using (StreamWriter iniFileWriter = File.CreateText(IniFilePath))
            {
                if (iniFileWriter != null)
                {
                    foreach (INI_FileStructure inSect in allSections)
                    {
                        iniFileWriter.WriteLine("[" + inSect.sectionName + "]");
                        if (inSect.nameValueList != null)
                        {
                            foreach (NameValue nameVal in inSect.nameValueList)
                            {
                                // Pairs are written as "name = value". The parser trims the spaces
                                // around both parts, so the name and value read back unchanged.
                                iniFileWriter.WriteLine(nameVal.name + " = " + nameVal.value);
                            }
                        }
                        iniFileWriter.WriteLine();
                    }

                    iniFileWriter.Close();
                }
            }
            //re-read the file
            allSections = GetINIFile();

        }


        ///<summary>
        /// Returns the section name enclosed by square brackets.
        ///</summary>
        ///<param name="line">String given in this form: [section]</param>
        ///<returns>Section name as string.</returns>
        static private string GetStringFromBracket(string line)
        {
            char[] toTrim = { '[', ']' };
            string[] subStrings = line.Split(toTrim);
            // Element 1 is the text between the first '[' and the next ']'. For example, "[ Radio
            // ]" gives "Radio".
            string trimmedFirst = subStrings[1].TrimStart(' ');

            string trimText = trimmedFirst.TrimEnd(' ');

            return trimText;
        }


        ///<summary>
        /// Returns the trimmed name (0) or value (1) part of a line given as name=value.
        ///</summary>
        static private string GetNameFromNameValue(string line, int NameOrValue)
        {
            char[] temp = { '=' };
            // Splitting at the first '=' only means index 1 holds the rest of the line. For
            // "a=b=c", the value is "b=c".
            string[] subStrings = line.Split(temp, 2);
            // Trailing tabs come off first, then spaces on both sides. For example, "gain = 3\t"
            // gives "3". A tab that is followed by spaces stays.
            subStrings[NameOrValue] = subStrings[NameOrValue].TrimEnd('\t');
            string trimmedFirst = subStrings[NameOrValue].TrimStart(' ');
            return trimmedFirst.TrimEnd(' ');
        }

        /// <summary>
        /// This is the core INI file reading function. It parses the entire INI file
        /// and returns a list of sections with corresponding name value pairs.
        /// </summary>
        /// <remarks>
        /// In the end we get a list of 'sections' where each section has its name given using the format
        /// [sectionName] This is followed by an arbitrary number of lines of the form
        /// name=value. A section may end up with no 'nameValueList'.
        /// </remarks>
        /// <returns>A list of Sections structures.</returns>
        static public List<INI_FileStructure> GetINIFile()
        {
            INI_FileStructure newSection = null;

            List<INI_FileStructure> mySections = new List<INI_FileStructure>();

            if (File.Exists(IniFilePath))
            {
                using (StreamReader fileReader = new StreamReader(IniFilePath))
                {
                    string line;
                    while ((line = fileReader.ReadLine()) != null)
                    {
                        // A line is a comment only when '#' is its very first character. Indented
                        // '#' lines fall through to the other checks.
                        if (line.StartsWith("#")) continue;
                        // A header must start with '['. A line that has '=' and no leading '[' is
                        // a pair once a header has been seen. Every other line, blank ones
                        // included, is ignored.
                        if (line.StartsWith("[") &&
                           line.Contains("[") && line.Contains("]"))
                        {
                            //Already building a section
                            //Save that to the list of Sections
                            if (newSection != null)
                            {
                                mySections.Add(newSection);
                            }
                            //Start building a new section
                            newSection = new INI_FileStructure();
                            newSection.sectionName = GetStringFromBracket(line);

                        }
                        else if (newSection != null && !line.StartsWith("[") &&
                                line.Contains("="))
                        {
                            //we have name/value pair
                            //add it to the list of namevalue pair
                            //of the current section
                            newSection.AddNameValuePair(GetNameFromNameValue(line, 0),
                                                     GetNameFromNameValue(line, 1));

                        }
                        
                    }

                    //Don't forget to grab the last section!
                    if (newSection != null)
                        mySections.Add(newSection);

                }
            }

            // Each parse also replaces the shared cache, so callers of GetINIFile reset it too.
            allSections = mySections;
            return mySections;

        }

        /// <summary>
        /// "WriteSection"
        /// Writes the name and value of a key under a given section.
        /// </summary>
        static public void WriteSection(string Section, string Name, string Value)
        {
            bool found = false;
            bool valueFound = false;

            foreach (INI_FileStructure inSect in allSections)
            {
                // Section and key names must match exactly, including case.
                if (inSect.sectionName == Section)
                {
                    found = true;
                    if (inSect.nameValueList != null)
                    {
                        foreach (NameValue nameVal in inSect.nameValueList)
                        {
                            if (nameVal.name == Name)
                            {
                                valueFound = true;
                                nameVal.value = Value;
                                break;
                            }
                        }
                    }
                    // If the key already existed, its value was replaced in place. Otherwise the
                    // pair is appended to the end of this section.
                    if (valueFound) break;
                    inSect.AddNameValuePair(Name, Value);
                    break;
                }
            }

            // A missing section is added after all existing sections, holding only this pair.
            if (!found)
            {
                //Section not found
                INI_FileStructure newSection = new INI_FileStructure();
                newSection.sectionName = Section;
                NameValue nameVal = new NameValue(Name, Value);
                newSection.nameValueList = new List<NameValue>();
                newSection.nameValueList.Add(nameVal);
                allSections.Add(newSection);
            }

            // Every call rewrites the file, even when nothing changed.
            WriteIni();
        }


        /// <summary>
        /// "AddValueToNameList"
        /// Adds a value to the comma-separated list of a key under a given section,
        /// moving it to the end if it is already present.
        /// </summary>
        static public void AddValueToNameList(string Section, string Name, string Value)
        {
            bool found = false;
            bool valueFound = false;

            foreach (INI_FileStructure inSect in allSections)
            {
                if (inSect.sectionName == Section)
                {
                    found = true;
                    if (inSect.nameValueList != null)
                    {
                        foreach (NameValue nameVal in inSect.nameValueList)
                        {
                            if (nameVal.name == Name)
                            {
                                valueFound = true;
                                // The stored list is split on commas. Every item equal to Value is
                                // dropped and Value is appended once. For example, "a,b,c,b" plus
                                // "b" becomes "a,c,b", and "a,c" plus "d" becomes "a,c,d".
                                string[] givenValue = nameVal.value.Split(',');
                                List<string> validValue = new List<string>(givenValue.Length);
                                // Empty items, such as those from "a,,b", are kept. Only items
                                // equal to Value are removed.
                                foreach (string item in givenValue)
                                {
                                    if (item != Value)
                                        validValue.Add(item);
                                }
                                validValue.Add(Value);
                                nameVal.value = "";
                                // The items are joined back with commas and no spaces. The first
                                // item starts the string so there is no leading comma.
                                for (int i = 0; i < validValue.Count; i++)
                                {
                                    if (i != 0)
                                        nameVal.value += "," + validValue[i];
                                    else
                                        nameVal.value = validValue[i];
                                }
                                break;
                            }
                        }
                    }
                    if (valueFound) break;
                    // A key not yet in the section starts out as just Value, with no comma.
                    inSect.AddNameValuePair(Name, Value);
                    break;
                }
            }

            if (!found)
            {
                //Section not found
                INI_FileStructure newSection = new INI_FileStructure();
                newSection.sectionName = Section;
                NameValue nameVal = new NameValue(Name, Value);
                newSection.nameValueList = new List<NameValue>();
                newSection.nameValueList.Add(nameVal);
                allSections.Add(newSection);
            }

            WriteIni();
        }

        ///<summary>
        /// Reads a section and returns true if found or false if not
        ///</summary>
        ///<param name="Section">Section to read</param>
        ///<param name="rSection">Resulting section struct</param>
        static public bool ReadSection(string Section, out INI_FileStructure rSection)
        {
            rSection = null;

            // The file is read again on each call, so edits made outside this class are seen. The
            // section returned belongs to the new cache, and the next write or read replaces that
            // cache.
            allSections = GetINIFile();

            foreach (INI_FileStructure iniVal in allSections)
            {
                // When a section name appears more than once, the first one in the file wins.
                if (iniVal.sectionName == Section)
                {
                    rSection = iniVal;
                    return true;
                }
            }
            return false;
        }

        ///<summary>
        /// A function to read the value of a key, within a given section from the INI
        /// This function reads the whole INI and then returns only the value
        ///</summary>
        ///<param name="Section">Section containing the key</param>
        ///<param name="key">The key whose value we want</param>
        ///<param name="value">The value of the key</param>
        ///<returns>If we have a match returns true otherwise false.</returns>
        static public bool ReadValue(string Section, string key, out string value)
        {
            // On a miss, value is left as an empty string and false is returned.
            value = "";
            allSections = GetINIFile();

            foreach (INI_FileStructure inSect in allSections)
            {
                // A section with no pairs is skipped. The search goes on, so a later section with
                // the same name can still match.
                if (inSect.sectionName == Section && inSect.nameValueList != null)
                {
                    foreach (NameValue nameVal in inSect.nameValueList)
                    {
                        if (nameVal.name == key)
                        {
                            value = nameVal.value;
                            return true;
                        }
                    }
                }
            }
            return false;
        }

    }
    #endregion
}
