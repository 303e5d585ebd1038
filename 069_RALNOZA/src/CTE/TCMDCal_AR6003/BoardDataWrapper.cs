using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.InteropServices;

namespace RALNOZA.CTE.TCMDCal_AR6003
{
    /// <summary>
    /// The board data file: a sequence of per-frequency OLPC slots, each a 16-bit frequency in MHz
    /// followed by its Ar6003_calDataPerFreqOlpcExpanded data.
    /// </summary>
    public class BoardDataWrapper
    {
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct Ar6003_calDataPerFreqOlpc
        {
            public sbyte olpcGainDelta;
            public byte thermCalVal;
            public byte voltCalVal;
        }

        /// <summary>The per-rate desired scales are the last fields (see CopyDesiredScaleFromOlpcData).</summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct Ar6003_calDataPerFreqOlpcExpanded
        {
            public Ar6003_calDataPerFreqOlpc olpcBasic;
            public short olpcGainDelta_t10;
            public byte desiredScaleCck_t10;
            public byte desiredScale6M_t10;
            public byte desiredScale36M_t10;
            public byte desiredScale54M_t10;
            public byte desiredScaleMCS0HT20_t10;
            public byte desiredScaleMCS7HT20_t10;
            public byte desiredScaleMCS0HT40_t10;
            public byte desiredScaleMCS7HT40_t10;
        }

        private static readonly int olpcSize = Marshal.SizeOf(typeof(Ar6003_calDataPerFreqOlpcExpanded));
        private static readonly int slotSize = 2 + olpcSize;

        private readonly List<ushort> freqs = new List<ushort>();
        private readonly List<Ar6003_calDataPerFreqOlpcExpanded> olpcData = new List<Ar6003_calDataPerFreqOlpcExpanded>();

        public void ReadBoardData(string fileName)
        {
            byte[] bytes = File.ReadAllBytes(fileName);
            if (bytes.Length == 0 || bytes.Length % slotSize != 0)
                throw new AR6003CalCustomException("Invalid board data file " + fileName);

            freqs.Clear();
            olpcData.Clear();
            for (int offset = 0; offset < bytes.Length; offset += slotSize)
            {
                freqs.Add(BitConverter.ToUInt16(bytes, offset));
                byte[] one = new byte[olpcSize];
                Array.Copy(bytes, offset + 2, one, 0, olpcSize);
                GCHandle handle = GCHandle.Alloc(one, GCHandleType.Pinned);
                try
                {
                    olpcData.Add((Ar6003_calDataPerFreqOlpcExpanded)Marshal.PtrToStructure(handle.AddrOfPinnedObject(), typeof(Ar6003_calDataPerFreqOlpcExpanded)));
                }
                finally
                {
                    handle.Free();
                }
            }
        }

        public Ar6003_calDataPerFreqOlpcExpanded GetolpcData(int freq)
        {
            int index = freqs.IndexOf((ushort)freq);
            if (index < 0)
                throw new AR6003CalCustomException(String.Format("Frequency {0}MHz is not in the board data", freq));
            return olpcData[index];
        }

        public void SetOlpcData(int index, int freq, Ar6003_calDataPerFreqOlpcExpanded olpc)
        {
            if (index < 0 || index >= olpcData.Count)
                throw new AR6003CalCustomException(String.Format("Board data holds no slot {0}", index));
            freqs[index] = (ushort)freq;
            olpcData[index] = olpc;
        }

        public void ResetAllOlpcData()
        {
            for (int i = 0; i < olpcData.Count; i++)
                olpcData[i] = new Ar6003_calDataPerFreqOlpcExpanded();
        }

        public void CreateNewBoarddataBin(string fileName)
        {
            using (var stream = new FileStream(fileName, FileMode.Create))
            {
                for (int i = 0; i < olpcData.Count; i++)
                {
                    stream.Write(BitConverter.GetBytes(freqs[i]), 0, 2);
                    var olpc = olpcData[i];
                    byte[] one = OTPData.ConvertStructToByteArray(ref olpc);
                    stream.Write(one, 0, one.Length);
                }
            }
        }
    }
}
