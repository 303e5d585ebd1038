/*
 * A static constructor fills the shared static state of the partial WLANTestSuite class once,
 * before any member of the type is first used: an en-US format provider with integer and float
 * number styles for parsing, a -999 sentinel in int and double form for unused limits, and several
 * read-only lookup tables. The tables cover RU tone allocations keyed by a byte index,
 * per-bonding-mode segment positions and primary-channel frequency offsets (two dictionaries with
 * the same key set), and 80P80 waveform descriptions keyed by rate. Callers need no set-up call,
 * because the runtime runs this constructor before the first static access. If any initializer
 * here throws, for example on a duplicate dictionary key, the type stays unusable and every later
 * access raises TypeInitializationException.
 */
using System.Collections.Generic;
using System.Globalization;
using System.Runtime.CompilerServices;
using RALNOZA.TILib.WCNTester;
using static QC.QMSLPhone.Phone;

#pragma warning disable 0219

using RALNOZA.CYSAVO.WLANTestSuite;

namespace RALNOZA.CTE.WLANTestSuite
{
	/// <summary>
	/// Implements a set of common WLAN measurement procedures. This class acts as a wrapper to the various tools
	///  employed such as QMSLPhone to provide common functionality useful for TMG tests. This class is used to
	///  wrap all functionality of a particular measurement procedure, for example a PER measurement.
	/// </summary>
	public partial class WLANTestSuite
	{

		#region Constructor / Destructor

		/// <summary>
		/// Class constructor
		/// </summary>
		static WLANTestSuite()
		{
			// CreateSpecificCulture pins parsing to a '.' decimal separator and ',' group
			// separator whatever the host's current culture is. A threshold string such as "1.5"
			// then reads as one and a half even on a machine whose culture uses a comma for
			// decimals, where parsing with the current culture would reject it or read it
			// differently.
			_formatProvider = CultureInfo.CreateSpecificCulture("en-US"); // CategoryN threshold definitions are provided in en-US format. Use this format
																		  // for conversion. This provider must be used for ALL conversions for CategoryN
																		  // critical results.

			_numberStyleInt   = NumberStyles.Integer;
			// NumberStyles.Integer allows only leading and trailing white space and a leading
			// sign, while Float also allows a decimal point and an exponent. Neither allows
			// thousands separators, so "1,000" fails under both. "-1.5E3" parses as -1500 with the
			// float style and is rejected by the integer style, so integer results must be parsed
			// with _numberStyleInt.
			_numberStyleFloat = NumberStyles.Float;


			/// <summary>
			/// QSPR unused limits must be set to -999 to properly indicate to the MPI that the limit should not be compared. Use the field
			///  defined below to set limits that will not be compared 
			/// </summary>
			_qsprIntError          = -999;
			// The sentinel is kept in two types so that int limits and double ports or limits can
			// each be set without a cast. -999.0 is exactly representable as a double, so an
			// equality test against this field matches a value that was set from it.
			_qsprUnUsedPortIndicator = -999.0;


            // Maps each byte value 0 through 255 to one RU layout, so any byte can be looked up
            // and none is missing. IndicesHex is the two-digit uppercase hex of the first key in a
            // run of keys that share one layout. For example, keys 96 through 111 all carry "60"
            // (96) with NumberOfEntries=16, the length of that run, and keys 0 through 15 each
            // stand alone with NumberOfEntries=1. RuArrangement lists the tone size of each RU in
            // order across the segment; key 0 holds nine 26-tone RUs, 234 tones in total. In most
            // rows RuCount equals the number of listed RUs, as with key 3: seven values,
            // RuCount=7. Rows with RuCount=0 hold a single 0 placeholder and
            // SegmentBandwidthMhz=0. Central80MhzRuCount is 1 on the 20 and 40 MHz rows and 0 on
            // the 80 and 160 MHz rows and on those placeholder rows.
            AxRuAllocationTable = new Dictionary<byte, AxRuToneAllocation> {
            {0,   new AxRuToneAllocation {IndicesHex="00", RuCount=9,  RuArrangement=new int[] {26, 26, 26, 26, 26, 26, 26, 26, 26               },   NumberOfEntries=1,   SegmentBandwidthMhz=20,   Central80MhzRuCount=1}},
            {1,   new AxRuToneAllocation {IndicesHex="01", RuCount=8,  RuArrangement=new int[] {26, 26, 26, 26, 26, 26, 26, 52                     },   NumberOfEntries=1,   SegmentBandwidthMhz=20,   Central80MhzRuCount=1}},
            {2,   new AxRuToneAllocation {IndicesHex="02", RuCount=8,  RuArrangement=new int[] {26, 26, 26, 26, 26, 52, 26, 26                     },   NumberOfEntries=1,   SegmentBandwidthMhz=20,   Central80MhzRuCount=1}},
            {3,   new AxRuToneAllocation {IndicesHex="03", RuCount=7,  RuArrangement=new int[] {26, 26, 26, 26, 26, 52, 52                           },   NumberOfEntries=1,   SegmentBandwidthMhz=20,   Central80MhzRuCount=1}},
            {4,   new AxRuToneAllocation {IndicesHex="04", RuCount=8,  RuArrangement=new int[] {26, 26, 52, 26, 26, 26, 26, 26                     },   NumberOfEntries=1,   SegmentBandwidthMhz=20,   Central80MhzRuCount=1}},
            {5,   new AxRuToneAllocation {IndicesHex="05", RuCount=7,  RuArrangement=new int[] {26, 26, 52, 26, 26, 26, 52                           },   NumberOfEntries=1,   SegmentBandwidthMhz=20,   Central80MhzRuCount=1}},
            {6,   new AxRuToneAllocation {IndicesHex="06", RuCount=7,  RuArrangement=new int[] {26, 26, 52, 26, 52, 26, 26                           },   NumberOfEntries=1,   SegmentBandwidthMhz=20,   Central80MhzRuCount=1}},
            {7,   new AxRuToneAllocation {IndicesHex="07", RuCount=6,  RuArrangement=new int[] {26, 26, 52, 26, 52, 52                              },   NumberOfEntries=1,   SegmentBandwidthMhz=20,   Central80MhzRuCount=1}},
            {8,   new AxRuToneAllocation {IndicesHex="08", RuCount=8,  RuArrangement=new int[] {52, 26, 26, 26, 26, 26, 26, 26                     },   NumberOfEntries=1,   SegmentBandwidthMhz=20,   Central80MhzRuCount=1}},
            {9,   new AxRuToneAllocation {IndicesHex="09", RuCount=7,  RuArrangement=new int[] {52, 26, 26, 26, 26, 26, 52                           },   NumberOfEntries=1,   SegmentBandwidthMhz=20,   Central80MhzRuCount=1}},
            {10,   new AxRuToneAllocation {IndicesHex="0A", RuCount=7,  RuArrangement=new int[] {52, 26, 26, 26, 52, 26, 26                           },   NumberOfEntries=1,   SegmentBandwidthMhz=20,   Central80MhzRuCount=1}},
            {11,   new AxRuToneAllocation {IndicesHex="0B", RuCount=6,  RuArrangement=new int[] {52, 26, 26, 26, 52, 52                              },   NumberOfEntries=1,   SegmentBandwidthMhz=20,   Central80MhzRuCount=1}},
            {12,   new AxRuToneAllocation {IndicesHex="0C", RuCount=7,  RuArrangement=new int[] {52, 52, 26, 26, 26, 26, 26                           },   NumberOfEntries=1,   SegmentBandwidthMhz=20,   Central80MhzRuCount=1}},
            {13,   new AxRuToneAllocation {IndicesHex="0D", RuCount=6,  RuArrangement=new int[] {52, 52, 26, 26, 26, 52                              },   NumberOfEntries=1,   SegmentBandwidthMhz=20,   Central80MhzRuCount=1}},
            {14,   new AxRuToneAllocation {IndicesHex="0E", RuCount=6,  RuArrangement=new int[] {52, 52, 26, 52, 26, 26                              },   NumberOfEntries=1,   SegmentBandwidthMhz=20,   Central80MhzRuCount=1}},
            {15,   new AxRuToneAllocation {IndicesHex="0F", RuCount=5,  RuArrangement=new int[] {52, 52, 26, 52, 52                                 },   NumberOfEntries=1,   SegmentBandwidthMhz=20,   Central80MhzRuCount=1}},
            {16,   new AxRuToneAllocation {IndicesHex="10", RuCount=3,  RuArrangement=new int[] {52, 52, 106                                        },   NumberOfEntries=8,   SegmentBandwidthMhz=20,   Central80MhzRuCount=1}},
            {17,   new AxRuToneAllocation {IndicesHex="10", RuCount=3,  RuArrangement=new int[] {52, 52, 106                                        },   NumberOfEntries=8,   SegmentBandwidthMhz=20,   Central80MhzRuCount=1}},
            {18,   new AxRuToneAllocation {IndicesHex="10", RuCount=3,  RuArrangement=new int[] {52, 52, 106                                        },   NumberOfEntries=8,   SegmentBandwidthMhz=20,   Central80MhzRuCount=1}},
            {19,   new AxRuToneAllocation {IndicesHex="10", RuCount=3,  RuArrangement=new int[] {52, 52, 106                                        },   NumberOfEntries=8,   SegmentBandwidthMhz=20,   Central80MhzRuCount=1}},
            {20,   new AxRuToneAllocation {IndicesHex="10", RuCount=3,  RuArrangement=new int[] {52, 52, 106                                        },   NumberOfEntries=8,   SegmentBandwidthMhz=20,   Central80MhzRuCount=1}},
            {21,   new AxRuToneAllocation {IndicesHex="10", RuCount=3,  RuArrangement=new int[] {52, 52, 106                                        },   NumberOfEntries=8,   SegmentBandwidthMhz=20,   Central80MhzRuCount=1}},
            {22,   new AxRuToneAllocation {IndicesHex="10", RuCount=3,  RuArrangement=new int[] {52, 52, 106                                        },   NumberOfEntries=8,   SegmentBandwidthMhz=20,   Central80MhzRuCount=1}},
            {23,   new AxRuToneAllocation {IndicesHex="10", RuCount=3,  RuArrangement=new int[] {52, 52, 106                                        },   NumberOfEntries=8,   SegmentBandwidthMhz=20,   Central80MhzRuCount=1}},
            {24,   new AxRuToneAllocation {IndicesHex="18", RuCount=3,  RuArrangement=new int[] {106, 52, 52                                        },   NumberOfEntries=8,   SegmentBandwidthMhz=20,   Central80MhzRuCount=1}},
            {25,   new AxRuToneAllocation {IndicesHex="18", RuCount=3,  RuArrangement=new int[] {106, 52, 52                                        },   NumberOfEntries=8,   SegmentBandwidthMhz=20,   Central80MhzRuCount=1}},
            {26,   new AxRuToneAllocation {IndicesHex="18", RuCount=3,  RuArrangement=new int[] {106, 52, 52                                        },   NumberOfEntries=8,   SegmentBandwidthMhz=20,   Central80MhzRuCount=1}},
            {27,   new AxRuToneAllocation {IndicesHex="18", RuCount=3,  RuArrangement=new int[] {106, 52, 52                                        },   NumberOfEntries=8,   SegmentBandwidthMhz=20,   Central80MhzRuCount=1}},
            {28,   new AxRuToneAllocation {IndicesHex="18", RuCount=3,  RuArrangement=new int[] {106, 52, 52                                        },   NumberOfEntries=8,   SegmentBandwidthMhz=20,   Central80MhzRuCount=1}},
            {29,   new AxRuToneAllocation {IndicesHex="18", RuCount=3,  RuArrangement=new int[] {106, 52, 52                                        },   NumberOfEntries=8,   SegmentBandwidthMhz=20,   Central80MhzRuCount=1}},
            {30,   new AxRuToneAllocation {IndicesHex="18", RuCount=3,  RuArrangement=new int[] {106, 52, 52                                        },   NumberOfEntries=8,   SegmentBandwidthMhz=20,   Central80MhzRuCount=1}},
            {31,   new AxRuToneAllocation {IndicesHex="18", RuCount=3,  RuArrangement=new int[] {106, 52, 52                                        },   NumberOfEntries=8,   SegmentBandwidthMhz=20,   Central80MhzRuCount=1}},
            {32,   new AxRuToneAllocation {IndicesHex="20", RuCount=6,  RuArrangement=new int[] {26, 26, 26, 26, 26, 106                            },   NumberOfEntries=8,   SegmentBandwidthMhz=20,   Central80MhzRuCount=1}},
            {33,   new AxRuToneAllocation {IndicesHex="20", RuCount=6,  RuArrangement=new int[] {26, 26, 26, 26, 26, 106                            },   NumberOfEntries=8,   SegmentBandwidthMhz=20,   Central80MhzRuCount=1}},
            {34,   new AxRuToneAllocation {IndicesHex="20", RuCount=6,  RuArrangement=new int[] {26, 26, 26, 26, 26, 106                            },   NumberOfEntries=8,   SegmentBandwidthMhz=20,   Central80MhzRuCount=1}},
            {35,   new AxRuToneAllocation {IndicesHex="20", RuCount=6,  RuArrangement=new int[] {26, 26, 26, 26, 26, 106                            },   NumberOfEntries=8,   SegmentBandwidthMhz=20,   Central80MhzRuCount=1}},
            {36,   new AxRuToneAllocation {IndicesHex="20", RuCount=6,  RuArrangement=new int[] {26, 26, 26, 26, 26, 106                            },   NumberOfEntries=8,   SegmentBandwidthMhz=20,   Central80MhzRuCount=1}},
            {37,   new AxRuToneAllocation {IndicesHex="20", RuCount=6,  RuArrangement=new int[] {26, 26, 26, 26, 26, 106                            },   NumberOfEntries=8,   SegmentBandwidthMhz=20,   Central80MhzRuCount=1}},
            {38,   new AxRuToneAllocation {IndicesHex="20", RuCount=6,  RuArrangement=new int[] {26, 26, 26, 26, 26, 106                            },   NumberOfEntries=8,   SegmentBandwidthMhz=20,   Central80MhzRuCount=1}},
            {39,   new AxRuToneAllocation {IndicesHex="20", RuCount=6,  RuArrangement=new int[] {26, 26, 26, 26, 26, 106                            },   NumberOfEntries=8,   SegmentBandwidthMhz=20,   Central80MhzRuCount=1}},
            {40,   new AxRuToneAllocation {IndicesHex="28", RuCount=5,  RuArrangement=new int[] {26, 26, 52, 26, 106                              },   NumberOfEntries=8,   SegmentBandwidthMhz=20,   Central80MhzRuCount=1}},
            {41,   new AxRuToneAllocation {IndicesHex="28", RuCount=5,  RuArrangement=new int[] {26, 26, 52, 26, 106                              },   NumberOfEntries=8,   SegmentBandwidthMhz=20,   Central80MhzRuCount=1}},
            {42,   new AxRuToneAllocation {IndicesHex="28", RuCount=5,  RuArrangement=new int[] {26, 26, 52, 26, 106                              },   NumberOfEntries=8,   SegmentBandwidthMhz=20,   Central80MhzRuCount=1}},
            {43,   new AxRuToneAllocation {IndicesHex="28", RuCount=5,  RuArrangement=new int[] {26, 26, 52, 26, 106                              },   NumberOfEntries=8,   SegmentBandwidthMhz=20,   Central80MhzRuCount=1}},
            {44,   new AxRuToneAllocation {IndicesHex="28", RuCount=5,  RuArrangement=new int[] {26, 26, 52, 26, 106                              },   NumberOfEntries=8,   SegmentBandwidthMhz=20,   Central80MhzRuCount=1}},
            {45,   new AxRuToneAllocation {IndicesHex="28", RuCount=5,  RuArrangement=new int[] {26, 26, 52, 26, 106                              },   NumberOfEntries=8,   SegmentBandwidthMhz=20,   Central80MhzRuCount=1}},
            {46,   new AxRuToneAllocation {IndicesHex="28", RuCount=5,  RuArrangement=new int[] {26, 26, 52, 26, 106                              },   NumberOfEntries=8,   SegmentBandwidthMhz=20,   Central80MhzRuCount=1}},
            {47,   new AxRuToneAllocation {IndicesHex="28", RuCount=5,  RuArrangement=new int[] {26, 26, 52, 26, 106                              },   NumberOfEntries=8,   SegmentBandwidthMhz=20,   Central80MhzRuCount=1}},
            {48,   new AxRuToneAllocation {IndicesHex="30", RuCount=5,  RuArrangement=new int[] {52, 26, 26, 26, 106                              },   NumberOfEntries=8,   SegmentBandwidthMhz=20,   Central80MhzRuCount=1}},
            {49,   new AxRuToneAllocation {IndicesHex="30", RuCount=5,  RuArrangement=new int[] {52, 26, 26, 26, 106                              },   NumberOfEntries=8,   SegmentBandwidthMhz=20,   Central80MhzRuCount=1}},
            {50,   new AxRuToneAllocation {IndicesHex="30", RuCount=5,  RuArrangement=new int[] {52, 26, 26, 26, 106                              },   NumberOfEntries=8,   SegmentBandwidthMhz=20,   Central80MhzRuCount=1}},
            {51,   new AxRuToneAllocation {IndicesHex="30", RuCount=5,  RuArrangement=new int[] {52, 26, 26, 26, 106                              },   NumberOfEntries=8,   SegmentBandwidthMhz=20,   Central80MhzRuCount=1}},
            {52,   new AxRuToneAllocation {IndicesHex="30", RuCount=5,  RuArrangement=new int[] {52, 26, 26, 26, 106                              },   NumberOfEntries=8,   SegmentBandwidthMhz=20,   Central80MhzRuCount=1}},
            {53,   new AxRuToneAllocation {IndicesHex="30", RuCount=5,  RuArrangement=new int[] {52, 26, 26, 26, 106                              },   NumberOfEntries=8,   SegmentBandwidthMhz=20,   Central80MhzRuCount=1}},
            {54,   new AxRuToneAllocation {IndicesHex="30", RuCount=5,  RuArrangement=new int[] {52, 26, 26, 26, 106                              },   NumberOfEntries=8,   SegmentBandwidthMhz=20,   Central80MhzRuCount=1}},
            {55,   new AxRuToneAllocation {IndicesHex="30", RuCount=5,  RuArrangement=new int[] {52, 26, 26, 26, 106                              },   NumberOfEntries=8,   SegmentBandwidthMhz=20,   Central80MhzRuCount=1}},
            {56,   new AxRuToneAllocation {IndicesHex="38", RuCount=4,  RuArrangement=new int[] {52, 52, 26, 106                                  },   NumberOfEntries=8,   SegmentBandwidthMhz=20,   Central80MhzRuCount=1}},
            {57,   new AxRuToneAllocation {IndicesHex="38", RuCount=4,  RuArrangement=new int[] {52, 52, 26, 106                                  },   NumberOfEntries=8,   SegmentBandwidthMhz=20,   Central80MhzRuCount=1}},
            {58,   new AxRuToneAllocation {IndicesHex="38", RuCount=4,  RuArrangement=new int[] {52, 52, 26, 106                                  },   NumberOfEntries=8,   SegmentBandwidthMhz=20,   Central80MhzRuCount=1}},
            {59,   new AxRuToneAllocation {IndicesHex="38", RuCount=4,  RuArrangement=new int[] {52, 52, 26, 106                                  },   NumberOfEntries=8,   SegmentBandwidthMhz=20,   Central80MhzRuCount=1}},
            {60,   new AxRuToneAllocation {IndicesHex="38", RuCount=4,  RuArrangement=new int[] {52, 52, 26, 106                                  },   NumberOfEntries=8,   SegmentBandwidthMhz=20,   Central80MhzRuCount=1}},
            {61,   new AxRuToneAllocation {IndicesHex="38", RuCount=4,  RuArrangement=new int[] {52, 52, 26, 106                                  },   NumberOfEntries=8,   SegmentBandwidthMhz=20,   Central80MhzRuCount=1}},
            {62,   new AxRuToneAllocation {IndicesHex="38", RuCount=4,  RuArrangement=new int[] {52, 52, 26, 106                                  },   NumberOfEntries=8,   SegmentBandwidthMhz=20,   Central80MhzRuCount=1}},
            {63,   new AxRuToneAllocation {IndicesHex="38", RuCount=4,  RuArrangement=new int[] {52, 52, 26, 106                                  },   NumberOfEntries=8,   SegmentBandwidthMhz=20,   Central80MhzRuCount=1}},
            {64,   new AxRuToneAllocation {IndicesHex="40", RuCount=6,  RuArrangement=new int[] {106, 26, 26, 26, 26, 26                            },   NumberOfEntries=8,   SegmentBandwidthMhz=20,   Central80MhzRuCount=1}},
            {65,   new AxRuToneAllocation {IndicesHex="40", RuCount=6,  RuArrangement=new int[] {106, 26, 26, 26, 26, 26                            },   NumberOfEntries=8,   SegmentBandwidthMhz=20,   Central80MhzRuCount=1}},
            {66,   new AxRuToneAllocation {IndicesHex="40", RuCount=6,  RuArrangement=new int[] {106, 26, 26, 26, 26, 26                            },   NumberOfEntries=8,   SegmentBandwidthMhz=20,   Central80MhzRuCount=1}},
            {67,   new AxRuToneAllocation {IndicesHex="40", RuCount=6,  RuArrangement=new int[] {106, 26, 26, 26, 26, 26                            },   NumberOfEntries=8,   SegmentBandwidthMhz=20,   Central80MhzRuCount=1}},
            {68,   new AxRuToneAllocation {IndicesHex="40", RuCount=6,  RuArrangement=new int[] {106, 26, 26, 26, 26, 26                            },   NumberOfEntries=8,   SegmentBandwidthMhz=20,   Central80MhzRuCount=1}},
            {69,   new AxRuToneAllocation {IndicesHex="40", RuCount=6,  RuArrangement=new int[] {106, 26, 26, 26, 26, 26                            },   NumberOfEntries=8,   SegmentBandwidthMhz=20,   Central80MhzRuCount=1}},
            {70,   new AxRuToneAllocation {IndicesHex="40", RuCount=6,  RuArrangement=new int[] {106, 26, 26, 26, 26, 26                            },   NumberOfEntries=8,   SegmentBandwidthMhz=20,   Central80MhzRuCount=1}},
            {71,   new AxRuToneAllocation {IndicesHex="40", RuCount=6,  RuArrangement=new int[] {106, 26, 26, 26, 26, 26                            },   NumberOfEntries=8,   SegmentBandwidthMhz=20,   Central80MhzRuCount=1}},
            {72,   new AxRuToneAllocation {IndicesHex="48", RuCount=5,  RuArrangement=new int[] {106, 26, 26, 26, 52                              },   NumberOfEntries=8,   SegmentBandwidthMhz=20,   Central80MhzRuCount=1}},
            {73,   new AxRuToneAllocation {IndicesHex="48", RuCount=5,  RuArrangement=new int[] {106, 26, 26, 26, 52                              },   NumberOfEntries=8,   SegmentBandwidthMhz=20,   Central80MhzRuCount=1}},
            {74,   new AxRuToneAllocation {IndicesHex="48", RuCount=5,  RuArrangement=new int[] {106, 26, 26, 26, 52                              },   NumberOfEntries=8,   SegmentBandwidthMhz=20,   Central80MhzRuCount=1}},
            {75,   new AxRuToneAllocation {IndicesHex="48", RuCount=5,  RuArrangement=new int[] {106, 26, 26, 26, 52                              },   NumberOfEntries=8,   SegmentBandwidthMhz=20,   Central80MhzRuCount=1}},
            {76,   new AxRuToneAllocation {IndicesHex="48", RuCount=5,  RuArrangement=new int[] {106, 26, 26, 26, 52                              },   NumberOfEntries=8,   SegmentBandwidthMhz=20,   Central80MhzRuCount=1}},
            {77,   new AxRuToneAllocation {IndicesHex="48", RuCount=5,  RuArrangement=new int[] {106, 26, 26, 26, 52                              },   NumberOfEntries=8,   SegmentBandwidthMhz=20,   Central80MhzRuCount=1}},
            {78,   new AxRuToneAllocation {IndicesHex="48", RuCount=5,  RuArrangement=new int[] {106, 26, 26, 26, 52                              },   NumberOfEntries=8,   SegmentBandwidthMhz=20,   Central80MhzRuCount=1}},
            {79,   new AxRuToneAllocation {IndicesHex="48", RuCount=5,  RuArrangement=new int[] {106, 26, 26, 26, 52                              },   NumberOfEntries=8,   SegmentBandwidthMhz=20,   Central80MhzRuCount=1}},
            {80,   new AxRuToneAllocation {IndicesHex="50", RuCount=5,  RuArrangement=new int[] {106, 26, 52, 26, 26                              },   NumberOfEntries=8,   SegmentBandwidthMhz=20,   Central80MhzRuCount=1}},
            {81,   new AxRuToneAllocation {IndicesHex="50", RuCount=5,  RuArrangement=new int[] {106, 26, 52, 26, 26                              },   NumberOfEntries=8,   SegmentBandwidthMhz=20,   Central80MhzRuCount=1}},
            {82,   new AxRuToneAllocation {IndicesHex="50", RuCount=5,  RuArrangement=new int[] {106, 26, 52, 26, 26                              },   NumberOfEntries=8,   SegmentBandwidthMhz=20,   Central80MhzRuCount=1}},
            {83,   new AxRuToneAllocation {IndicesHex="50", RuCount=5,  RuArrangement=new int[] {106, 26, 52, 26, 26                              },   NumberOfEntries=8,   SegmentBandwidthMhz=20,   Central80MhzRuCount=1}},
            {84,   new AxRuToneAllocation {IndicesHex="50", RuCount=5,  RuArrangement=new int[] {106, 26, 52, 26, 26                              },   NumberOfEntries=8,   SegmentBandwidthMhz=20,   Central80MhzRuCount=1}},
            {85,   new AxRuToneAllocation {IndicesHex="50", RuCount=5,  RuArrangement=new int[] {106, 26, 52, 26, 26                              },   NumberOfEntries=8,   SegmentBandwidthMhz=20,   Central80MhzRuCount=1}},
            {86,   new AxRuToneAllocation {IndicesHex="50", RuCount=5,  RuArrangement=new int[] {106, 26, 52, 26, 26                              },   NumberOfEntries=8,   SegmentBandwidthMhz=20,   Central80MhzRuCount=1}},
            {87,   new AxRuToneAllocation {IndicesHex="50", RuCount=5,  RuArrangement=new int[] {106, 26, 52, 26, 26                              },   NumberOfEntries=8,   SegmentBandwidthMhz=20,   Central80MhzRuCount=1}},
            {88,   new AxRuToneAllocation {IndicesHex="58", RuCount=4,  RuArrangement=new int[] {106, 26, 52, 52                                  },   NumberOfEntries=8,   SegmentBandwidthMhz=20,   Central80MhzRuCount=1}},
            {89,   new AxRuToneAllocation {IndicesHex="58", RuCount=4,  RuArrangement=new int[] {106, 26, 52, 52                                  },   NumberOfEntries=8,   SegmentBandwidthMhz=20,   Central80MhzRuCount=1}},
            {90,   new AxRuToneAllocation {IndicesHex="58", RuCount=4,  RuArrangement=new int[] {106, 26, 52, 52                                  },   NumberOfEntries=8,   SegmentBandwidthMhz=20,   Central80MhzRuCount=1}},
            {91,   new AxRuToneAllocation {IndicesHex="58", RuCount=4,  RuArrangement=new int[] {106, 26, 52, 52                                  },   NumberOfEntries=8,   SegmentBandwidthMhz=20,   Central80MhzRuCount=1}},
            {92,   new AxRuToneAllocation {IndicesHex="58", RuCount=4,  RuArrangement=new int[] {106, 26, 52, 52                                  },   NumberOfEntries=8,   SegmentBandwidthMhz=20,   Central80MhzRuCount=1}},
            {93,   new AxRuToneAllocation {IndicesHex="58", RuCount=4,  RuArrangement=new int[] {106, 26, 52, 52                                  },   NumberOfEntries=8,   SegmentBandwidthMhz=20,   Central80MhzRuCount=1}},
            {94,   new AxRuToneAllocation {IndicesHex="58", RuCount=4,  RuArrangement=new int[] {106, 26, 52, 52                                  },   NumberOfEntries=8,   SegmentBandwidthMhz=20,   Central80MhzRuCount=1}},
            {95,   new AxRuToneAllocation {IndicesHex="58", RuCount=4,  RuArrangement=new int[] {106, 26, 52, 52                                  },   NumberOfEntries=8,   SegmentBandwidthMhz=20,   Central80MhzRuCount=1}},
            {96,   new AxRuToneAllocation {IndicesHex="60", RuCount=2,  RuArrangement=new int[] {106, 106                                         },   NumberOfEntries=16,  SegmentBandwidthMhz=20,   Central80MhzRuCount=1}},
            {97,   new AxRuToneAllocation {IndicesHex="60", RuCount=2,  RuArrangement=new int[] {106, 106                                         },   NumberOfEntries=16,  SegmentBandwidthMhz=20,   Central80MhzRuCount=1}},
            {98,   new AxRuToneAllocation {IndicesHex="60", RuCount=2,  RuArrangement=new int[] {106, 106                                         },   NumberOfEntries=16,  SegmentBandwidthMhz=20,   Central80MhzRuCount=1}},
            {99,   new AxRuToneAllocation {IndicesHex="60", RuCount=2,  RuArrangement=new int[] {106, 106                                         },   NumberOfEntries=16,  SegmentBandwidthMhz=20,   Central80MhzRuCount=1}},
            {100,  new AxRuToneAllocation {IndicesHex="60", RuCount=2,  RuArrangement=new int[] {106, 106                                         },   NumberOfEntries=16,  SegmentBandwidthMhz=20,   Central80MhzRuCount=1}},
            {101,  new AxRuToneAllocation {IndicesHex="60", RuCount=2,  RuArrangement=new int[] {106, 106                                         },   NumberOfEntries=16,  SegmentBandwidthMhz=20,   Central80MhzRuCount=1}},
            {102,  new AxRuToneAllocation {IndicesHex="60", RuCount=2,  RuArrangement=new int[] {106, 106                                         },   NumberOfEntries=16,  SegmentBandwidthMhz=20,   Central80MhzRuCount=1}},
            {103,  new AxRuToneAllocation {IndicesHex="60", RuCount=2,  RuArrangement=new int[] {106, 106                                         },   NumberOfEntries=16,  SegmentBandwidthMhz=20,   Central80MhzRuCount=1}},
            {104,  new AxRuToneAllocation {IndicesHex="60", RuCount=2,  RuArrangement=new int[] {106, 106                                         },   NumberOfEntries=16,  SegmentBandwidthMhz=20,   Central80MhzRuCount=1}},
            {105,  new AxRuToneAllocation {IndicesHex="60", RuCount=2,  RuArrangement=new int[] {106, 106                                         },   NumberOfEntries=16,  SegmentBandwidthMhz=20,   Central80MhzRuCount=1}},
            {106,  new AxRuToneAllocation {IndicesHex="60", RuCount=2,  RuArrangement=new int[] {106, 106                                         },   NumberOfEntries=16,  SegmentBandwidthMhz=20,   Central80MhzRuCount=1}},
            {107,  new AxRuToneAllocation {IndicesHex="60", RuCount=2,  RuArrangement=new int[] {106, 106                                         },   NumberOfEntries=16,  SegmentBandwidthMhz=20,   Central80MhzRuCount=1}},
            {108,  new AxRuToneAllocation {IndicesHex="60", RuCount=2,  RuArrangement=new int[] {106, 106                                         },   NumberOfEntries=16,  SegmentBandwidthMhz=20,   Central80MhzRuCount=1}},
            {109,  new AxRuToneAllocation {IndicesHex="60", RuCount=2,  RuArrangement=new int[] {106, 106                                         },   NumberOfEntries=16,  SegmentBandwidthMhz=20,   Central80MhzRuCount=1}},
            {110,  new AxRuToneAllocation {IndicesHex="60", RuCount=2,  RuArrangement=new int[] {106, 106                                         },   NumberOfEntries=16,  SegmentBandwidthMhz=20,   Central80MhzRuCount=1}},
            {111,  new AxRuToneAllocation {IndicesHex="60", RuCount=2,  RuArrangement=new int[] {106, 106                                         },   NumberOfEntries=16,  SegmentBandwidthMhz=20,   Central80MhzRuCount=1}},
            {112,  new AxRuToneAllocation {IndicesHex="70", RuCount=4,  RuArrangement=new int[] {52, 52, 52, 52                                   },   NumberOfEntries=1,   SegmentBandwidthMhz=20,   Central80MhzRuCount=1}},
            {113,  new AxRuToneAllocation {IndicesHex="71", RuCount=1,  RuArrangement=new int[] {242                                              },   NumberOfEntries=1,   SegmentBandwidthMhz=20,   Central80MhzRuCount=1}},
            {114, new AxRuToneAllocation {IndicesHex="72", RuCount=1,  RuArrangement=new int[] {484                                              },   NumberOfEntries=1,   SegmentBandwidthMhz=40,   Central80MhzRuCount=1}},
            {115, new AxRuToneAllocation {IndicesHex="73", RuCount=1,  RuArrangement=new int[] {996                                              },   NumberOfEntries=1,   SegmentBandwidthMhz=80,   Central80MhzRuCount=0}},
            {116,  new AxRuToneAllocation {IndicesHex="74", RuCount=0,  RuArrangement=new int[] {0                                                 },   NumberOfEntries=4,   SegmentBandwidthMhz=0,    Central80MhzRuCount=0}},
            {117,  new AxRuToneAllocation {IndicesHex="74", RuCount=0,  RuArrangement=new int[] {0                                                 },   NumberOfEntries=4,   SegmentBandwidthMhz=0,    Central80MhzRuCount=0}},
            {118,  new AxRuToneAllocation {IndicesHex="74", RuCount=0,  RuArrangement=new int[] {0                                                 },   NumberOfEntries=4,   SegmentBandwidthMhz=0,    Central80MhzRuCount=0}},
            {119,  new AxRuToneAllocation {IndicesHex="74", RuCount=0,  RuArrangement=new int[] {0                                                 },   NumberOfEntries=4,   SegmentBandwidthMhz=0,    Central80MhzRuCount=0}},
            {120,  new AxRuToneAllocation {IndicesHex="78", RuCount=0,  RuArrangement=new int[] {0                                                 },   NumberOfEntries=4,   SegmentBandwidthMhz=0,    Central80MhzRuCount=0}},
            {121,  new AxRuToneAllocation {IndicesHex="78", RuCount=0,  RuArrangement=new int[] {0                                                 },   NumberOfEntries=4,   SegmentBandwidthMhz=0,    Central80MhzRuCount=0}},
            {122,  new AxRuToneAllocation {IndicesHex="78", RuCount=0,  RuArrangement=new int[] {0                                                 },   NumberOfEntries=4,   SegmentBandwidthMhz=0,    Central80MhzRuCount=0}},
            {123,  new AxRuToneAllocation {IndicesHex="78", RuCount=0,  RuArrangement=new int[] {0                                                 },   NumberOfEntries=4,   SegmentBandwidthMhz=0,    Central80MhzRuCount=0}},
            {124,  new AxRuToneAllocation {IndicesHex="7C", RuCount=0,  RuArrangement=new int[] {0                                                 },   NumberOfEntries=8,   SegmentBandwidthMhz=0,    Central80MhzRuCount=0}},
            {125,  new AxRuToneAllocation {IndicesHex="7C", RuCount=0,  RuArrangement=new int[] {0                                                 },   NumberOfEntries=8,   SegmentBandwidthMhz=0,    Central80MhzRuCount=0}},
            {126,  new AxRuToneAllocation {IndicesHex="7C", RuCount=0,  RuArrangement=new int[] {0                                                 },   NumberOfEntries=8,   SegmentBandwidthMhz=0,    Central80MhzRuCount=0}},
            {127,  new AxRuToneAllocation {IndicesHex="7C", RuCount=0,  RuArrangement=new int[] {0                                                 },   NumberOfEntries=8,   SegmentBandwidthMhz=0,    Central80MhzRuCount=0}},
            {128,  new AxRuToneAllocation {IndicesHex="80", RuCount=3,  RuArrangement=new int[] {106, 26, 106                                     },   NumberOfEntries=64,  SegmentBandwidthMhz=20,   Central80MhzRuCount=1}},
            {129,  new AxRuToneAllocation {IndicesHex="80", RuCount=3,  RuArrangement=new int[] {106, 26, 106                                     },   NumberOfEntries=64,  SegmentBandwidthMhz=20,   Central80MhzRuCount=1}},
            {130,  new AxRuToneAllocation {IndicesHex="80", RuCount=3,  RuArrangement=new int[] {106, 26, 106                                     },   NumberOfEntries=64,  SegmentBandwidthMhz=20,   Central80MhzRuCount=1}},
            {131,  new AxRuToneAllocation {IndicesHex="80", RuCount=3,  RuArrangement=new int[] {106, 26, 106                                     },   NumberOfEntries=64,  SegmentBandwidthMhz=20,   Central80MhzRuCount=1}},
            {132,  new AxRuToneAllocation {IndicesHex="80", RuCount=3,  RuArrangement=new int[] {106, 26, 106                                     },   NumberOfEntries=64,  SegmentBandwidthMhz=20,   Central80MhzRuCount=1}},
            {133,  new AxRuToneAllocation {IndicesHex="80", RuCount=3,  RuArrangement=new int[] {106, 26, 106                                     },   NumberOfEntries=64,  SegmentBandwidthMhz=20,   Central80MhzRuCount=1}},
            {134,  new AxRuToneAllocation {IndicesHex="80", RuCount=3,  RuArrangement=new int[] {106, 26, 106                                     },   NumberOfEntries=64,  SegmentBandwidthMhz=20,   Central80MhzRuCount=1}},
            {135,  new AxRuToneAllocation {IndicesHex="80", RuCount=3,  RuArrangement=new int[] {106, 26, 106                                     },   NumberOfEntries=64,  SegmentBandwidthMhz=20,   Central80MhzRuCount=1}},
            {136,  new AxRuToneAllocation {IndicesHex="80", RuCount=3,  RuArrangement=new int[] {106, 26, 106                                     },   NumberOfEntries=64,  SegmentBandwidthMhz=20,   Central80MhzRuCount=1}},
            {137,  new AxRuToneAllocation {IndicesHex="80", RuCount=3,  RuArrangement=new int[] {106, 26, 106                                     },   NumberOfEntries=64,  SegmentBandwidthMhz=20,   Central80MhzRuCount=1}},
            {138,  new AxRuToneAllocation {IndicesHex="80", RuCount=3,  RuArrangement=new int[] {106, 26, 106                                     },   NumberOfEntries=64,  SegmentBandwidthMhz=20,   Central80MhzRuCount=1}},
            {139,  new AxRuToneAllocation {IndicesHex="80", RuCount=3,  RuArrangement=new int[] {106, 26, 106                                     },   NumberOfEntries=64,  SegmentBandwidthMhz=20,   Central80MhzRuCount=1}},
            {140,  new AxRuToneAllocation {IndicesHex="80", RuCount=3,  RuArrangement=new int[] {106, 26, 106                                     },   NumberOfEntries=64,  SegmentBandwidthMhz=20,   Central80MhzRuCount=1}},
            {141,  new AxRuToneAllocation {IndicesHex="80", RuCount=3,  RuArrangement=new int[] {106, 26, 106                                     },   NumberOfEntries=64,  SegmentBandwidthMhz=20,   Central80MhzRuCount=1}},
            {142,  new AxRuToneAllocation {IndicesHex="80", RuCount=3,  RuArrangement=new int[] {106, 26, 106                                     },   NumberOfEntries=64,  SegmentBandwidthMhz=20,   Central80MhzRuCount=1}},
            {143,  new AxRuToneAllocation {IndicesHex="80", RuCount=3,  RuArrangement=new int[] {106, 26, 106                                     },   NumberOfEntries=64,  SegmentBandwidthMhz=20,   Central80MhzRuCount=1}},
            {144,  new AxRuToneAllocation {IndicesHex="80", RuCount=3,  RuArrangement=new int[] {106, 26, 106                                     },   NumberOfEntries=64,  SegmentBandwidthMhz=20,   Central80MhzRuCount=1}},
            {145,  new AxRuToneAllocation {IndicesHex="80", RuCount=3,  RuArrangement=new int[] {106, 26, 106                                     },   NumberOfEntries=64,  SegmentBandwidthMhz=20,   Central80MhzRuCount=1}},
            {146,  new AxRuToneAllocation {IndicesHex="80", RuCount=3,  RuArrangement=new int[] {106, 26, 106                                     },   NumberOfEntries=64,  SegmentBandwidthMhz=20,   Central80MhzRuCount=1}},
            {147,  new AxRuToneAllocation {IndicesHex="80", RuCount=3,  RuArrangement=new int[] {106, 26, 106                                     },   NumberOfEntries=64,  SegmentBandwidthMhz=20,   Central80MhzRuCount=1}},
            {148,  new AxRuToneAllocation {IndicesHex="80", RuCount=3,  RuArrangement=new int[] {106, 26, 106                                     },   NumberOfEntries=64,  SegmentBandwidthMhz=20,   Central80MhzRuCount=1}},
            {149,  new AxRuToneAllocation {IndicesHex="80", RuCount=3,  RuArrangement=new int[] {106, 26, 106                                     },   NumberOfEntries=64,  SegmentBandwidthMhz=20,   Central80MhzRuCount=1}},
            {150,  new AxRuToneAllocation {IndicesHex="80", RuCount=3,  RuArrangement=new int[] {106, 26, 106                                     },   NumberOfEntries=64,  SegmentBandwidthMhz=20,   Central80MhzRuCount=1}},
            {151,  new AxRuToneAllocation {IndicesHex="80", RuCount=3,  RuArrangement=new int[] {106, 26, 106                                     },   NumberOfEntries=64,  SegmentBandwidthMhz=20,   Central80MhzRuCount=1}},
            {152,  new AxRuToneAllocation {IndicesHex="80", RuCount=3,  RuArrangement=new int[] {106, 26, 106                                     },   NumberOfEntries=64,  SegmentBandwidthMhz=20,   Central80MhzRuCount=1}},
            {153,  new AxRuToneAllocation {IndicesHex="80", RuCount=3,  RuArrangement=new int[] {106, 26, 106                                     },   NumberOfEntries=64,  SegmentBandwidthMhz=20,   Central80MhzRuCount=1}},
            {154,  new AxRuToneAllocation {IndicesHex="80", RuCount=3,  RuArrangement=new int[] {106, 26, 106                                     },   NumberOfEntries=64,  SegmentBandwidthMhz=20,   Central80MhzRuCount=1}},
            {155,  new AxRuToneAllocation {IndicesHex="80", RuCount=3,  RuArrangement=new int[] {106, 26, 106                                     },   NumberOfEntries=64,  SegmentBandwidthMhz=20,   Central80MhzRuCount=1}},
            {156,  new AxRuToneAllocation {IndicesHex="80", RuCount=3,  RuArrangement=new int[] {106, 26, 106                                     },   NumberOfEntries=64,  SegmentBandwidthMhz=20,   Central80MhzRuCount=1}},
            {157,  new AxRuToneAllocation {IndicesHex="80", RuCount=3,  RuArrangement=new int[] {106, 26, 106                                     },   NumberOfEntries=64,  SegmentBandwidthMhz=20,   Central80MhzRuCount=1}},
            {158,  new AxRuToneAllocation {IndicesHex="80", RuCount=3,  RuArrangement=new int[] {106, 26, 106                                     },   NumberOfEntries=64,  SegmentBandwidthMhz=20,   Central80MhzRuCount=1}},
            {159,  new AxRuToneAllocation {IndicesHex="80", RuCount=3,  RuArrangement=new int[] {106, 26, 106                                     },   NumberOfEntries=64,  SegmentBandwidthMhz=20,   Central80MhzRuCount=1}},
            {160,  new AxRuToneAllocation {IndicesHex="80", RuCount=3,  RuArrangement=new int[] {106, 26, 106                                     },   NumberOfEntries=64,  SegmentBandwidthMhz=20,   Central80MhzRuCount=1}},
            {161,  new AxRuToneAllocation {IndicesHex="80", RuCount=3,  RuArrangement=new int[] {106, 26, 106                                     },   NumberOfEntries=64,  SegmentBandwidthMhz=20,   Central80MhzRuCount=1}},
            {162,  new AxRuToneAllocation {IndicesHex="80", RuCount=3,  RuArrangement=new int[] {106, 26, 106                                     },   NumberOfEntries=64,  SegmentBandwidthMhz=20,   Central80MhzRuCount=1}},
            {163,  new AxRuToneAllocation {IndicesHex="80", RuCount=3,  RuArrangement=new int[] {106, 26, 106                                     },   NumberOfEntries=64,  SegmentBandwidthMhz=20,   Central80MhzRuCount=1}},
            {164,  new AxRuToneAllocation {IndicesHex="80", RuCount=3,  RuArrangement=new int[] {106, 26, 106                                     },   NumberOfEntries=64,  SegmentBandwidthMhz=20,   Central80MhzRuCount=1}},
            {165,  new AxRuToneAllocation {IndicesHex="80", RuCount=3,  RuArrangement=new int[] {106, 26, 106                                     },   NumberOfEntries=64,  SegmentBandwidthMhz=20,   Central80MhzRuCount=1}},
            {166,  new AxRuToneAllocation {IndicesHex="80", RuCount=3,  RuArrangement=new int[] {106, 26, 106                                     },   NumberOfEntries=64,  SegmentBandwidthMhz=20,   Central80MhzRuCount=1}},
            {167,  new AxRuToneAllocation {IndicesHex="80", RuCount=3,  RuArrangement=new int[] {106, 26, 106                                     },   NumberOfEntries=64,  SegmentBandwidthMhz=20,   Central80MhzRuCount=1}},
            {168,  new AxRuToneAllocation {IndicesHex="80", RuCount=3,  RuArrangement=new int[] {106, 26, 106                                     },   NumberOfEntries=64,  SegmentBandwidthMhz=20,   Central80MhzRuCount=1}},
            {169,  new AxRuToneAllocation {IndicesHex="80", RuCount=3,  RuArrangement=new int[] {106, 26, 106                                     },   NumberOfEntries=64,  SegmentBandwidthMhz=20,   Central80MhzRuCount=1}},
            {170,  new AxRuToneAllocation {IndicesHex="80", RuCount=3,  RuArrangement=new int[] {106, 26, 106                                     },   NumberOfEntries=64,  SegmentBandwidthMhz=20,   Central80MhzRuCount=1}},
            {171,  new AxRuToneAllocation {IndicesHex="80", RuCount=3,  RuArrangement=new int[] {106, 26, 106                                     },   NumberOfEntries=64,  SegmentBandwidthMhz=20,   Central80MhzRuCount=1}},
            {172,  new AxRuToneAllocation {IndicesHex="80", RuCount=3,  RuArrangement=new int[] {106, 26, 106                                     },   NumberOfEntries=64,  SegmentBandwidthMhz=20,   Central80MhzRuCount=1}},
            {173,  new AxRuToneAllocation {IndicesHex="80", RuCount=3,  RuArrangement=new int[] {106, 26, 106                                     },   NumberOfEntries=64,  SegmentBandwidthMhz=20,   Central80MhzRuCount=1}},
            {174,  new AxRuToneAllocation {IndicesHex="80", RuCount=3,  RuArrangement=new int[] {106, 26, 106                                     },   NumberOfEntries=64,  SegmentBandwidthMhz=20,   Central80MhzRuCount=1}},
            {175,  new AxRuToneAllocation {IndicesHex="80", RuCount=3,  RuArrangement=new int[] {106, 26, 106                                     },   NumberOfEntries=64,  SegmentBandwidthMhz=20,   Central80MhzRuCount=1}},
            {176,  new AxRuToneAllocation {IndicesHex="80", RuCount=3,  RuArrangement=new int[] {106, 26, 106                                     },   NumberOfEntries=64,  SegmentBandwidthMhz=20,   Central80MhzRuCount=1}},
            {177,  new AxRuToneAllocation {IndicesHex="80", RuCount=3,  RuArrangement=new int[] {106, 26, 106                                     },   NumberOfEntries=64,  SegmentBandwidthMhz=20,   Central80MhzRuCount=1}},
            {178,  new AxRuToneAllocation {IndicesHex="80", RuCount=3,  RuArrangement=new int[] {106, 26, 106                                     },   NumberOfEntries=64,  SegmentBandwidthMhz=20,   Central80MhzRuCount=1}},
            {179,  new AxRuToneAllocation {IndicesHex="80", RuCount=3,  RuArrangement=new int[] {106, 26, 106                                     },   NumberOfEntries=64,  SegmentBandwidthMhz=20,   Central80MhzRuCount=1}},
            {180,  new AxRuToneAllocation {IndicesHex="80", RuCount=3,  RuArrangement=new int[] {106, 26, 106                                     },   NumberOfEntries=64,  SegmentBandwidthMhz=20,   Central80MhzRuCount=1}},
            {181,  new AxRuToneAllocation {IndicesHex="80", RuCount=3,  RuArrangement=new int[] {106, 26, 106                                     },   NumberOfEntries=64,  SegmentBandwidthMhz=20,   Central80MhzRuCount=1}},
            {182,  new AxRuToneAllocation {IndicesHex="80", RuCount=3,  RuArrangement=new int[] {106, 26, 106                                     },   NumberOfEntries=64,  SegmentBandwidthMhz=20,   Central80MhzRuCount=1}},
            {183,  new AxRuToneAllocation {IndicesHex="80", RuCount=3,  RuArrangement=new int[] {106, 26, 106                                     },   NumberOfEntries=64,  SegmentBandwidthMhz=20,   Central80MhzRuCount=1}},
            {184,  new AxRuToneAllocation {IndicesHex="80", RuCount=3,  RuArrangement=new int[] {106, 26, 106                                     },   NumberOfEntries=64,  SegmentBandwidthMhz=20,   Central80MhzRuCount=1}},
            {185,  new AxRuToneAllocation {IndicesHex="80", RuCount=3,  RuArrangement=new int[] {106, 26, 106                                     },   NumberOfEntries=64,  SegmentBandwidthMhz=20,   Central80MhzRuCount=1}},
            {186,  new AxRuToneAllocation {IndicesHex="80", RuCount=3,  RuArrangement=new int[] {106, 26, 106                                     },   NumberOfEntries=64,  SegmentBandwidthMhz=20,   Central80MhzRuCount=1}},
            {187,  new AxRuToneAllocation {IndicesHex="80", RuCount=3,  RuArrangement=new int[] {106, 26, 106                                     },   NumberOfEntries=64,  SegmentBandwidthMhz=20,   Central80MhzRuCount=1}},
            {188,  new AxRuToneAllocation {IndicesHex="80", RuCount=3,  RuArrangement=new int[] {106, 26, 106                                     },   NumberOfEntries=64,  SegmentBandwidthMhz=20,   Central80MhzRuCount=1}},
            {189,  new AxRuToneAllocation {IndicesHex="80", RuCount=3,  RuArrangement=new int[] {106, 26, 106                                     },   NumberOfEntries=64,  SegmentBandwidthMhz=20,   Central80MhzRuCount=1}},
            {190,  new AxRuToneAllocation {IndicesHex="80", RuCount=3,  RuArrangement=new int[] {106, 26, 106                                     },   NumberOfEntries=64,  SegmentBandwidthMhz=20,   Central80MhzRuCount=1}},
            {191,  new AxRuToneAllocation {IndicesHex="80", RuCount=3,  RuArrangement=new int[] {106, 26, 106                                     },   NumberOfEntries=64,  SegmentBandwidthMhz=20,   Central80MhzRuCount=1}},
            {192,  new AxRuToneAllocation {IndicesHex="C0", RuCount=1,  RuArrangement=new int[] {242                                              },   NumberOfEntries=8,   SegmentBandwidthMhz=20,   Central80MhzRuCount=1}},
            {193,  new AxRuToneAllocation {IndicesHex="C0", RuCount=1,  RuArrangement=new int[] {242                                              },   NumberOfEntries=8,   SegmentBandwidthMhz=20,   Central80MhzRuCount=1}},
            {194,  new AxRuToneAllocation {IndicesHex="C0", RuCount=1,  RuArrangement=new int[] {242                                              },   NumberOfEntries=8,   SegmentBandwidthMhz=20,   Central80MhzRuCount=1}},
            {195,  new AxRuToneAllocation {IndicesHex="C0", RuCount=1,  RuArrangement=new int[] {242                                              },   NumberOfEntries=8,   SegmentBandwidthMhz=20,   Central80MhzRuCount=1}},
            {196,  new AxRuToneAllocation {IndicesHex="C0", RuCount=1,  RuArrangement=new int[] {242                                              },   NumberOfEntries=8,   SegmentBandwidthMhz=20,   Central80MhzRuCount=1}},
            {197,  new AxRuToneAllocation {IndicesHex="C0", RuCount=1,  RuArrangement=new int[] {242                                              },   NumberOfEntries=8,   SegmentBandwidthMhz=20,   Central80MhzRuCount=1}},
            {198,  new AxRuToneAllocation {IndicesHex="C0", RuCount=1,  RuArrangement=new int[] {242                                              },   NumberOfEntries=8,   SegmentBandwidthMhz=20,   Central80MhzRuCount=1}},
            {199,  new AxRuToneAllocation {IndicesHex="C0", RuCount=1,  RuArrangement=new int[] {242                                              },   NumberOfEntries=8,   SegmentBandwidthMhz=20,   Central80MhzRuCount=1}},
            {200, new AxRuToneAllocation {IndicesHex="C8", RuCount=1,  RuArrangement=new int[] {484                                              },   NumberOfEntries=8,   SegmentBandwidthMhz=40,   Central80MhzRuCount=1}},
            {201, new AxRuToneAllocation {IndicesHex="C8", RuCount=1,  RuArrangement=new int[] {484                                              },   NumberOfEntries=8,   SegmentBandwidthMhz=40,   Central80MhzRuCount=1}},
            {202, new AxRuToneAllocation {IndicesHex="C8", RuCount=1,  RuArrangement=new int[] {484                                              },   NumberOfEntries=8,   SegmentBandwidthMhz=40,   Central80MhzRuCount=1}},
            {203, new AxRuToneAllocation {IndicesHex="C8", RuCount=1,  RuArrangement=new int[] {484                                              },   NumberOfEntries=8,   SegmentBandwidthMhz=40,   Central80MhzRuCount=1}},
            {204, new AxRuToneAllocation {IndicesHex="C8", RuCount=1,  RuArrangement=new int[] {484                                              },   NumberOfEntries=8,   SegmentBandwidthMhz=40,   Central80MhzRuCount=1}},
            {205, new AxRuToneAllocation {IndicesHex="C8", RuCount=1,  RuArrangement=new int[] {484                                              },   NumberOfEntries=8,   SegmentBandwidthMhz=40,   Central80MhzRuCount=1}},
            {206, new AxRuToneAllocation {IndicesHex="C8", RuCount=1,  RuArrangement=new int[] {484                                              },   NumberOfEntries=8,   SegmentBandwidthMhz=40,   Central80MhzRuCount=1}},
            {207, new AxRuToneAllocation {IndicesHex="C8", RuCount=1,  RuArrangement=new int[] {484                                              },   NumberOfEntries=8,   SegmentBandwidthMhz=40,   Central80MhzRuCount=1}},
            {208, new AxRuToneAllocation {IndicesHex="D0", RuCount=1,  RuArrangement=new int[] {996                                              },   NumberOfEntries=8,   SegmentBandwidthMhz=80,   Central80MhzRuCount=0}},
            {209, new AxRuToneAllocation {IndicesHex="D0", RuCount=1,  RuArrangement=new int[] {996                                              },   NumberOfEntries=8,   SegmentBandwidthMhz=80,   Central80MhzRuCount=0}},
            {210, new AxRuToneAllocation {IndicesHex="D0", RuCount=1,  RuArrangement=new int[] {996                                              },   NumberOfEntries=8,   SegmentBandwidthMhz=80,   Central80MhzRuCount=0}},
            {211, new AxRuToneAllocation {IndicesHex="D0", RuCount=1,  RuArrangement=new int[] {996                                              },   NumberOfEntries=8,   SegmentBandwidthMhz=80,   Central80MhzRuCount=0}},
            {212, new AxRuToneAllocation {IndicesHex="D0", RuCount=1,  RuArrangement=new int[] {996                                              },   NumberOfEntries=8,   SegmentBandwidthMhz=80,   Central80MhzRuCount=0}},
            {213, new AxRuToneAllocation {IndicesHex="D0", RuCount=1,  RuArrangement=new int[] {996                                              },   NumberOfEntries=8,   SegmentBandwidthMhz=80,   Central80MhzRuCount=0}},
            {214, new AxRuToneAllocation {IndicesHex="D0", RuCount=1,  RuArrangement=new int[] {996                                              },   NumberOfEntries=8,   SegmentBandwidthMhz=80,   Central80MhzRuCount=0}},
            {215, new AxRuToneAllocation {IndicesHex="D0", RuCount=1,  RuArrangement=new int[] {996                                              },   NumberOfEntries=8,   SegmentBandwidthMhz=80,   Central80MhzRuCount=0}},
            {216, new AxRuToneAllocation {IndicesHex="D8", RuCount=1,  RuArrangement=new int[] {996,996                                           },   NumberOfEntries=8,   SegmentBandwidthMhz=160,  Central80MhzRuCount=0}},
            {217, new AxRuToneAllocation {IndicesHex="D8", RuCount=1,  RuArrangement=new int[] {996,996                                           },   NumberOfEntries=8,   SegmentBandwidthMhz=160,  Central80MhzRuCount=0}},
            {218, new AxRuToneAllocation {IndicesHex="D8", RuCount=1,  RuArrangement=new int[] {996,996                                           },   NumberOfEntries=8,   SegmentBandwidthMhz=160,  Central80MhzRuCount=0}},
            {219, new AxRuToneAllocation {IndicesHex="D8", RuCount=1,  RuArrangement=new int[] {996,996                                           },   NumberOfEntries=8,   SegmentBandwidthMhz=160,  Central80MhzRuCount=0}},
            {220, new AxRuToneAllocation {IndicesHex="D8", RuCount=1,  RuArrangement=new int[] {996,996                                           },   NumberOfEntries=8,   SegmentBandwidthMhz=160,  Central80MhzRuCount=0}},
            {221, new AxRuToneAllocation {IndicesHex="D8", RuCount=1,  RuArrangement=new int[] {996,996                                           },   NumberOfEntries=8,   SegmentBandwidthMhz=160,  Central80MhzRuCount=0}},
            {222, new AxRuToneAllocation {IndicesHex="D8", RuCount=1,  RuArrangement=new int[] {996,996                                           },   NumberOfEntries=8,   SegmentBandwidthMhz=160,  Central80MhzRuCount=0}},
            {223, new AxRuToneAllocation {IndicesHex="D8", RuCount=1,  RuArrangement=new int[] {996,996                                           },   NumberOfEntries=8,   SegmentBandwidthMhz=160,  Central80MhzRuCount=0}},
            {224, new AxRuToneAllocation {IndicesHex="E0", RuCount=0,  RuArrangement=new int[] {0                                                 },   NumberOfEntries=32,  SegmentBandwidthMhz=0,    Central80MhzRuCount=0}},
            {225, new AxRuToneAllocation {IndicesHex="E0", RuCount=0,  RuArrangement=new int[] {0                                                 },   NumberOfEntries=32,  SegmentBandwidthMhz=0,    Central80MhzRuCount=0}},
            {226, new AxRuToneAllocation {IndicesHex="E0", RuCount=0,  RuArrangement=new int[] {0                                                 },   NumberOfEntries=32,  SegmentBandwidthMhz=0,    Central80MhzRuCount=0}},
            {227, new AxRuToneAllocation {IndicesHex="E0", RuCount=0,  RuArrangement=new int[] {0                                                 },   NumberOfEntries=32,  SegmentBandwidthMhz=0,    Central80MhzRuCount=0}},
            {228, new AxRuToneAllocation {IndicesHex="E0", RuCount=0,  RuArrangement=new int[] {0                                                 },   NumberOfEntries=32,  SegmentBandwidthMhz=0,    Central80MhzRuCount=0}},
            {229, new AxRuToneAllocation {IndicesHex="E0", RuCount=0,  RuArrangement=new int[] {0                                                 },   NumberOfEntries=32,  SegmentBandwidthMhz=0,    Central80MhzRuCount=0}},
            {230, new AxRuToneAllocation {IndicesHex="E0", RuCount=0,  RuArrangement=new int[] {0                                                 },   NumberOfEntries=32,  SegmentBandwidthMhz=0,    Central80MhzRuCount=0}},
            {231, new AxRuToneAllocation {IndicesHex="E0", RuCount=0,  RuArrangement=new int[] {0                                                 },   NumberOfEntries=32,  SegmentBandwidthMhz=0,    Central80MhzRuCount=0}},
            {232, new AxRuToneAllocation {IndicesHex="E0", RuCount=0,  RuArrangement=new int[] {0                                                 },   NumberOfEntries=32,  SegmentBandwidthMhz=0,    Central80MhzRuCount=0}},
            {233, new AxRuToneAllocation {IndicesHex="E0", RuCount=0,  RuArrangement=new int[] {0                                                 },   NumberOfEntries=32,  SegmentBandwidthMhz=0,    Central80MhzRuCount=0}},
            {234, new AxRuToneAllocation {IndicesHex="E0", RuCount=0,  RuArrangement=new int[] {0                                                 },   NumberOfEntries=32,  SegmentBandwidthMhz=0,    Central80MhzRuCount=0}},
            {235, new AxRuToneAllocation {IndicesHex="E0", RuCount=0,  RuArrangement=new int[] {0                                                 },   NumberOfEntries=32,  SegmentBandwidthMhz=0,    Central80MhzRuCount=0}},
            {236, new AxRuToneAllocation {IndicesHex="E0", RuCount=0,  RuArrangement=new int[] {0                                                 },   NumberOfEntries=32,  SegmentBandwidthMhz=0,    Central80MhzRuCount=0}},
            {237, new AxRuToneAllocation {IndicesHex="E0", RuCount=0,  RuArrangement=new int[] {0                                                 },   NumberOfEntries=32,  SegmentBandwidthMhz=0,    Central80MhzRuCount=0}},
            {238, new AxRuToneAllocation {IndicesHex="E0", RuCount=0,  RuArrangement=new int[] {0                                                 },   NumberOfEntries=32,  SegmentBandwidthMhz=0,    Central80MhzRuCount=0}},
            {239, new AxRuToneAllocation {IndicesHex="E0", RuCount=0,  RuArrangement=new int[] {0                                                 },   NumberOfEntries=32,  SegmentBandwidthMhz=0,    Central80MhzRuCount=0}},
            {240, new AxRuToneAllocation {IndicesHex="E0", RuCount=0,  RuArrangement=new int[] {0                                                 },   NumberOfEntries=32,  SegmentBandwidthMhz=0,    Central80MhzRuCount=0}},
            {241, new AxRuToneAllocation {IndicesHex="E0", RuCount=0,  RuArrangement=new int[] {0                                                 },   NumberOfEntries=32,  SegmentBandwidthMhz=0,    Central80MhzRuCount=0}},
            {242, new AxRuToneAllocation {IndicesHex="E0", RuCount=0,  RuArrangement=new int[] {0                                                 },   NumberOfEntries=32,  SegmentBandwidthMhz=0,    Central80MhzRuCount=0}},
            {243, new AxRuToneAllocation {IndicesHex="E0", RuCount=0,  RuArrangement=new int[] {0                                                 },   NumberOfEntries=32,  SegmentBandwidthMhz=0,    Central80MhzRuCount=0}},
            {244, new AxRuToneAllocation {IndicesHex="E0", RuCount=0,  RuArrangement=new int[] {0                                                 },   NumberOfEntries=32,  SegmentBandwidthMhz=0,    Central80MhzRuCount=0}},
            {245, new AxRuToneAllocation {IndicesHex="E0", RuCount=0,  RuArrangement=new int[] {0                                                 },   NumberOfEntries=32,  SegmentBandwidthMhz=0,    Central80MhzRuCount=0}},
            {246, new AxRuToneAllocation {IndicesHex="E0", RuCount=0,  RuArrangement=new int[] {0                                                 },   NumberOfEntries=32,  SegmentBandwidthMhz=0,    Central80MhzRuCount=0}},
            {247, new AxRuToneAllocation {IndicesHex="E0", RuCount=0,  RuArrangement=new int[] {0                                                 },   NumberOfEntries=32,  SegmentBandwidthMhz=0,    Central80MhzRuCount=0}},
            {248, new AxRuToneAllocation {IndicesHex="E0", RuCount=0,  RuArrangement=new int[] {0                                                 },   NumberOfEntries=32,  SegmentBandwidthMhz=0,    Central80MhzRuCount=0}},
            {249, new AxRuToneAllocation {IndicesHex="E0", RuCount=0,  RuArrangement=new int[] {0                                                 },   NumberOfEntries=32,  SegmentBandwidthMhz=0,    Central80MhzRuCount=0}},
            {250, new AxRuToneAllocation {IndicesHex="E0", RuCount=0,  RuArrangement=new int[] {0                                                 },   NumberOfEntries=32,  SegmentBandwidthMhz=0,    Central80MhzRuCount=0}},
            {251, new AxRuToneAllocation {IndicesHex="E0", RuCount=0,  RuArrangement=new int[] {0                                                 },   NumberOfEntries=32,  SegmentBandwidthMhz=0,    Central80MhzRuCount=0}},
            {252, new AxRuToneAllocation {IndicesHex="E0", RuCount=0,  RuArrangement=new int[] {0                                                 },   NumberOfEntries=32,  SegmentBandwidthMhz=0,    Central80MhzRuCount=0}},
            {253, new AxRuToneAllocation {IndicesHex="E0", RuCount=0,  RuArrangement=new int[] {0                                                 },   NumberOfEntries=32,  SegmentBandwidthMhz=0,    Central80MhzRuCount=0}},
            {254, new AxRuToneAllocation {IndicesHex="E0", RuCount=0,  RuArrangement=new int[] {0                                                 },   NumberOfEntries=32,  SegmentBandwidthMhz=0,    Central80MhzRuCount=0}},
            {255, new AxRuToneAllocation {IndicesHex="E0", RuCount=0,  RuArrangement=new int[] {0                                                 },   NumberOfEntries=32,  SegmentBandwidthMhz=0,    Central80MhzRuCount=0}},
            };

			// Gives, for each bonding mode, the total waveform width, the 1-based position of the
			// measured segment within it and that segment's width. For example,
			// BANDWIDTH_MODE_80MHZ_TSD sits at position 3 of an 80 MHz waveform, the third 20 MHz
			// slice. Position comes from this table and not from the enum name: the 160 and 165
			// MHz modes ending in FSD, SIH_OFF and TSD take positions 1, 2 and 3, and 4TH through
			// 8TH take 4 through 8. The SIH_ON wide modes use one segment as wide as the waveform,
			// and the plain 20 MHz mode holds zeros and "none". The 80P80 modes list WaveformBwMhz
			// 80.0 with positions 1 through 8. The key set is identical to
			// PrimaryChannelParameters, so a mode added to one table needs a matching entry in the
			// other, and a repeated key throws while the dictionary is built.
			ChannelPositionParameters = new Dictionary<WLAN_Gen6_ChannelBondingState, ChannelPositionParameter>
			{
				{
					WLAN_Gen6_ChannelBondingState.BANDWIDTH_MODE_20MHZ,
					new ChannelPositionParameter()
					{WaveformBwMhz = 00.0, SegmentPosition = 1, SegmentBwMhz = 00.0, PrimaryParameter = "none"}
				},
				{
					WLAN_Gen6_ChannelBondingState.BANDWIDTH_MODE_40MHZ_SIH_ON,
					new ChannelPositionParameter()
					{WaveformBwMhz = 40.0, SegmentPosition = 1, SegmentBwMhz = 20.0, PrimaryParameter = "BW40_1st_20_MHz"}
				},
				{
					WLAN_Gen6_ChannelBondingState.BANDWIDTH_MODE_20MHZ_SIH_OFF,
					new ChannelPositionParameter()
					{WaveformBwMhz = 20.0, SegmentPosition = 1, SegmentBwMhz = 20.0, PrimaryParameter = "BW20_1st_20_MHz"}
				},
				{
					WLAN_Gen6_ChannelBondingState.BANDWIDTH_MODE_40MHZ_SIH_OFF,
					new ChannelPositionParameter()
					{WaveformBwMhz = 40.0, SegmentPosition = 2, SegmentBwMhz = 20.0, PrimaryParameter = "BW40_2nd_20_MHz"}
				},
				{
					WLAN_Gen6_ChannelBondingState.BANDWIDTH_MODE_80MHZ,
					new ChannelPositionParameter()
					{WaveformBwMhz = 80.0, SegmentPosition = 1, SegmentBwMhz = 20.0, PrimaryParameter = "BW80_1st_20_MHz"}
				},
				{
					WLAN_Gen6_ChannelBondingState.BANDWIDTH_MODE_80MHZ_CSD,
					new ChannelPositionParameter()
					{WaveformBwMhz = 80.0, SegmentPosition = 2, SegmentBwMhz = 20.0, PrimaryParameter = "BW80_2nd_20_MHz"}
				},
				{
					WLAN_Gen6_ChannelBondingState.BANDWIDTH_MODE_80MHZ_TSD,
					new ChannelPositionParameter()
					{WaveformBwMhz = 80.0, SegmentPosition = 3, SegmentBwMhz = 20.0, PrimaryParameter = "BW80_3rd_20_MHz"}
				},
				{
					WLAN_Gen6_ChannelBondingState.BANDWIDTH_MODE_80MHZ_FSD,
					new ChannelPositionParameter()
					{WaveformBwMhz = 80.0, SegmentPosition = 4, SegmentBwMhz = 20.0, PrimaryParameter = "BW80_4th_20_MHz"}
				},
				{
					WLAN_Gen6_ChannelBondingState.BANDWIDTH_MODE_80MHZ_SIH_ON,
					new ChannelPositionParameter()
					{WaveformBwMhz = 80.0, SegmentPosition = 1, SegmentBwMhz = 80.0, PrimaryParameter = "BW80_1st_80_MHz"}
				},
				{
					WLAN_Gen6_ChannelBondingState.BANDWIDTH_MODE_160MHZ_SIH_ON,
					new ChannelPositionParameter()
					{WaveformBwMhz = 160.0, SegmentPosition = 1, SegmentBwMhz = 160.0, PrimaryParameter = "BW160_1st_160_MHz"}
				},
				{
                    // Waveform segmentation for a 165 MHz bandwidth mode
                    WLAN_Gen6_ChannelBondingState.BANDWIDTH_MODE_165MHZ_SIH_ON,
					new ChannelPositionParameter()
					{WaveformBwMhz = 165.0, SegmentPosition = 1, SegmentBwMhz = 165.0, PrimaryParameter = "BW165_1st_165_MHz"}
				},
				{
					WLAN_Gen6_ChannelBondingState.BANDWIDTH_MODE_80P80MHZ,
					new ChannelPositionParameter()
					{WaveformBwMhz = 80.0, SegmentPosition = 1, SegmentBwMhz = 20.0, PrimaryParameter = "BW80p80_1st_20_MHz"}
				},
				{
					WLAN_Gen6_ChannelBondingState.BANDWIDTH_MODE_80P80MHZ_CSD,
					new ChannelPositionParameter()
					{WaveformBwMhz = 80.0, SegmentPosition = 2, SegmentBwMhz = 20.0, PrimaryParameter = "BW80p80_2nd_20_MHz"}
				},
				{
					WLAN_Gen6_ChannelBondingState.BANDWIDTH_MODE_80P80MHZ_TSD,
					new ChannelPositionParameter()
					{WaveformBwMhz = 80.0, SegmentPosition = 3, SegmentBwMhz = 20.0, PrimaryParameter = "BW80p80_3rd_20_MHz"}
				},
				{
					WLAN_Gen6_ChannelBondingState.BANDWIDTH_MODE_80P80MHZ_FSD,
					new ChannelPositionParameter()
					{WaveformBwMhz = 80.0, SegmentPosition = 4, SegmentBwMhz = 20.0, PrimaryParameter = "BW80p80_4th_20_MHz"}
				},
				{
					WLAN_Gen6_ChannelBondingState.BANDWIDTH_MODE_80P80MHZ_5TH,
					new ChannelPositionParameter()
					{WaveformBwMhz = 80.0, SegmentPosition = 5, SegmentBwMhz = 20.0, PrimaryParameter = "BW80p80_5th_20_MHz"}
				},
				{
					WLAN_Gen6_ChannelBondingState.BANDWIDTH_MODE_80P80MHZ_6TH,
					new ChannelPositionParameter()
					{WaveformBwMhz = 80.0, SegmentPosition = 6, SegmentBwMhz = 20.0, PrimaryParameter = "BW80p80_6th_20_MHz"}
				},
				{
					WLAN_Gen6_ChannelBondingState.BANDWIDTH_MODE_80P80MHZ_7TH,
					new ChannelPositionParameter()
					{WaveformBwMhz = 80.0, SegmentPosition = 7, SegmentBwMhz = 20.0, PrimaryParameter = "BW80p80_7th_20_MHz"}
				},
				{
					WLAN_Gen6_ChannelBondingState.BANDWIDTH_MODE_80P80MHZ_8TH,
					new ChannelPositionParameter()
					{WaveformBwMhz = 80.0, SegmentPosition = 8, SegmentBwMhz = 20.0, PrimaryParameter = "BW80p80_8th_20_MHz"}
				},
				{
					WLAN_Gen6_ChannelBondingState.BANDWIDTH_MODE_160MHZ_FSD,
					new ChannelPositionParameter()
					{WaveformBwMhz = 160.0, SegmentPosition = 1, SegmentBwMhz = 20.0, PrimaryParameter = "BW160_1st_20_MHz"}
				},
				{
					WLAN_Gen6_ChannelBondingState.BANDWIDTH_MODE_160MHZ_SIH_OFF,
					new ChannelPositionParameter()
					{WaveformBwMhz = 160.0, SegmentPosition = 2, SegmentBwMhz = 20.0, PrimaryParameter = "BW160_2nd_20_MHz"}
				},
				{
					WLAN_Gen6_ChannelBondingState.BANDWIDTH_MODE_160MHZ_TSD,
					new ChannelPositionParameter()
					{WaveformBwMhz = 160.0, SegmentPosition = 3, SegmentBwMhz = 20.0, PrimaryParameter = "BW160_3rd_20_MHz"}
				},
				{
					WLAN_Gen6_ChannelBondingState.BANDWIDTH_MODE_160MHZ_4TH,
					new ChannelPositionParameter()
					{WaveformBwMhz = 160.0, SegmentPosition = 4, SegmentBwMhz = 20.0, PrimaryParameter = "BW160_4th_20_MHz"}
				},
				{
					WLAN_Gen6_ChannelBondingState.BANDWIDTH_MODE_160MHZ_5TH,
					new ChannelPositionParameter()
					{WaveformBwMhz = 160.0, SegmentPosition = 5, SegmentBwMhz = 20.0, PrimaryParameter = "BW160_5th_20_MHz"}
				},
				{
					WLAN_Gen6_ChannelBondingState.BANDWIDTH_MODE_160MHZ_6TH,
					new ChannelPositionParameter()
					{WaveformBwMhz = 160.0, SegmentPosition = 6, SegmentBwMhz = 20.0, PrimaryParameter = "BW160_6th_20_MHz"}
				},
				{
					WLAN_Gen6_ChannelBondingState.BANDWIDTH_MODE_160MHZ_7TH,
					new ChannelPositionParameter()
					{WaveformBwMhz = 160.0, SegmentPosition = 7, SegmentBwMhz = 20.0, PrimaryParameter = "BW160_7th_20_MHz"}
				},
				{
					WLAN_Gen6_ChannelBondingState.BANDWIDTH_MODE_160MHZ_8TH,
					new ChannelPositionParameter()
					{WaveformBwMhz = 160.0, SegmentPosition = 8, SegmentBwMhz = 20.0, PrimaryParameter = "BW160_8th_20_MHz"}
				},
				{
					WLAN_Gen6_ChannelBondingState.BANDWIDTH_MODE_165MHZ_FSD,
					new ChannelPositionParameter()
					{WaveformBwMhz = 165.0, SegmentPosition = 1, SegmentBwMhz = 20.0, PrimaryParameter = "BW165_1st_20_MHz"}
				},
				{
					WLAN_Gen6_ChannelBondingState.BANDWIDTH_MODE_165MHZ_SIH_OFF,
					new ChannelPositionParameter()
					{WaveformBwMhz = 165.0, SegmentPosition = 2, SegmentBwMhz = 20.0, PrimaryParameter = "BW165_2nd_20_MHz"}
				},
				{
					WLAN_Gen6_ChannelBondingState.BANDWIDTH_MODE_165MHZ_TSD,
					new ChannelPositionParameter()
					{WaveformBwMhz = 165.0, SegmentPosition = 3, SegmentBwMhz = 20.0, PrimaryParameter = "BW165_3rd_20_MHz"}
				},
				{
					WLAN_Gen6_ChannelBondingState.BANDWIDTH_MODE_165MHZ_4TH,
					new ChannelPositionParameter()
					{WaveformBwMhz = 165.0, SegmentPosition = 4, SegmentBwMhz = 20.0, PrimaryParameter = "BW165_4th_20_MHz"}
				},
				{
					WLAN_Gen6_ChannelBondingState.BANDWIDTH_MODE_165MHZ_5TH,
					new ChannelPositionParameter()
					{WaveformBwMhz = 165.0, SegmentPosition = 5, SegmentBwMhz = 20.0, PrimaryParameter = "BW165_5th_20_MHz"}
				},
				{
					WLAN_Gen6_ChannelBondingState.BANDWIDTH_MODE_165MHZ_6TH,
					new ChannelPositionParameter()
					{WaveformBwMhz = 165.0, SegmentPosition = 6, SegmentBwMhz = 20.0, PrimaryParameter = "BW165_6th_20_MHz"}
				},
				{
					WLAN_Gen6_ChannelBondingState.BANDWIDTH_MODE_165MHZ_7TH,
					new ChannelPositionParameter()
					{WaveformBwMhz = 165.0, SegmentPosition = 7, SegmentBwMhz = 20.0, PrimaryParameter = "BW165_7th_20_MHz"}
				},
				{
					WLAN_Gen6_ChannelBondingState.BANDWIDTH_MODE_165MHZ_8TH,
					new ChannelPositionParameter()
					{WaveformBwMhz = 165.0, SegmentPosition = 8, SegmentBwMhz = 20.0, PrimaryParameter = "BW165_8th_20_MHz"}
				},
				{
					WLAN_Gen6_ChannelBondingState.BANDWIDTH_MODE_10MHZ,
					new ChannelPositionParameter()
					{WaveformBwMhz = 10.0, SegmentPosition = 1, SegmentBwMhz = 10.0, PrimaryParameter = "BW10_1st_10_MHz"}
				},
				{
					WLAN_Gen6_ChannelBondingState.BANDWIDTH_MODE_5MHZ,
					new ChannelPositionParameter()
					{WaveformBwMhz = 5.0, SegmentPosition = 1, SegmentBwMhz = 5.0, PrimaryParameter = "BW5_1st_5_MHz"}
				}
			};


			// Offsets are in hertz, written as double literals, so 10E6 is 10,000,000 Hz (10 MHz),
			// and 000 is zero. For 20 MHz primaries in an 80 MHz waveform, CenterFreqOffsetHz
			// equals (position − 2.5) × 20 MHz, with positions taken from
			// ChannelPositionParameters; position 1 gives -30 MHz and position 4 gives +30 MHz.
			// The 160 and 165 MHz modes use (position − 4.5) × 20 MHz, running from -70 MHz at
			// position 1 to +70 MHz at position 8. For their positions 5 through 8,
			// HighCenterFreqOffsetHz is that value minus 40 MHz; position 5 gives 10 − 40 = -30
			// MHz. The 80P80 modes at positions 5 through 8 instead keep CenterFreqOffsetHz at 0
			// and use HighCenterFreqOffsetHz values of -30, -10, +10 and +30 MHz. WaveformBwMhz is
			// a string here and uses the token "80P80" for those modes.
			PrimaryChannelParameters = new Dictionary<WLAN_Gen6_ChannelBondingState, PrimaryChannelParameter>
			{
				{
					WLAN_Gen6_ChannelBondingState.BANDWIDTH_MODE_20MHZ,
					new PrimaryChannelParameter()
					{WaveformBwMhz = "0", PrimaryBwMhz = "0", CenterFreqOffsetHz =  000, HighCenterFreqOffsetHz = 000}
				},
				{
					WLAN_Gen6_ChannelBondingState.BANDWIDTH_MODE_40MHZ_SIH_ON,
					new PrimaryChannelParameter()
					{WaveformBwMhz = "40", PrimaryBwMhz = "20", CenterFreqOffsetHz = -10E6,  HighCenterFreqOffsetHz = 000}
				},
				{
					WLAN_Gen6_ChannelBondingState.BANDWIDTH_MODE_20MHZ_SIH_OFF,
					new PrimaryChannelParameter()
					{WaveformBwMhz = "20", PrimaryBwMhz = "20", CenterFreqOffsetHz =  000, HighCenterFreqOffsetHz = 000}
				},
				{
					WLAN_Gen6_ChannelBondingState.BANDWIDTH_MODE_40MHZ_SIH_OFF,
					new PrimaryChannelParameter()
					{WaveformBwMhz = "40", PrimaryBwMhz = "20", CenterFreqOffsetHz =  10E6,  HighCenterFreqOffsetHz = 000}
				},
				{
					WLAN_Gen6_ChannelBondingState.BANDWIDTH_MODE_80MHZ,
					new PrimaryChannelParameter()
					{WaveformBwMhz = "80", PrimaryBwMhz = "20", CenterFreqOffsetHz = -30E6,  HighCenterFreqOffsetHz = 000}
				},
				{
					WLAN_Gen6_ChannelBondingState.BANDWIDTH_MODE_80MHZ_CSD,
					new PrimaryChannelParameter()
					{WaveformBwMhz = "80", PrimaryBwMhz = "20", CenterFreqOffsetHz = -10E6,  HighCenterFreqOffsetHz = 000}
				},
				{
					WLAN_Gen6_ChannelBondingState.BANDWIDTH_MODE_80MHZ_TSD,
					new PrimaryChannelParameter()
					{WaveformBwMhz = "80", PrimaryBwMhz = "20", CenterFreqOffsetHz =  10E6,  HighCenterFreqOffsetHz = 000}
				},
				{
					WLAN_Gen6_ChannelBondingState.BANDWIDTH_MODE_80MHZ_FSD,
					new PrimaryChannelParameter()
					{WaveformBwMhz = "80", PrimaryBwMhz = "20", CenterFreqOffsetHz =  30E6,  HighCenterFreqOffsetHz = 000}
				},
				{
					WLAN_Gen6_ChannelBondingState.BANDWIDTH_MODE_80MHZ_SIH_ON,
					new PrimaryChannelParameter()
					{WaveformBwMhz = "80", PrimaryBwMhz = "80", CenterFreqOffsetHz = 000,    HighCenterFreqOffsetHz = 000}
				},
				{
					WLAN_Gen6_ChannelBondingState.BANDWIDTH_MODE_160MHZ_SIH_ON,
					new PrimaryChannelParameter()
					{WaveformBwMhz = "160", PrimaryBwMhz = "160", CenterFreqOffsetHz = 000,  HighCenterFreqOffsetHz = 000}
				},
				{
                    // Primary channel parameters for a 165 MHz bandwidth mode
                    WLAN_Gen6_ChannelBondingState.BANDWIDTH_MODE_165MHZ_SIH_ON,
					new PrimaryChannelParameter()
					{WaveformBwMhz = "165", PrimaryBwMhz = "165", CenterFreqOffsetHz = 000, HighCenterFreqOffsetHz = 000}
				},
				{
					WLAN_Gen6_ChannelBondingState.BANDWIDTH_MODE_80P80MHZ,
					new PrimaryChannelParameter()
					{WaveformBwMhz = "80P80", PrimaryBwMhz = "20", CenterFreqOffsetHz = -30E6,  HighCenterFreqOffsetHz = 000}
				},
				{
					WLAN_Gen6_ChannelBondingState.BANDWIDTH_MODE_80P80MHZ_CSD,
					new PrimaryChannelParameter()
					{WaveformBwMhz = "80P80", PrimaryBwMhz = "20", CenterFreqOffsetHz = -10E6,  HighCenterFreqOffsetHz = 000}
				},
				{
					WLAN_Gen6_ChannelBondingState.BANDWIDTH_MODE_80P80MHZ_TSD,
					new PrimaryChannelParameter()
					{WaveformBwMhz = "80P80", PrimaryBwMhz = "20", CenterFreqOffsetHz =  10E6,  HighCenterFreqOffsetHz = 000}
				},
				{
					WLAN_Gen6_ChannelBondingState.BANDWIDTH_MODE_80P80MHZ_FSD,
					new PrimaryChannelParameter()
					{WaveformBwMhz = "80P80", PrimaryBwMhz = "20", CenterFreqOffsetHz =  30E6,  HighCenterFreqOffsetHz = 000}
				},
				{
					WLAN_Gen6_ChannelBondingState.BANDWIDTH_MODE_80P80MHZ_5TH,
					new PrimaryChannelParameter()
					{WaveformBwMhz = "80P80", PrimaryBwMhz = "20", CenterFreqOffsetHz = 000,       HighCenterFreqOffsetHz = -30E6}
				},
				{
					WLAN_Gen6_ChannelBondingState.BANDWIDTH_MODE_80P80MHZ_6TH,
					new PrimaryChannelParameter()
					{WaveformBwMhz = "80P80", PrimaryBwMhz = "20", CenterFreqOffsetHz = 000,       HighCenterFreqOffsetHz = -10E6}
				},
				{
					WLAN_Gen6_ChannelBondingState.BANDWIDTH_MODE_80P80MHZ_7TH,
					new PrimaryChannelParameter()
					{WaveformBwMhz = "80P80", PrimaryBwMhz = "20", CenterFreqOffsetHz = 000,       HighCenterFreqOffsetHz = 10E6}
				},
				{
					WLAN_Gen6_ChannelBondingState.BANDWIDTH_MODE_80P80MHZ_8TH,
					new PrimaryChannelParameter()
					{WaveformBwMhz = "80P80", PrimaryBwMhz = "20", CenterFreqOffsetHz = 000,       HighCenterFreqOffsetHz = 30E6}
				},
				{
					WLAN_Gen6_ChannelBondingState.BANDWIDTH_MODE_160MHZ_FSD,
					new PrimaryChannelParameter()
					{WaveformBwMhz = "160", PrimaryBwMhz = "20", CenterFreqOffsetHz =  -70E6, HighCenterFreqOffsetHz = 000}
				},
				{
					WLAN_Gen6_ChannelBondingState.BANDWIDTH_MODE_160MHZ_SIH_OFF,
					new PrimaryChannelParameter()
					{WaveformBwMhz = "160", PrimaryBwMhz = "20", CenterFreqOffsetHz =  -50E6, HighCenterFreqOffsetHz = 000}
				},
				{
					WLAN_Gen6_ChannelBondingState.BANDWIDTH_MODE_160MHZ_TSD,
					new PrimaryChannelParameter()
					{WaveformBwMhz = "160", PrimaryBwMhz = "20", CenterFreqOffsetHz =  -30E6, HighCenterFreqOffsetHz = 000}
				},
				{
					WLAN_Gen6_ChannelBondingState.BANDWIDTH_MODE_160MHZ_4TH,
					new PrimaryChannelParameter()
					{WaveformBwMhz = "160", PrimaryBwMhz = "20", CenterFreqOffsetHz =  -10E6, HighCenterFreqOffsetHz = 000}
				},
				{
					WLAN_Gen6_ChannelBondingState.BANDWIDTH_MODE_160MHZ_5TH,
					new PrimaryChannelParameter()
					{WaveformBwMhz = "160", PrimaryBwMhz = "20", CenterFreqOffsetHz =  10E6,  HighCenterFreqOffsetHz = -30E6}
				},
				{
					WLAN_Gen6_ChannelBondingState.BANDWIDTH_MODE_160MHZ_6TH,
					new PrimaryChannelParameter()
					{WaveformBwMhz = "160", PrimaryBwMhz = "20", CenterFreqOffsetHz =  30E6,  HighCenterFreqOffsetHz = -10E6}
				},
				{
					WLAN_Gen6_ChannelBondingState.BANDWIDTH_MODE_160MHZ_7TH,
					new PrimaryChannelParameter()
					{WaveformBwMhz = "160", PrimaryBwMhz = "20", CenterFreqOffsetHz =  50E6,  HighCenterFreqOffsetHz = 10E6}
				},
				{
					WLAN_Gen6_ChannelBondingState.BANDWIDTH_MODE_160MHZ_8TH,
					new PrimaryChannelParameter()
					{WaveformBwMhz = "160", PrimaryBwMhz = "20", CenterFreqOffsetHz =  70E6,  HighCenterFreqOffsetHz = 30E6}
				},
				{
					WLAN_Gen6_ChannelBondingState.BANDWIDTH_MODE_165MHZ_FSD,
					new PrimaryChannelParameter()
					{WaveformBwMhz = "165", PrimaryBwMhz = "20", CenterFreqOffsetHz =  -70E6, HighCenterFreqOffsetHz = 000}
				},
				{
					WLAN_Gen6_ChannelBondingState.BANDWIDTH_MODE_165MHZ_SIH_OFF,
					new PrimaryChannelParameter()
					{WaveformBwMhz = "165", PrimaryBwMhz = "20", CenterFreqOffsetHz =  -50E6, HighCenterFreqOffsetHz = 000}
				},
				{
					WLAN_Gen6_ChannelBondingState.BANDWIDTH_MODE_165MHZ_TSD,
					new PrimaryChannelParameter()
					{WaveformBwMhz = "165", PrimaryBwMhz = "20", CenterFreqOffsetHz =  -30E6, HighCenterFreqOffsetHz = 000}
				},
				{
					WLAN_Gen6_ChannelBondingState.BANDWIDTH_MODE_165MHZ_4TH,
					new PrimaryChannelParameter()
					{WaveformBwMhz = "165", PrimaryBwMhz = "20", CenterFreqOffsetHz =  -10E6, HighCenterFreqOffsetHz = 000}
				},
				{
					WLAN_Gen6_ChannelBondingState.BANDWIDTH_MODE_165MHZ_5TH,
					new PrimaryChannelParameter()
					{WaveformBwMhz = "165", PrimaryBwMhz = "20", CenterFreqOffsetHz =  10E6,  HighCenterFreqOffsetHz = -30E6}
				},
				{
					WLAN_Gen6_ChannelBondingState.BANDWIDTH_MODE_165MHZ_6TH,
					new PrimaryChannelParameter()
					{WaveformBwMhz = "165", PrimaryBwMhz = "20", CenterFreqOffsetHz =  30E6,  HighCenterFreqOffsetHz = -10E6}
				},
				{
					WLAN_Gen6_ChannelBondingState.BANDWIDTH_MODE_165MHZ_7TH,
					new PrimaryChannelParameter()
					{WaveformBwMhz = "165", PrimaryBwMhz = "20", CenterFreqOffsetHz =  50E6,  HighCenterFreqOffsetHz = 10E6}
				},
				{
					WLAN_Gen6_ChannelBondingState.BANDWIDTH_MODE_165MHZ_8TH,
					new PrimaryChannelParameter()
					{WaveformBwMhz = "165", PrimaryBwMhz = "20", CenterFreqOffsetHz =  70E6,  HighCenterFreqOffsetHz = 30E6}
				},
				{
					WLAN_Gen6_ChannelBondingState.BANDWIDTH_MODE_10MHZ,
					new PrimaryChannelParameter()
					{WaveformBwMhz = "10", PrimaryBwMhz = "10", CenterFreqOffsetHz = 000, HighCenterFreqOffsetHz = 000}
				},
				{
					WLAN_Gen6_ChannelBondingState.BANDWIDTH_MODE_5MHZ,
					new PrimaryChannelParameter()
					{WaveformBwMhz = "5", PrimaryBwMhz = "5", CenterFreqOffsetHz = 000, HighCenterFreqOffsetHz = 000}
				}
			};

			// Holds 40 entries, one for each MCS0 through MCS9 at each stream count from 1 to 4.
			// Every key ending MCSn_0 maps to a description whose WlanRate is the MCSn_1 rate with
			// the same stream count, so the table also pairs each rate with its partner.
			// Modulation and Fec depend only on the MCS number; for example MCS5 is always 64-QAM
			// at 2/3 for every stream count, and Protocol and BwMhz are the same in every row. A
			// rate not listed here has no entry, so only these MCSn_0 values can be looked up.
			WaveformParameters80p80 = new Dictionary<WLAN_RATE, WaveformParameter80p80>
			{
				//Rate       bandwidth    modulation              CR    spatial    WlanRate
				{WLAN_RATE.WFM_80P80_MCS0_0_BW80_1_STREAM          , new WaveformParameter80p80() { Protocol="11AC",  BwMhz="80P80",  Modulation="BPSK",    Fec="1/2", StreamCount=1   , WlanRate=WLAN_RATE.WFM_80P80_MCS0_1_BW80_1_STREAM           } },
				{WLAN_RATE.WFM_80P80_MCS1_0_BW80_1_STREAM          , new WaveformParameter80p80() { Protocol="11AC",  BwMhz="80P80",  Modulation="QPSK",    Fec="1/2", StreamCount=1   , WlanRate=WLAN_RATE.WFM_80P80_MCS1_1_BW80_1_STREAM           } },
				{WLAN_RATE.WFM_80P80_MCS2_0_BW80_1_STREAM          , new WaveformParameter80p80() { Protocol="11AC",  BwMhz="80P80",  Modulation="QPSK",    Fec="3/4", StreamCount=1   , WlanRate=WLAN_RATE.WFM_80P80_MCS2_1_BW80_1_STREAM           } },
				{WLAN_RATE.WFM_80P80_MCS3_0_BW80_1_STREAM          , new WaveformParameter80p80() { Protocol="11AC",  BwMhz="80P80",  Modulation="16-QAM",  Fec="1/2", StreamCount=1   , WlanRate=WLAN_RATE.WFM_80P80_MCS3_1_BW80_1_STREAM           } },
				{WLAN_RATE.WFM_80P80_MCS4_0_BW80_1_STREAM          , new WaveformParameter80p80() { Protocol="11AC",  BwMhz="80P80",  Modulation="16-QAM",  Fec="3/4", StreamCount=1   , WlanRate=WLAN_RATE.WFM_80P80_MCS4_1_BW80_1_STREAM           } },
				{WLAN_RATE.WFM_80P80_MCS5_0_BW80_1_STREAM          , new WaveformParameter80p80() { Protocol="11AC",  BwMhz="80P80",  Modulation="64-QAM",  Fec="2/3", StreamCount=1   , WlanRate=WLAN_RATE.WFM_80P80_MCS5_1_BW80_1_STREAM           } },
				{WLAN_RATE.WFM_80P80_MCS6_0_BW80_1_STREAM          , new WaveformParameter80p80() { Protocol="11AC",  BwMhz="80P80",  Modulation="64-QAM",  Fec="3/4", StreamCount=1   , WlanRate=WLAN_RATE.WFM_80P80_MCS6_1_BW80_1_STREAM           } },
				{WLAN_RATE.WFM_80P80_MCS7_0_BW80_1_STREAM          , new WaveformParameter80p80() { Protocol="11AC",  BwMhz="80P80",  Modulation="64-QAM",  Fec="5/6", StreamCount=1   , WlanRate=WLAN_RATE.WFM_80P80_MCS7_1_BW80_1_STREAM           } },
				{WLAN_RATE.WFM_80P80_MCS8_0_BW80_1_STREAM          , new WaveformParameter80p80() { Protocol="11AC",  BwMhz="80P80",  Modulation="256-QAM", Fec="3/4", StreamCount=1   , WlanRate=WLAN_RATE.WFM_80P80_MCS8_1_BW80_1_STREAM           } },
				{WLAN_RATE.WFM_80P80_MCS9_0_BW80_1_STREAM          , new WaveformParameter80p80() { Protocol="11AC",  BwMhz="80P80",  Modulation="256-QAM", Fec="5/6", StreamCount=1   , WlanRate=WLAN_RATE.WFM_80P80_MCS9_1_BW80_1_STREAM           } },
				{WLAN_RATE.WFM_80P80_MCS0_0_BW80_2_STREAM          , new WaveformParameter80p80() { Protocol="11AC",  BwMhz="80P80",  Modulation="BPSK",    Fec="1/2", StreamCount=2   , WlanRate=WLAN_RATE.WFM_80P80_MCS0_1_BW80_2_STREAM           } },
				{WLAN_RATE.WFM_80P80_MCS1_0_BW80_2_STREAM          , new WaveformParameter80p80() { Protocol="11AC",  BwMhz="80P80",  Modulation="QPSK",    Fec="1/2", StreamCount=2   , WlanRate=WLAN_RATE.WFM_80P80_MCS1_1_BW80_2_STREAM           } },
				{WLAN_RATE.WFM_80P80_MCS2_0_BW80_2_STREAM          , new WaveformParameter80p80() { Protocol="11AC",  BwMhz="80P80",  Modulation="QPSK",    Fec="3/4", StreamCount=2   , WlanRate=WLAN_RATE.WFM_80P80_MCS2_1_BW80_2_STREAM           } },
				{WLAN_RATE.WFM_80P80_MCS3_0_BW80_2_STREAM          , new WaveformParameter80p80() { Protocol="11AC",  BwMhz="80P80",  Modulation="16-QAM",  Fec="1/2", StreamCount=2   , WlanRate=WLAN_RATE.WFM_80P80_MCS3_1_BW80_2_STREAM           } },
				{WLAN_RATE.WFM_80P80_MCS4_0_BW80_2_STREAM          , new WaveformParameter80p80() { Protocol="11AC",  BwMhz="80P80",  Modulation="16-QAM",  Fec="3/4", StreamCount=2   , WlanRate=WLAN_RATE.WFM_80P80_MCS4_1_BW80_2_STREAM           } },
				{WLAN_RATE.WFM_80P80_MCS5_0_BW80_2_STREAM          , new WaveformParameter80p80() { Protocol="11AC",  BwMhz="80P80",  Modulation="64-QAM",  Fec="2/3", StreamCount=2   , WlanRate=WLAN_RATE.WFM_80P80_MCS5_1_BW80_2_STREAM           } },
				{WLAN_RATE.WFM_80P80_MCS6_0_BW80_2_STREAM          , new WaveformParameter80p80() { Protocol="11AC",  BwMhz="80P80",  Modulation="64-QAM",  Fec="3/4", StreamCount=2   , WlanRate=WLAN_RATE.WFM_80P80_MCS6_1_BW80_2_STREAM           } },
				{WLAN_RATE.WFM_80P80_MCS7_0_BW80_2_STREAM          , new WaveformParameter80p80() { Protocol="11AC",  BwMhz="80P80",  Modulation="64-QAM",  Fec="5/6", StreamCount=2   , WlanRate=WLAN_RATE.WFM_80P80_MCS7_1_BW80_2_STREAM           } },
				{WLAN_RATE.WFM_80P80_MCS8_0_BW80_2_STREAM          , new WaveformParameter80p80() { Protocol="11AC",  BwMhz="80P80",  Modulation="256-QAM", Fec="3/4", StreamCount=2   , WlanRate=WLAN_RATE.WFM_80P80_MCS8_1_BW80_2_STREAM           } },
				{WLAN_RATE.WFM_80P80_MCS9_0_BW80_2_STREAM          , new WaveformParameter80p80() { Protocol="11AC",  BwMhz="80P80",  Modulation="256-QAM", Fec="5/6", StreamCount=2   , WlanRate=WLAN_RATE.WFM_80P80_MCS9_1_BW80_2_STREAM           } },
				{WLAN_RATE.WFM_80P80_MCS0_0_BW80_3_STREAM          , new WaveformParameter80p80() { Protocol="11AC",  BwMhz="80P80",  Modulation="BPSK",    Fec="1/2", StreamCount=3   , WlanRate=WLAN_RATE.WFM_80P80_MCS0_1_BW80_3_STREAM           } },
				{WLAN_RATE.WFM_80P80_MCS1_0_BW80_3_STREAM          , new WaveformParameter80p80() { Protocol="11AC",  BwMhz="80P80",  Modulation="QPSK",    Fec="1/2", StreamCount=3   , WlanRate=WLAN_RATE.WFM_80P80_MCS1_1_BW80_3_STREAM           } },
				{WLAN_RATE.WFM_80P80_MCS2_0_BW80_3_STREAM          , new WaveformParameter80p80() { Protocol="11AC",  BwMhz="80P80",  Modulation="QPSK",    Fec="3/4", StreamCount=3   , WlanRate=WLAN_RATE.WFM_80P80_MCS2_1_BW80_3_STREAM           } },
				{WLAN_RATE.WFM_80P80_MCS3_0_BW80_3_STREAM          , new WaveformParameter80p80() { Protocol="11AC",  BwMhz="80P80",  Modulation="16-QAM",  Fec="1/2", StreamCount=3   , WlanRate=WLAN_RATE.WFM_80P80_MCS3_1_BW80_3_STREAM           } },
				{WLAN_RATE.WFM_80P80_MCS4_0_BW80_3_STREAM          , new WaveformParameter80p80() { Protocol="11AC",  BwMhz="80P80",  Modulation="16-QAM",  Fec="3/4", StreamCount=3   , WlanRate=WLAN_RATE.WFM_80P80_MCS4_1_BW80_3_STREAM           } },
				{WLAN_RATE.WFM_80P80_MCS5_0_BW80_3_STREAM          , new WaveformParameter80p80() { Protocol="11AC",  BwMhz="80P80",  Modulation="64-QAM",  Fec="2/3", StreamCount=3   , WlanRate=WLAN_RATE.WFM_80P80_MCS5_1_BW80_3_STREAM           } },
				{WLAN_RATE.WFM_80P80_MCS6_0_BW80_3_STREAM          , new WaveformParameter80p80() { Protocol="11AC",  BwMhz="80P80",  Modulation="64-QAM",  Fec="3/4", StreamCount=3   , WlanRate=WLAN_RATE.WFM_80P80_MCS6_1_BW80_3_STREAM           } },
				{WLAN_RATE.WFM_80P80_MCS7_0_BW80_3_STREAM          , new WaveformParameter80p80() { Protocol="11AC",  BwMhz="80P80",  Modulation="64-QAM",  Fec="5/6", StreamCount=3   , WlanRate=WLAN_RATE.WFM_80P80_MCS7_1_BW80_3_STREAM           } },
				{WLAN_RATE.WFM_80P80_MCS8_0_BW80_3_STREAM          , new WaveformParameter80p80() { Protocol="11AC",  BwMhz="80P80",  Modulation="256-QAM", Fec="3/4", StreamCount=3   , WlanRate=WLAN_RATE.WFM_80P80_MCS8_1_BW80_3_STREAM           } },
				{WLAN_RATE.WFM_80P80_MCS9_0_BW80_3_STREAM          , new WaveformParameter80p80() { Protocol="11AC",  BwMhz="80P80",  Modulation="256-QAM", Fec="5/6", StreamCount=3   , WlanRate=WLAN_RATE.WFM_80P80_MCS9_1_BW80_3_STREAM           } },
				{WLAN_RATE.WFM_80P80_MCS0_0_BW80_4_STREAM          , new WaveformParameter80p80() { Protocol="11AC",  BwMhz="80P80",  Modulation="BPSK",    Fec="1/2", StreamCount=4   , WlanRate=WLAN_RATE.WFM_80P80_MCS0_1_BW80_4_STREAM           } },
				{WLAN_RATE.WFM_80P80_MCS1_0_BW80_4_STREAM          , new WaveformParameter80p80() { Protocol="11AC",  BwMhz="80P80",  Modulation="QPSK",    Fec="1/2", StreamCount=4   , WlanRate=WLAN_RATE.WFM_80P80_MCS1_1_BW80_4_STREAM           } },
				{WLAN_RATE.WFM_80P80_MCS2_0_BW80_4_STREAM          , new WaveformParameter80p80() { Protocol="11AC",  BwMhz="80P80",  Modulation="QPSK",    Fec="3/4", StreamCount=4   , WlanRate=WLAN_RATE.WFM_80P80_MCS2_1_BW80_4_STREAM           } },
				{WLAN_RATE.WFM_80P80_MCS3_0_BW80_4_STREAM          , new WaveformParameter80p80() { Protocol="11AC",  BwMhz="80P80",  Modulation="16-QAM",  Fec="1/2", StreamCount=4   , WlanRate=WLAN_RATE.WFM_80P80_MCS3_1_BW80_4_STREAM           } },
				{WLAN_RATE.WFM_80P80_MCS4_0_BW80_4_STREAM          , new WaveformParameter80p80() { Protocol="11AC",  BwMhz="80P80",  Modulation="16-QAM",  Fec="3/4", StreamCount=4   , WlanRate=WLAN_RATE.WFM_80P80_MCS4_1_BW80_4_STREAM           } },
				{WLAN_RATE.WFM_80P80_MCS5_0_BW80_4_STREAM          , new WaveformParameter80p80() { Protocol="11AC",  BwMhz="80P80",  Modulation="64-QAM",  Fec="2/3", StreamCount=4   , WlanRate=WLAN_RATE.WFM_80P80_MCS5_1_BW80_4_STREAM           } },
				{WLAN_RATE.WFM_80P80_MCS6_0_BW80_4_STREAM          , new WaveformParameter80p80() { Protocol="11AC",  BwMhz="80P80",  Modulation="64-QAM",  Fec="3/4", StreamCount=4   , WlanRate=WLAN_RATE.WFM_80P80_MCS6_1_BW80_4_STREAM           } },
				{WLAN_RATE.WFM_80P80_MCS7_0_BW80_4_STREAM          , new WaveformParameter80p80() { Protocol="11AC",  BwMhz="80P80",  Modulation="64-QAM",  Fec="5/6", StreamCount=4   , WlanRate=WLAN_RATE.WFM_80P80_MCS7_1_BW80_4_STREAM           } },
				{WLAN_RATE.WFM_80P80_MCS8_0_BW80_4_STREAM          , new WaveformParameter80p80() { Protocol="11AC",  BwMhz="80P80",  Modulation="256-QAM", Fec="3/4", StreamCount=4   , WlanRate=WLAN_RATE.WFM_80P80_MCS8_1_BW80_4_STREAM           } },
				{WLAN_RATE.WFM_80P80_MCS9_0_BW80_4_STREAM          , new WaveformParameter80p80() { Protocol="11AC",  BwMhz="80P80",  Modulation="256-QAM", Fec="5/6", StreamCount=4   , WlanRate=WLAN_RATE.WFM_80P80_MCS9_1_BW80_4_STREAM           } }
			};
		}

		#endregion Constructor / Destructor
	}
}
