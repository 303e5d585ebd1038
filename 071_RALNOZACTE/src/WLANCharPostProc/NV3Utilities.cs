using System;
using System.Collections.Generic;
using System.IO;

namespace RALNOZA.CTE.WLANCharPostProc
{
    /// <summary>
    /// The channel list of the NV 3.0 RSSI layout, read from a CSV file: one channel a line,
    /// "channel,frequency MHz[,bonded]"; a line whose first field is no number (a header) is
    /// skipped. Prime channels come first in the total list, bonded channels after them.
    /// </summary>
    class NV3Utilities
    {
        public struct Nv3Channel
        {
            public int chanNum;
            public int freq;
        }

        public List<Nv3Channel> nv3PrimeChannelList = new List<Nv3Channel>();
        public List<Nv3Channel> nv3BondedChannelList = new List<Nv3Channel>();
        public List<Nv3Channel> nv3TotalChannelList = new List<Nv3Channel>();

        public void readChannelCsvFile(string path, string fileName)
        {
            nv3PrimeChannelList.Clear();
            nv3BondedChannelList.Clear();
            foreach (string line in File.ReadAllLines(Path.Combine(path, fileName)))
            {
                string[] fields = line.Split(',');
                Nv3Channel channel;
                if (fields.Length < 2 || !int.TryParse(fields[0].Trim(), out channel.chanNum))
                    continue;
                channel.freq = int.Parse(fields[1].Trim());
                bool bonded = fields.Length > 2 && (fields[2].Trim().Equals("bonded", StringComparison.OrdinalIgnoreCase) || fields[2].Trim() == "1");
                (bonded ? nv3BondedChannelList : nv3PrimeChannelList).Add(channel);
            }
            nv3TotalChannelList = new List<Nv3Channel>(nv3PrimeChannelList);
            nv3TotalChannelList.AddRange(nv3BondedChannelList);
        }
    }
}
