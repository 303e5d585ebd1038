/*
 * Reads a capture file one record at a time: OpenSnoopFile opens it and checks the 16-byte file
 * header, then each GetNextPacketRecord call decodes one 24-byte record header and the data bytes
 * it announces, until it returns null. Record fields go through GetUInt32 and GetUInt64 as
 * big-endian, while the file header uses BinaryReader's little-endian reads. BytesRead and
 * TotalNumberOfBytes expose stream position and length so a caller can compute progress, and
 * CloseFile releases the file.
 */
using System;
using System.IO;
using System.Linq;

namespace SELSATRO.Framework
{
    // based on ref: http://www.fte.com/webhelpiv6/analyzer/Content/Technical_Information/BT_Snoop_File_Format.htm
    public class SnoopLogReader
    {
        String fileName;

        /// <summary>
        /// Both size properties report 0 before OpenSnoopFile has created the reader.
        /// </summary>
        public Int64 BytesRead
        {
            get
            {
                if (reader != null && reader.BaseStream != null)
                {
                    return reader.BaseStream.Position;
                }
                else
                {
                    return 0;
                }
            }
        }
        public Int64 TotalNumberOfBytes
        {
            get
            {
                if (reader != null && reader.BaseStream != null)
                {
                    return reader.BaseStream.Length;
                }
                else
                {
                    return 0;
                }
            }
        }

        String debugLogFileName = "debugLog_" + DateTime.Now.ToString("yyMMdd_hhmm") + ".txt";

        private enum DataLinkType
        {
            /// <summary>
            /// Later members count up from this value, so HCI_UART is 1002 and HCI_Serial is 1004.
            /// </summary>
            Unencapsulated_HCI=1001,
            HCI_UART,
            HCI_BSCP,
            HCI_Serial
        }

        class SnoopFileHeader
        {
            public UInt64 IdentificationPattern; //first 8 bytes need to match known value
            public UInt32 VersionNumber;
            public UInt32 DataLink;
        };

        public class PacketRecord : IDeepCopyable<PacketRecord>
        {
            public UInt32 OriginalLength;
            public UInt32 IncludedLength;
            public UInt32 PacketFlags;
            public UInt32 CumulativeDrops;
            public UInt64 TimeStamp;

            #region IDeepCopyable<PacketRecord> Members

            public PacketRecord DeepCopy()
            {
                PacketRecord copy = new PacketRecord();

                copy.OriginalLength = OriginalLength;
                copy.IncludedLength = IncludedLength;
                copy.PacketFlags = PacketFlags;
                copy.CumulativeDrops = CumulativeDrops;
                copy.TimeStamp = TimeStamp;

                return copy;
            }

            #endregion
        };

        int fileHeader_IdentificationPattern_Length = 8;
        int fileHeader_VersionNumber_Length = 4;
        int fileHeader_DataLink_Length = 4;
        /// <summary>
        /// 16 is 8 + 4 + 4, the three header fields; 24 is four 4-byte record fields plus the
        /// 8-byte timestamp.
        /// </summary>
        int fileHeaderLength = 16;
        int packetRecordLength = 24;

        BinaryReader reader;

        public void OpenSnoopFile( String fileName )
        {
            this.fileName = fileName;
            SnoopFileHeader fileHeader = new SnoopFileHeader();

            try
            {
                // FileMode.Open requires the file to exist; the reader keeps this stream for all
                // later record reads.
                reader = new BinaryReader(File.Open(fileName, FileMode.Open));

                // Verify snoopy file format
                fileHeader.IdentificationPattern = reader.ReadUInt64();
                fileHeader.VersionNumber = reader.ReadUInt32();
                fileHeader.DataLink = reader.ReadUInt32();
                
                // Only the identification pattern is checked; version number and data link are
                // read past without being tested.
                if( fileHeader.IdentificationPattern != 0x00706F6F6E737462 )
                    throw new Exception("Invalid File Header");
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        /// <summary>
        /// BinaryReader always reads little-endian, so on a little-endian host reversing yields the
        /// big-endian value: file bytes 00 00 00 2A read as 0x2A000000, reverse to 2A 00 00 00 and
        /// come back as 42.
        /// </summary>
        private UInt32 GetUInt32(bool bigEndian = true)
        {
            UInt32 temp = reader.ReadUInt32();
            Byte[] tempByteArray = BitConverter.GetBytes(temp);

            if (bigEndian)
            {
                Array.Reverse(tempByteArray);
            }

            return BitConverter.ToUInt32(tempByteArray, 0);
        }

        private UInt64 GetUInt64(bool bigEndian = true)
        {
            UInt64 temp = reader.ReadUInt64();
            Byte[] tempByteArray = BitConverter.GetBytes(temp);

            if (bigEndian)
            {
                Array.Reverse(tempByteArray);
            }

            return BitConverter.ToUInt64(tempByteArray,0);
        }

        private Byte[] GetNbytes(uint n)
        {
            // Comparing with the bytes left stops a corrupt length from allocating a huge array:
            // with 10 bytes left and n = 24 this throws EndOfStreamException, which
            // GetNextPacketRecord turns into null.
            Int64 remaining = reader.BaseStream.Length - reader.BaseStream.Position;
            if (n > remaining || n > Int32.MaxValue)
            {
                throw new EndOfStreamException("Packet record length exceeds the remaining file data");
            }

            Byte[] temp = new Byte[n];
            reader.Read(temp, 0, (int)n);
            return temp;
        }

        /// <summary>
        /// Returns the next record with its data, or null once the position reaches the stream
        /// length or when any read throws, so callers loop until null; a fresh PacketRecord is
        /// built on each call and handed to the result.
        /// </summary>
        public SnoopLogPacketData GetNextPacketRecord()
        {
            SnoopLogPacketData packetData = null;
            PacketRecord packetRecord = new PacketRecord();
            Int32 packetNum = 0;

            while (reader.BaseStream.Position < reader.BaseStream.Length)
            {
                if (reader.BaseStream.Position >= reader.BaseStream.Length)
                {
                    break;
                }
                else
                {
                    try
                    {
                        packetRecord.OriginalLength = GetUInt32();
                        packetRecord.IncludedLength = GetUInt32();
                        packetRecord.PacketFlags = GetUInt32();
                        packetRecord.CumulativeDrops = GetUInt32();
                        packetRecord.TimeStamp = GetUInt64();

                        // IncludedLength, not OriginalLength, sets how many data bytes follow the
                        // record header.
                        packetData = new SnoopLogPacketData(GetNbytes(packetRecord.IncludedLength), packetRecord);
                        ++packetNum;

                        if (packetNum < 1) 
                        {
                            continue;
                        }
                        else
                        {
                            return packetData;
                        }
                    }
                    catch (Exception)
                    {
                        return null;
                    }
                }
            }
            return packetData;
        }

        public void CloseFile()
        {
            // Does nothing if no file was ever opened.
            if(reader!=null)
                reader.Close();
        }
    }
}
