/*
 * Parses a text file of bracketed section headers and key=value lines into a list of NVMTag
 * objects. ReadTags loads the trimmed, non-blank lines, finds the [Tag] section and its Num count,
 * and checks that count against the "[Tag" headers that follow. It then reads sections Tag0 onward
 * in order. All helpers share one forward-only cursor, currentLine, so sections must appear in the
 * order they are read, and each key must sit on the line right after its header or the previous
 * key. Format problems raise a plain Exception quoting the section and line.
 */
using System;
using System.IO;
using System.Collections.Generic;

namespace SELSATRO.Framework
{
    public class NVMFileReader
    {
        /// <summary>
        /// All of these fields hold per-read state; ReadTags resets currentLine at the start of
        /// each read.
        /// </summary>
        private string filename;
        /// <summary>
        /// Trimmed, non-empty lines of the file; currentLine indexes into this list.
        /// </summary>
        private List<string> lines;
        private int currentLine;
        private int tagCount;
        /// <summary>
        /// Used only to give error messages context.
        /// </summary>
        private string currentSection = "";

        public List<NVMTag> ReadTags(string filename)
        {
            List<NVMTag> tags = new List<NVMTag>();

            this.filename = filename;
            // Resetting the cursor lets one reader instance parse several files; lines is rebuilt
            // by ReadLinesFromFile.
            currentLine = 0;

            ReadLinesFromFile();

            tagCount = GetTagCount();

            VerifyTagCount();

            // Tags are requested as Tag0 to Tag(count-1), and FindSection only scans forward, so
            // with Num=2 the [Tag0] header must come before [Tag1].
            for(int i = 0; i < tagCount; i++)
            {
                tags.Add(GetTag(i));
            }

            return tags;
        }

        private void ReadLinesFromFile()
        {
            lines = new List<string>();

            string[] fileLines = File.ReadAllLines(filename);

            foreach(string fileLine in fileLines)
            {
                string line = fileLine.Trim();

                // Dropping blank lines lets empty lines sit between a header and its keys, since
                // the value readers look only at the line under the cursor.
                if(line != "")
                {
                    lines.Add(line);
                }
            }
        }

        private int GetTagCount()
        {
            // find the tag section
            FindSection("Tag");

            // read # tags
            return GetIntValue("Num");
        }

        private void VerifyTagCount()
        {
            // count tags found
            int tagsFound = 0;

            // Counting starts just after the Num line, so the [Tag] header itself is not counted;
            // [Tag0] and [Tag1] give 2. Any line beginning with "[Tag" counts.
            for(int i = currentLine; i < lines.Count; i++)
            {
                if(lines[i].StartsWith("[Tag"))
                {
                    tagsFound++;
                }
            }

            // verify we found all tags specified in the file
            if(tagsFound != tagCount)
            {
                throw new Exception(string.Format("Tag count mismatch; expected {0} but found {1}", tagCount, tagsFound));
            }
        }

        private NVMTag GetTag(int tagNumber)
        {
            NVMTag tag = new NVMTag();

            // look for the tag section
            FindSection("Tag" + tagNumber.ToString());

            // TagNum, TagLength and TagValue must appear in this order on consecutive lines after
            // the header.
            tag.tagNumber = GetIntValue("TagNum");
            tag.tagLength = GetIntValue("TagLength");
            // The length is read first so the hex value can be checked against it.
            tag.tagValue = GetByteArrayValues("TagValue", tag.tagLength);

            return tag;
        }

        private void FindSection(string section)
        {
            // Lines skipped here are never revisited; on a match the cursor is left on the line
            // after the header.
            while(currentLine < lines.Count)
            {
                if(lines[currentLine] == "[" + section + "]")
                {
                    currentLine++;
                    currentSection = section;
                    return;
                }

                currentLine++;
            }

            // we never found the section
            throw new Exception("Could't find section " + section);
        }

        /// <summary>
        /// Checks only the line under the cursor and never searches ahead, so a missing or
        /// misplaced key fails at once.
        /// </summary>
        private int GetIntValue(string expectedKey)
        {
            // verify key=value format
            if(!lines[currentLine].Contains("="))
            {
                throw new Exception(string.Format("Couldn't find equals when looking for key {0} in section {1} on line \"{2}\"", expectedKey, currentSection, lines[currentLine]));
            }

            // key=value format, so split into key/value
            string[] parts = lines[currentLine].Split(new char[] { '=' }, StringSplitOptions.RemoveEmptyEntries);

            // Because empty entries are removed, "Num=" yields one part and "a=b=c" yields three,
            // and both are rejected.
            if(parts.Length != 2)
            {
                throw new Exception(string.Format("Couldn't split line when looking for key {0} in section {1} on line \"{2}\"", expectedKey, currentSection, lines[currentLine]));
            }

            string key = parts[0].Trim();
            string value = parts[1].Trim();

            // verify we found what we're expecting
            if(key != expectedKey)
            {
                throw new Exception(string.Format("Couldn't find expected key {0} in section {1} on line \"{2}\"", expectedKey, currentSection, lines[currentLine]));
            }

            // verify we're a number
            int intValue = 0;

            try
            {
                // "12" becomes 12, while non-numeric or out-of-range text throws and is rethrown
                // with the section and line.
                intValue = Convert.ToInt32(value);
            }
            catch(Exception)
            {
                throw new Exception(string.Format("Couldn't convert value to int in section {0} on line \"{1}\"", currentSection, lines[currentLine]));
            }

            // The cursor advances only after a fully valid line, so the next read sees the
            // following key.
            currentLine++;

            return intValue;
        }

        private byte[] GetByteArrayValues(string expectedKey, int expectedLength)
        {
            // verify key=value format
            if(!lines[currentLine].Contains("="))
            {
                throw new Exception(string.Format("Couldn't find equals when looking for key {0} in section {1} on line \"{2}\"", expectedKey, currentSection, lines[currentLine]));
            }

            // key=value format, so split into key/value
            string[] parts = lines[currentLine].Split(new char[] { '=' }, StringSplitOptions.RemoveEmptyEntries);

            if(parts.Length != 2)
            {
                throw new Exception(string.Format("Couldn't split line when looking for key {0} in section {1} on line \"{2}\"", expectedKey, currentSection, lines[currentLine]));
            }

            string key = parts[0].Trim();
            string value = parts[1].Trim();

            // verify we found what we're expecting
            if(key != expectedKey)
            {
                throw new Exception(string.Format("Couldn't find expected key {0} in section {1} on line \"{2}\"", expectedKey, currentSection, lines[currentLine]));
            }

            // verify we're a byte array
            byte[] bytes = null;

            try
            {
                // Spaces are stripped first, so "01 02 0A" becomes "01020A", which yields three
                // bytes and matches a TagLength of 3.
                bytes = Conversions.HexStringToByteArray(value.Replace(" ", ""));
            }
            catch(Exception)
            {
                throw new Exception(string.Format("Couldn't convert value to byte array in section {0} on line \"{1}\"", currentSection, lines[currentLine]));
            }

            // verify we match the expected length
            if(bytes.Length != expectedLength)
            {
                throw new Exception(string.Format("Byte array length mismatch in section {0} on line \"{1}\"", currentSection, lines[currentLine]));
            }

            currentLine++;

            return bytes;
        }
    }
}
