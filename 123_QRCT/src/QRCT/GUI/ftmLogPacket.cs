/*
 * Describes one log to decode, along with the XML classes that configure it. ftmLogPacket keeps a
 * log code, a log ID, a title, four chart axes and ordered lists of fields and conditions.
 * decodePacket reads each condition and then each field from a raw byte buffer at its configured
 * offset, after checking with readWidth that the whole read fits. It returns 1 only when every
 * read succeeds and every condition reports valid. QRCTFtmLogField, QRCTFtmLogCondition and
 * ftmLogChartAxis serialize their public members as XML attributes; ftmLogApi.initLogPacket wraps
 * the field and condition descriptions in ftmLogData and ftmLogCondition before adding them here.
 */
using System;
using System.Collections;
using System.Xml.Serialization;

namespace QRCT.GUI
{
    public class ftmLogPacket
    {
        /// <summary>
        /// Stored as given; ftmLogApi compares logCode with its FTM log code to choose between the
        /// batch and single-log fetch paths.
        /// </summary>
        private ushort myLogCode;
        private ushort myLogID;
        private string myTitle;
        /// <summary>
        /// Axis settings are only stored and returned through the properties below; nothing in this
        /// class reads them.
        /// </summary>
        private ftmLogChartAxis mLeftAxis;
        private ftmLogChartAxis mRightAxis;
        private ftmLogChartAxis mtopLeftAxis;
        private ftmLogChartAxis mTopRightAxis;

        /// <summary>
        /// Untyped lists: decodePacket and ftmLogApi cast each element to ftmLogData or
        /// ftmLogCondition in foreach, so adding anything else through these public fields makes
        /// the next loop throw InvalidCastException. Insertion order is the order of reading and of
        /// CSV columns.
        /// </summary>
        public ArrayList fieldList;
        public ArrayList conditionList;

        /// <summary>
        /// The sixth argument, OPTIONAL_STANDARD_LEFT_AXIS, becomes topLeftAxis; both lists start
        /// empty and are filled through addFieldMember and addCondition.
        /// </summary>
        public ftmLogPacket(ushort logCode, ushort logID, string title, ftmLogChartAxis leftAxis, ftmLogChartAxis rightAxis, ftmLogChartAxis OPTIONAL_STANDARD_LEFT_AXIS, ftmLogChartAxis topRight)
        {
            this.myLogCode = logCode;
            this.myLogID = logID;
            this.myTitle = title;
            this.mLeftAxis = leftAxis;
            this.mRightAxis = rightAxis;
            this.mtopLeftAxis = OPTIONAL_STANDARD_LEFT_AXIS;
            this.mTopRightAxis = topRight;

            this.fieldList = new ArrayList();
            this.conditionList = new ArrayList();
        }
        /// <summary>
        /// Axis properties replace or return the stored object itself; a caller holding the same
        /// ftmLogChartAxis instance changes this packet's axis when it changes Min or Max.
        /// </summary>
        public ftmLogChartAxis leftAxis
        {
            get { return this.mLeftAxis; }
            set { this.mLeftAxis = value; }
        }
        public ftmLogChartAxis rightAxis
        {
            get { return this.mRightAxis; }
            set { this.mRightAxis = value; }
        }
        public ftmLogChartAxis topLeftAxis
        {
            get { return this.mtopLeftAxis; }
            set { this.mtopLeftAxis = value; }
        }
        public ftmLogChartAxis topRightAxis
        {
            get { return this.mTopRightAxis; }
            set { this.mTopRightAxis = value; }
        }
        public string title
        {
            get { return this.myTitle; }
            set { this.myTitle = value; }
        }
        public ushort logCode
        {
            get { return this.myLogCode; }
            set { this.myLogCode = value; }
        }
        public ushort logID
        {
            get { return this.myLogID; }
            set { this.myLogID = value; }
        }
        /// <summary>
        /// Appends with no duplicate check, so the same offset can be tested twice.
        /// </summary>
        public void addCondition(ftmLogCondition condition)
        {
            conditionList.Add(condition);
        }
        /// <summary>
        /// Appends at the end, which makes this field the last column in the header and in each
        /// logged row.
        /// </summary>
        public void addFieldMember(ftmLogData field)
        {
            fieldList.Add(field);
        }

        /// <summary>
        /// Returns 1 when the packet decodes and passes, 0 otherwise. A 0 can come after some
        /// conditions or fields were already updated, since each item's data is written as soon as
        /// it is read; a null packet returns 0 before anything is touched.
        /// </summary>
        public unsafe byte decodePacket(byte* packet, UInt16 size)
        {
            int tmpSize = size;
            if (packet == null)
            {
                return (0);
            }

            foreach (ftmLogCondition condition in conditionList)
            {
                // The check covers the start offset plus the 2, 4 or 8 bytes a multi-byte read
                // takes from that position onward.
                if ((long)condition.offset + readWidth(condition.size) > tmpSize)	//the whole read must fit inside the packet
                {
                    return (0);
                }
                unsafe
                {
                    UInt16 tmpUShort;

                    switch (condition.size)
                    {
                        case FTMDATASIZE.FTM_UCHAR:
                        case FTMDATASIZE.FTM_UCHAR_HEX:
                            {
                                condition.data = packet[condition.offset];
                                break;
                            }
                        case FTMDATASIZE.FTM_USHORT:
                        case FTMDATASIZE.FTM_USHORT_HEX:
                            {
                                // Multi-byte reads go through a cast pointer, so they use the
                                // host's byte order.
                                condition.data = *((UInt16*)(packet + condition.offset));
                                break;
                            }
                        case FTMDATASIZE.FTM_ULONG:
                        case FTMDATASIZE.FTM_ULONG_HEX:
                            {
                                // The 8 bytes are read as Int64 and cast to UInt64, which keeps
                                // the bit pattern: all bytes 0xFF give 18446744073709551615 rather
                                // than -1.
                                condition.data = (UInt64)(*((Int64*)(packet + condition.offset)));
                                break;
                            }
                        case FTMDATASIZE.FTM_UINT:
                        case FTMDATASIZE.FTM_UINT_HEX:
                            {
                                condition.data = *((UInt32*)(packet + condition.offset));
                                break;
                            }
                        case FTMDATASIZE.FTM_INT:
                            {
                                condition.data = *((Int32*)(packet + condition.offset));
                                break;
                            }
                        case FTMDATASIZE.FTM_LONG:
                            {
                                condition.data = *((Int64*)(packet + condition.offset));
                                break;
                            }
                        case FTMDATASIZE.FTM_SHORT:
                            {
                                condition.data = *((Int16*)(packet + condition.offset));
                                break;
                            }
                        case FTMDATASIZE.FTM_10BITSIGNED:
                            {
                                // Same sign rule as in ftmLogApi: raw 0x0200 masks to 512 and
                                // becomes 512 - 1024 = -512, the lowest value 10 bits can hold.
                                tmpUShort = *((UInt16*)(packet + condition.offset));
                                tmpUShort &= 0x3FF;
                                if (tmpUShort > 511)
                                {
                                    condition.data = (Int16)(tmpUShort - 1024); //negative number
                                }
                                else
                                {
                                    condition.data = tmpUShort;
                                }
                                break;
                            }
                        case FTMDATASIZE.FTM_15BITSIGNED:
                            {
                                // 0x4000 masks to 16384 and becomes -16384; 0x3FFF stays 16383.
                                tmpUShort = *((UInt16*)(packet + condition.offset));
                                tmpUShort &= 0x7FFF;
                                if (tmpUShort > 16383)
                                {
                                    condition.data = (Int16)(tmpUShort - 32768); //negative number
                                }
                                else
                                {
                                    condition.data = tmpUShort;
                                }
                                break;
                            }
                        default:
                            {
                                // An unknown size rejects the packet here; readWidth returns 0 for
                                // it, so the bound check above lets it through to this point.
                                return (0); //should never be here				
                            }
                    }
                }
            }
            //handle the values that we parsed
            foreach (ftmLogData field in fieldList)
            {
                // Same width-aware bound check as for conditions: with size 10, a 2-byte field at
                // offset 8 ends at 10 and passes, while at offset 9 it would end at 11 and the
                // packet returns 0.
                if ((long)field.offset + readWidth(field.size) > tmpSize)
                {
                    return (0);
                }
                unsafe
                {
                    UInt16 tmpUShort;
                    switch (field.size)
                    {
                        case FTMDATASIZE.FTM_UCHAR:
                        case FTMDATASIZE.FTM_UCHAR_HEX:
                            {
                                field.data = packet[field.offset];
                                break;
                            }
                        case FTMDATASIZE.FTM_USHORT:
                        case FTMDATASIZE.FTM_USHORT_HEX:
                            {
                                field.data = *((UInt16*)(packet + field.offset));
                                break;
                            }
                        case FTMDATASIZE.FTM_ULONG:
                        case FTMDATASIZE.FTM_ULONG_HEX:
                            {
                                field.data = (UInt64)(*((Int64*)(packet + field.offset)));
                                break;
                            }
                        case FTMDATASIZE.FTM_UINT:
                        case FTMDATASIZE.FTM_UINT_HEX:
                            {
                                field.data = *((UInt32*)(packet + field.offset));
                                break;
                            }
                        case FTMDATASIZE.FTM_INT:
                            {
                                field.data = *((Int32*)(packet + field.offset));
                                break;
                            }
                        case FTMDATASIZE.FTM_LONG:
                            {
                                field.data = *((Int64*)(packet + field.offset));
                                break;
                            }
                        case FTMDATASIZE.FTM_SHORT:
                            {
                                field.data = *((Int16*)(packet + field.offset));
                                break;
                            }
                        case FTMDATASIZE.FTM_10BITSIGNED:
                            {
                                tmpUShort = *((UInt16*)(packet + field.offset));
                                tmpUShort &= 0x3FF;
                                if (tmpUShort > 511)
                                {
                                    field.data = (Int16)(tmpUShort - 1024); //negative number
                                }
                                else
                                {
                                    field.data = tmpUShort;
                                }
                                break;
                            }
                        case FTMDATASIZE.FTM_15BITSIGNED:
                            {
                                tmpUShort = *((UInt16*)(packet + field.offset));
                                tmpUShort &= 0x7FFF;
                                if (tmpUShort > 16383)
                                {
                                    field.data = (Int16)(tmpUShort - 32768); //negative number
                                }
                                else
                                {
                                    field.data = tmpUShort;
                                }
                                break;
                            }
                        default:
                            {
                                return (0); //should never be here				
                            }
                    }
                }
            }
            //test all logconditions.  If any are invalid; stop logging and do not plot this pdu.
            foreach (ftmLogCondition condition in conditionList)
            {
                // Validity is tested only after all reads, so a packet with an invalid condition
                // still leaves every field's data updated even though 0 is returned.
                if (condition.isValid == false)
                {
                    return (0);
                }
            }

            return (1);
        }

        /// <summary>
        /// Bytes read from the start offset for each size, used only by the bound checks in
        /// decodePacket; any size not listed counts as 0 bytes, so only its start offset is
        /// checked.
        /// </summary>
        private static int readWidth(FTMDATASIZE dataSize)
        {
            switch (dataSize)
            {
                case FTMDATASIZE.FTM_UCHAR:
                case FTMDATASIZE.FTM_UCHAR_HEX:
                    return 1;
                case FTMDATASIZE.FTM_USHORT:
                case FTMDATASIZE.FTM_USHORT_HEX:
                case FTMDATASIZE.FTM_SHORT:
                case FTMDATASIZE.FTM_10BITSIGNED:
                case FTMDATASIZE.FTM_15BITSIGNED:
                    return 2;
                case FTMDATASIZE.FTM_UINT:
                case FTMDATASIZE.FTM_UINT_HEX:
                case FTMDATASIZE.FTM_INT:
                    return 4;
                case FTMDATASIZE.FTM_ULONG:
                case FTMDATASIZE.FTM_ULONG_HEX:
                case FTMDATASIZE.FTM_LONG:
                    return 8;
                default:
                    return 0;
            }
        }
    }

    /// <summary>
    /// XML description of one logged value: size and offset say where and how to read it in the
    /// packet, and title becomes its column header unless it is TimeStamp.
    /// </summary>
    [Serializable]
    public class QRCTFtmLogField
    {
        [XmlAttribute]
        public string title;
        [XmlAttribute]
        public FTMDATASIZE size;
        [XmlAttribute]
        public uint offset;
        [XmlAttribute]
        public FTM_LOG_FIELD_CHART_CHOICE chartChoice;
        [XmlAttribute]
        public bool asStairs;
    }
	
	/// <summary>
	/// XML description of one condition, located by size and offset like a field; validValue is
	/// kept as text and handed over when ftmLogApi builds an ftmLogCondition from it.
	/// </summary>
	[Serializable]
    public class QRCTFtmLogCondition
    {
		[XmlAttribute]
		public FTMDATASIZE size;
		[XmlAttribute]
		public uint offset;		
		[XmlAttribute]
		public string validValue;  //used for comparison - do not set this parameter manually unless you know what you are doing
    }

    /// <summary>
    /// Serializable chart-axis range whose five settings are written as the XML attributes Min,
    /// Max, Increment, StartPos and StopPos.
    /// </summary>
    [Serializable]
    public class ftmLogChartAxis
    {
        private double mMin;
        private double mMax;
        private double mIncrement;
        private Int32 mStartPos;
        private Int32 mStopPos;

        /// <summary>
        /// XmlSerializer needs a public parameterless constructor to create an axis while reading
        /// XML; every value starts at zero and is then set through the properties.
        /// </summary>
        public ftmLogChartAxis()
        {
        }
        /// <summary>
        /// Sets all five values at once for axes built in code.
        /// </summary>
        public ftmLogChartAxis(double min, double max, double inc, Int32 startPos, Int32 stopPos)
        {
            this.mMin = min;
            this.mMax = max;
            this.mIncrement = inc;
            this.mStartPos = startPos;
            this.mStopPos = stopPos;
        }
        [XmlAttribute]
        public double Min
        {
            get { return this.mMin; }
            set { this.mMin = value; }
        }

        [XmlAttribute]
        public double Max
        {
            get { return this.mMax; }
            set { this.mMax = value; }
        }

        [XmlAttribute]
        public double Increment
        {
            get { return this.mIncrement; }
            set { this.mIncrement = value; }
        }
        [XmlAttribute]
        public Int32 StartPos
        {
            get { return this.mStartPos; }
            set { this.mStartPos = value; }
        }
        [XmlAttribute]
        public Int32 StopPos
        {
            get { return this.mStopPos; }
            set { this.mStopPos = value; }
        }
    }
}
