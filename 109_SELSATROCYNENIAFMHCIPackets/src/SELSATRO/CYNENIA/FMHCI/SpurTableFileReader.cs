/*
 * Parses a text spur table file into SpurTableEntry values, one for each line that is not blank or
 * a # comment and has exactly five space-separated fields. A line that fails to parse does not
 * stop the read; it is recorded with its 1-based line number and original text, and the
 * invalid-line accessors return those records after the read.
 */
using System;
using System.Collections.Generic;
using System.IO;

namespace SELSATRO.CYNENIA.FMHCI
{
    // The line number is set starting from 1.
    public struct SpurTableInvalidLine
    {
        public int lineNumber;
        public string lineText;

        public SpurTableInvalidLine(int lineNumber, string lineText)
        {
            this.lineNumber = lineNumber;
            this.lineText = lineText;
        }

        public override string ToString()
        {
            return "Line: " + lineNumber.ToString() + ", Text: " + lineText;
        }
    }

    public class SpurTableFileReader
    {
        private string filename;
        private List<SpurTableInvalidLine> invalidLines;

        public List<SpurTableEntry> ReadSpurTableEntries(string filename)
        {
            List<SpurTableEntry> spurTableEntries = new List<SpurTableEntry>();

            this.filename = filename;

            // Replaced on each call, so it holds the invalid lines of the latest read only.
            invalidLines = new List<SpurTableInvalidLine>();

            // Counts every file line, blank and comment lines included, so reported numbers match
            // the file.
            int lineNumber = 0;

            foreach (string line in File.ReadAllLines(filename))
            {
                lineNumber++;

                string trimmedLine = line.Trim();

                if (trimmedLine == "" || trimmedLine.StartsWith("#"))
                {
                    continue;
                }

                try
                {
                    SpurTableEntry currentEntry = GetSpurTableEntryFromLine(trimmedLine);
                    spurTableEntries.Add(currentEntry);
                }
                catch (Exception)
                {
                    // The untrimmed line is kept; any parse exception, including format and
                    // overflow errors from Convert, marks the line invalid.
                    invalidLines.Add(new SpurTableInvalidLine(lineNumber, line));
                }
            }

            return spurTableEntries;
        }

        public int GetInvalidLineCount()
        {
            return invalidLines.Count;
        }

        public List<SpurTableInvalidLine> GetInvalidLines()
        {
            return invalidLines;
        }

        private SpurTableEntry GetSpurTableEntryFromLine(string line)
        {
            SpurTableEntry entry = new SpurTableEntry();

            // Only spaces separate fields, so a tab between fields makes the line invalid.
            string[] lineParts = line.Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);

            if (lineParts.Length != 5)
            {
                throw new Exception("Incorrect number of fields: " + lineParts.Length.ToString());
            }

            // Example: "98100 2 1A 0 FF" gives frequency 98100 and spursToTrack 2 read as decimal,
            // and spur values 26, 0 and 255 read as hex.
            entry.frequency = Convert.ToUInt32(lineParts[0]);
            entry.spursToTrack = Convert.ToUInt32(lineParts[1]);
            entry.spur0 = Convert.ToUInt32(lineParts[2], 16);
            entry.spur1 = Convert.ToUInt32(lineParts[3], 16);
            entry.spur2 = Convert.ToUInt32(lineParts[4], 16);

            return entry;
        }
    }
}
