/*
 * Turns GUI control values and fixed values into the typed parameters of a QMSL_CommandCenter
 * call, and writes the results back into controls. An ftmAction keeps ordered input and output
 * lists of ftmData objects. generateInputParam converts each input by its FTMDATASIZE and adds it
 * to the command center. Then updateOutput reads returned parameters in list order, or
 * updateSendSyncOutput reads values at byte offsets of a response packet. The ftmData subclasses
 * hold the values: a control's value, a fixed value, packet offsets with bit fields, or chart and
 * log fields; the item classes are entries for list and combo controls, some loaded from XML
 * attributes.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using ELBERIA.QMSL_CommandCenter;

namespace QRCT.GUI
{
	//A single test action associated with an GUI control
	//Each test API (set/get) in libqmsl.dll should have its corresponding ftmAction instance in UI.
	public class ftmAction
	{
		/// <summary>
		/// Starts the call text that generateInputParam writes to the log, for example
		/// "Name(5,1F)".
		/// </summary>
		public string apiTestName;
		public string testBriefDesp;
		/// <summary>
		/// Holds ftmCtrlData and ftmValueData entries; their order is the order in which
		/// generateInputParam adds parameters to the command center.
		/// </summary>
		protected ArrayList input;
		/// <summary>
		/// Holds ftmCtrlData entries, including the stream subclasses, read back in this order by
		/// the two update methods.
		/// </summary>
		protected ArrayList output;

		/// <summary>
		/// The genericTestApi argument is not kept; only the two empty lists are created.
		/// </summary>
		public ftmAction( genericTestApi Instance )
		{
			input = new ArrayList();
			output = new ArrayList();
		}

		public void addInput( ftmCtrlData data )
		{
			input.Add( data );
		}

		public void addInput( ftmValueData data )
		{
			input.Add( data );
		}
		public void clearInput()
		{
			input.Clear();
		}

		public void addOutput( ftmCtrlData data )
		{
			output.Add( data );
		}

		public void addOutput( ftmCtrlStreamByte data )
		{
			output.Add( data );
		}
		public void addOutput( ftmCtrlStreamBits data )
		{
			output.Add( data );
		}

		/// <summary>
		/// Walks the inputs in order, converting each by its size and adding it to qmslCmdCtr. An
		/// unhandled size sets false but the loop goes on. A conversion exception logs the error
		/// and returns at once, after the earlier entries were already added.
		/// </summary>
		public bool generateInputParam( QMSL_CommandCenter qmslCmdCtr )
		{
			bool result = true;
			string paramsString;
			int i;
			paramsString = apiTestName+"(";
			for ( i=0; i<input.Count; i++ )
			{
				ftmData data = ( ftmData )input[i];
				// The value is read here for the log text before the empty check below; for a
				// TextBox entry the getter has already turned empty text into "0".
				paramsString += data.data;
				if ( i != input.Count-1 )
				{
					paramsString += ",";
				}
				try
				{
					// For an ftmCtrlData entry this setter also writes "0" back into a TextBox, or
					// makes it the only item of a ListBox.
					if ( data.data.ToString().Length == 0 )
					{
						data.data = "0";
					}
					switch( data.size )
					{
					// A CheckBox entry yields a bool, which Convert turns into 1 or 0. Text
					// outside a type's range, such as "300" for FTM_UCHAR, throws
					// OverflowException and leaves through the catch below.
					case FTMDATASIZE.FTM_CHAR:
						{
							qmslCmdCtr.AddParamChar( Convert.ToSByte( data.data ) );
							break;
						}
					case FTMDATASIZE.FTM_UCHAR:
						{
							qmslCmdCtr.AddParamUnsignedChar( Convert.ToByte( data.data ) );
							break;
						}
					case FTMDATASIZE.FTM_UCHAR_HEX:
						{
							// String values are parsed as hexadecimal, so "1F" gives 31 and "FF"
							// gives 255; other value types, such as a non-string ComboBox
							// SelectedValue, are converted as numbers.
							if ( data.data.GetType().FullName == "System.String" )
							{
								qmslCmdCtr.AddParamUnsignedChar( Convert.ToByte( data.data.ToString(),16 ) );
							}
							else
							{
								qmslCmdCtr.AddParamUnsignedChar( Convert.ToByte( data.data ) );
							}

							break;
						}
					case FTMDATASIZE.FTM_ULONG:
						{
							qmslCmdCtr.AddParamUnsignedLong( Convert.ToUInt32( data.data ) );
							break;
						}
					case FTMDATASIZE.FTM_ULONG_HEX:
						{
							if ( data.data.GetType().FullName == "System.String" )
							{
								qmslCmdCtr.AddParamUnsignedLong( Convert.ToUInt32( data.data.ToString(),16 ) );
							}
							else
							{
								qmslCmdCtr.AddParamUnsignedLong( Convert.ToUInt32( data.data ) );
							}

							break;
						}
					case FTMDATASIZE.FTM_LONG:
						{
							qmslCmdCtr.AddParamLong( Convert.ToInt32( data.data ) );
							break;
						}
					case FTMDATASIZE.FTM_UINT:
						{
							qmslCmdCtr.AddParamUnsignedInt( Convert.ToUInt32( data.data ) );
							break;
						}
					case FTMDATASIZE.FTM_UINT_HEX:
						{
							if ( data.data.GetType().FullName == "System.String" )
							{
								qmslCmdCtr.AddParamUnsignedInt( Convert.ToUInt32( data.data.ToString(),16 ) );
							}
							else
							{
								qmslCmdCtr.AddParamUnsignedInt( Convert.ToUInt32( data.data ) );
							}
							break;
						}
					case FTMDATASIZE.FTM_INT:
						{
							qmslCmdCtr.AddParamInt( Convert.ToInt32( data.data ) );
							break;
						}
					case FTMDATASIZE.FTM_USHORT:
						{
							qmslCmdCtr.AddParamUnsignedShort( Convert.ToUInt16( data.data ) );
							break;
						}
					case FTMDATASIZE.FTM_USHORT_HEX:
						{
							if ( data.data.GetType().FullName == "System.String" )
							{
								qmslCmdCtr.AddParamUnsignedShort( Convert.ToUInt16( data.data.ToString(),16 ) );
							}
							else
							{
								qmslCmdCtr.AddParamUnsignedShort( Convert.ToUInt16( data.data ) );
							}
							break;
						}
					case FTMDATASIZE.FTM_SHORT:
						{
							qmslCmdCtr.AddParamShort( Convert.ToInt16( data.data ) );
							break;
						}
					case FTMDATASIZE.FTM_DOUBLE:
						{
							qmslCmdCtr.AddParamDouble( Convert.ToDouble( data.data ) );
							break;
						}
					case FTMDATASIZE.FTM_STRING:
						{
							qmslCmdCtr.AddParamString( Convert.ToString( data.data ) );
							break;
						}
					// Sizes that have no case here, such as FTM_10BITSIGNED, make the result false
					// without stopping the loop.
					default:
						{
							result = false;
							break;
						}
					}
				}
				catch ( Exception e )
				{
					frameMain.ftmDebugMsg.GUIError( "Invalid input :" + e.Message );
					result = false;
					return result;
				}
			}
			paramsString += ")";
			frameMain.ftmDebugMsg.GUILogWithTime( paramsString );
			return result;
		}
	
		/// <summary>
		/// Only entries whose exact type name is ftmCtrlData match, so ftmValueData and the derived
		/// stream types are skipped. TextBoxes are emptied and ComboBoxes go back to their first
		/// item.
		/// </summary>
		public void clearInputText()
		{
			int i;
			for ( i = 0; i<input.Count; i++ )
			{
				if ( input[i].GetType().FullName == "QRCT.GUI.ftmCtrlData" )
				{
					ftmCtrlData data = ( ftmCtrlData )input[i];
					Control ctrl = data.ctrl;

					if ( ctrl.GetType().FullName == "System.Windows.Forms.TextBox" )
					{
						ctrl.Text = "";
					}
					if ( ctrl.GetType().FullName == "System.Windows.Forms.ComboBox" )
					{
						( ( ComboBox )ctrl ).SelectedIndex = 0;
					}
				}
			}
		}

		public void clearOutput()
		{
			// The addOutput overloads accept only ftmCtrlData and its subclasses, so this cast
			// holds for every entry.
			for ( int i = 0; i<output.Count; i++ )
			{
				( ( ftmCtrlData )output[i] ).ctrl.Text = "";
			}
		}

		/// <summary>
		/// Reads each output from the response packet at its own byte offset, not from returned
		/// parameters. Only exact ftmCtrlStreamByte and ftmCtrlStreamBits entries are handled;
		/// other types log an error and are skipped. The result is false if any size has no case
		/// below. Any exception from the command center ends the whole pass.
		/// </summary>
		public bool updateSendSyncOutput( QMSL_CommandCenter qmslCmdCtr )
		{
			int i;
			bool result = true;
			Control ctrl;
			string printOutputString = "";
			string outputType;
			short offset;
			// size is the declared type; size2 is the type actually read from the packet.
			FTMDATASIZE size2,size;
			try
			{
				for ( i = 0; i<output.Count; i++ )
				{
					outputType = output[i].GetType().FullName;
					if ( outputType == "QRCT.GUI.ftmCtrlStreamByte" )
					{
						ftmCtrlStreamByte streamByteObj = ( ftmCtrlStreamByte )output[i];
						size = streamByteObj.size;
						size2 = size;
						offset = streamByteObj.Offset;
					}
					else if ( outputType == "QRCT.GUI.ftmCtrlStreamBits" )
					{
						ftmCtrlStreamBits streamBitObj = ( ftmCtrlStreamBits )output[i];
						size = streamBitObj.size;
						// A bit field always lies inside one byte, so one unsigned char is read
						// and only the hex or decimal display choice survives from the declared
						// size.
						switch ( size )
						{
							case FTMDATASIZE.FTM_UCHAR_HEX:
							case FTMDATASIZE.FTM_UINT_HEX:
							case FTMDATASIZE.FTM_ULONG_HEX:
							case FTMDATASIZE.FTM_USHORT_HEX:
								size2 = FTMDATASIZE.FTM_UCHAR_HEX;
								break;
							default:
								size2 = FTMDATASIZE.FTM_UCHAR;
								break;
						}
						offset = streamBitObj.offsetInStream;
					}
					else
					{
						frameMain.ftmDebugMsg.GUIError( "Invalid control type" );
						continue;
					}
					// Both stream classes derive from ftmCtrlData, so this cast reaches the
					// control for either one.
					ctrl = ( ( ftmCtrlData )output[i] ).ctrl;
					switch ( size2 )
					{
					case FTMDATASIZE.FTM_INT:
						{
							ctrl.Text = qmslCmdCtr.GetIntFromRespPkt( offset ).ToString();
							break;
						}
					case FTMDATASIZE.FTM_LONG:
						{
							ctrl.Text = qmslCmdCtr.GetLongFromRespPkt( offset ).ToString();
							break;
						}
					case FTMDATASIZE.FTM_SHORT:
						{
							ctrl.Text = qmslCmdCtr.GetShortFromRespPkt( offset ).ToString();
							break;
						}
					case FTMDATASIZE.FTM_DOUBLE:
						{
							ctrl.Text = qmslCmdCtr.GetDoubleFromRespPkt( offset ).ToString();
							break;
						}
					case FTMDATASIZE.FTM_UINT:
						{
							ctrl.Text = qmslCmdCtr.GetUnsignedIntFromRespPkt( offset ).ToString();
							break;
						}
					case FTMDATASIZE.FTM_UINT_HEX:
						{
							ctrl.Text = qmslCmdCtr.GetUnsignedIntFromRespPkt( offset ).ToString( "X" );
							break;
						}
					case FTMDATASIZE.FTM_USHORT:
						{
							ctrl.Text = qmslCmdCtr.GetUnsignedShortFromRespPkt( offset ).ToString();
							break;
						}
					case FTMDATASIZE.FTM_USHORT_HEX:
						{
							ctrl.Text = qmslCmdCtr.GetUnsignedShortFromRespPkt( offset ).ToString( "X" );
							break;
						}
					case FTMDATASIZE.FTM_UCHAR_HEX:
						{
							// The raw byte passes through the ftmCtrlStreamBits data setter, which
							// keeps only the configured field; byte 0xB4 with offset 2 and length
							// 3 shows "5".
							if ( outputType == "QRCT.GUI.ftmCtrlStreamBits" )
							{
								( ( ftmCtrlStreamBits )output[i] ).data = qmslCmdCtr.GetUnsignedCharFromRespPkt( offset );
								byte value = (byte)( ( ftmCtrlStreamBits )output[i] ).data;
								ctrl.Text = value.ToString( "X" );
							}
							else
							{
								ctrl.Text = qmslCmdCtr.GetUnsignedCharFromRespPkt( offset ).ToString( "X" );
							}
							break;
						}
					case FTMDATASIZE.FTM_UCHAR:
						{
							if ( outputType == "QRCT.GUI.ftmCtrlStreamBits" )
							{
								( ( ftmCtrlStreamBits )output[i] ).data = qmslCmdCtr.GetUnsignedCharFromRespPkt( offset );
								ctrl.Text = ( ( ftmCtrlStreamBits )output[i] ).data.ToString();
							}
							else
							{
								ctrl.Text = qmslCmdCtr.GetUnsignedCharFromRespPkt( offset ).ToString();
							}
							break;
						}
					case FTMDATASIZE.FTM_ULONG:
						{
							// "D" formatting prints the same plain decimal text as ToString().
							ctrl.Text = qmslCmdCtr.GetUnsignedLongFromRespPkt( offset ).ToString( "D" );
							break;
						}
					case FTMDATASIZE.FTM_ULONG_HEX:
						{
							ctrl.Text = qmslCmdCtr.GetUnsignedLongFromRespPkt( offset ).ToString( "X" );
							break;
						}
					// The low ten bits are read as two's complement: 1023 shows -1, 512 shows
					// -512, and 511 stays 511.
					case FTMDATASIZE.FTM_10BITSIGNED:
						{
							UInt16 value16 = qmslCmdCtr.GetUnsignedShortFromRespPkt( offset );
							value16 &= 1023;
							if ( value16 > 511 )
							{
								ctrl.Text = ( (Int16)( value16 - 1024 ) ).ToString();
							}
							else
							{
								ctrl.Text = value16.ToString();
							}
							break;
						}
					// The same rule for fifteen bits: 32766 shows -2, 16384 shows -16384, and
					// 16383 stays 16383.
					case FTMDATASIZE.FTM_15BITSIGNED:
						{
							UInt16 value16 = qmslCmdCtr.GetUnsignedShortFromRespPkt( offset );
							value16 &= 32767;
							if ( value16 > 16383 )
							{
								ctrl.Text = ( (Int16)( value16 - 32768 ) ).ToString();
							}
							else
							{
								ctrl.Text = value16.ToString();
							}
							break;
						}
					default:
						{
							result = false;
							break;
						}
					}
					printOutputString = printOutputString + ctrl.Name + " = " + ctrl.Text;
				}

				// Control names with their new text are logged only when every entry had a handled
				// size.
				if( result == true )
				{
					frameMain.ftmDebugMsg.GUILog( printOutputString );
				}
				else
				{
					frameMain.ftmDebugMsg.GUIError( "Fail to update the output" );
				}

			}
			catch ( Exception e )
			{
				frameMain.ftmDebugMsg.GUIError( "Fail to get output:" + e.Message );
				result = false;
			}

			return result;
		} 

		/// <summary>
		/// Fills each output control from the parameters the call returned. The getters take no
		/// index and are called once per output, in list order, so outputs are matched to values by
		/// list position alone. An unhandled size gives false, and any exception ends the pass.
		/// </summary>
		public bool updateOutput( QMSL_CommandCenter qmslCmdCtr )
		{
			int i;
			bool result = true;
			Control ctrl;
			string printOutputString = "";
			ftmCtrlData objs;

			try
			{
				for ( i = 0; i<output.Count; i++ )
				{
					objs = ( ftmCtrlData )output[i];
					ctrl = objs.ctrl;
					switch ( objs.size )
					{
						case FTMDATASIZE.FTM_INT:
							{
								ctrl.Text = qmslCmdCtr.GetParamInt().ToString();
								break;
							}
						case FTMDATASIZE.FTM_LONG:
							{
								ctrl.Text = qmslCmdCtr.GetParamLong().ToString();
								break;
							}
						case FTMDATASIZE.FTM_SHORT:
							{
								ctrl.Text = qmslCmdCtr.GetParamShort().ToString();
								break;
							}
						case FTMDATASIZE.FTM_DOUBLE:
							{
								ctrl.Text = qmslCmdCtr.GetParamDouble().ToString();
								break;
							}
						case FTMDATASIZE.FTM_UINT:
							{
								ctrl.Text = qmslCmdCtr.GetParamUnsignedInt().ToString();
								break;
							}
						case FTMDATASIZE.FTM_UINT_HEX:
							{
								ctrl.Text = qmslCmdCtr.GetParamUnsignedInt().ToString( "X" );
								break;
							}
						case FTMDATASIZE.FTM_USHORT:
							{
								ctrl.Text = qmslCmdCtr.GetParamUnsignedShort().ToString();
								break;
							}
						case FTMDATASIZE.FTM_USHORT_HEX:
							{
								ctrl.Text = qmslCmdCtr.GetParamUnsignedShort().ToString( "X" );
								break;
							}
						case FTMDATASIZE.FTM_CHAR:
							{
								ctrl.Text = qmslCmdCtr.GetParamChar().ToString();
								break;
							}
						case FTMDATASIZE.FTM_UCHAR:
							{
								ctrl.Text = qmslCmdCtr.GetParamUnsignedChar().ToString();
								break;
							}
						case FTMDATASIZE.FTM_UCHAR_HEX:
							{
								ctrl.Text = qmslCmdCtr.GetParamUnsignedChar().ToString( "X" );
								break;
							}
						case FTMDATASIZE.FTM_ULONG:
							{
								// A TextBox shows the decimal number; a CheckedListBox treats it
								// as a bit mask where bit i sets item i. So 5 (binary 101) with
								// three items checks items 0 and 2 and clears item 1. For other
								// control types GetParamUnsignedLong is not called.
								if ( ctrl.GetType() == typeof( TextBox ) )
								{
									ctrl.Text = qmslCmdCtr.GetParamUnsignedLong().ToString();
								}
								else if ( ctrl.GetType() == typeof( CheckedListBox ) )
								{
									CheckedListBox checkList = ( CheckedListBox )ctrl;

									uint checkedListValue = 1;
									int index = 0;
									uint paramValue = qmslCmdCtr.GetParamUnsignedLong();
									for ( index = 0; index < checkList.Items.Count; index++ )
									{
										if ( ( paramValue & checkedListValue ) == checkedListValue )
										{
											checkList.SetItemChecked( index, true );
										}
										else
										{
											checkList.SetItemChecked( index, false );
										}
										checkedListValue = checkedListValue << 1;
									}
								}
								break;
							}
						case FTMDATASIZE.FTM_ULONG_HEX:
							{
								ctrl.Text = qmslCmdCtr.GetParamUnsignedLong().ToString( "X" );
								break;
							}
						case FTMDATASIZE.FTM_STRING:
							{
								// TextBoxBase also matches derived boxes such as RichTextBox. An
								// exact ListBox gets one item for each piece of the text split on
								// comma, space, newline, tab or semicolon. Adjacent separators
								// such as ", " give an empty item. Other controls skip
								// GetParamString.
								if ( ctrl is TextBoxBase )
								{
									ctrl.Text = qmslCmdCtr.GetParamString();
								}
								else if ( ctrl.GetType() == typeof( ListBox ) )
								{
									char[] cSep = {',',' ','\n','\t',';'};
									String[] sList = qmslCmdCtr.GetParamString().Split( cSep );
									ListBox lb = ( ListBox )ctrl;
									lb.Items.Clear();
									for ( int j = 0; j < sList.Length; j++ )
									{
										lb.Items.Add( sList[j] );
									}

								}
								break;
							}
						// The same two's-complement mapping as in updateSendSyncOutput, so 1023
						// shows -1.
						case FTMDATASIZE.FTM_10BITSIGNED:
						{
							UInt16 value16 = qmslCmdCtr.GetParamUnsignedShort();
							value16 &= 1023;
							if ( value16 > 511 )
							{
								ctrl.Text = ( (Int16)( value16 - 1024 ) ).ToString();
							}
							else
							{
								ctrl.Text = value16.ToString();
							}
							break;
						}
						case FTMDATASIZE.FTM_15BITSIGNED:
						{
							UInt16 value16 = qmslCmdCtr.GetParamUnsignedShort();
							value16 &= 32767;
							if ( value16 > 16383 )
							{
								ctrl.Text = ( (Int16)( value16 - 32768 ) ).ToString();
							}
							else
							{
								ctrl.Text = value16.ToString();
							}
							break;
						}
						default:
							{
								result = false;
								break;
							}
					}
					// Entries are joined with ", " for the log, for example "txtA = 1, txtB = FF".
					if ( i != 0 )
					{
						printOutputString = printOutputString + ", ";
					}
					printOutputString = printOutputString + ctrl.Name + " = " + ctrl.Text;
				}

				if( result == true )
				{
					frameMain.ftmDebugMsg.GUILog( printOutputString );
				}
				else
				{
					frameMain.ftmDebugMsg.GUIError( "Fail to update the output" );
				}

			}
			catch ( Exception e )
			{
				frameMain.ftmDebugMsg.GUIError( "Fail to get output:" + e.Message );
				result = false;
			}

			return result;
		} 
	}


	/// <summary>
	/// Item for a CheckedListBox, which can be loaded from XML attributes. ftmCtrlData adds up
	/// itemValue of the checked items, and ToString supplies the name that the list shows.
	/// </summary>
	[Serializable]
	public class CFtmCheckedListItem
	{
		[System.Xml.Serialization.XmlAttribute( "ItemName" )]
		public string itemName;
		/// <summary>
		/// Holds the uppercased text last given to ItemValue; the three-argument constructor sets
		/// only itemValue, so ItemValue returns null for such items.
		/// </summary>
		string valueStr;
		[System.Xml.Serialization.XmlAttribute( "CheckedDefault" )]
		public bool itemChecked;

		/// <summary>
		/// Left out of XML; the number reaches XML only as ItemValue's text.
		/// </summary>
		[System.Xml.Serialization.XmlIgnore]
		public UInt64 itemValue;

		[System.Xml.Serialization.XmlAttribute( )]
		public string ItemValue
		{
			set
			{
				// "0x10" in any case parses as hex 16, "10" as decimal 10, and empty text as 0. On
				// a parse failure the error is logged and itemValue keeps its old value, while
				// valueStr already holds the new text.
				try
				{
					valueStr = value.ToUpper();

					if ( valueStr.Length > 0 )
					{
						if ( valueStr.StartsWith( "0X" ) )
						{
							itemValue = Convert.ToUInt64( valueStr, 16 );
						}
						else
						{
							itemValue = Convert.ToUInt64( valueStr );
						}
					}
					else
					{
						itemValue = 0;
					}
				}
				catch ( Exception e )
				{
					frameMain.ftmDebugMsg.GUIError( "Fail to parse the checkedListItem:" + e.Message );
				}
			}
			get
			{
				return valueStr;
			}
		}
		public CFtmCheckedListItem()
		{
		}

		public CFtmCheckedListItem( string iName, UInt64 iValue, bool iChecked )
		{
			itemName = iName;
			itemValue = iValue;
			itemChecked = iChecked;
		}

		public override string ToString()
		{
			return itemName;
		}
	
	}

	/// <summary>
	/// Display text and value text for a combo entry, serialized as the attributes displayMember
	/// and valueMember; XmlSerializer needs the parameterless constructor.
	/// </summary>
	[Serializable]
	public class CFtmComboItem
	{
		string displayValue;
		string realValue;

		public CFtmComboItem()
		{
			displayValue = "";
			realValue = "";
		}

		public CFtmComboItem( string display, string real )
		{
			displayValue = display;
			realValue = real;
		}

		[System.Xml.Serialization.XmlAttribute( )]
		public string displayMember
		{
			set
			{
				displayValue = value;
			}
			get
			{
				return displayValue;
			}
		}
		[System.Xml.Serialization.XmlAttribute( )]
		public string valueMember
		{
			set
			{
				realValue = value;
			}
			get
			{
				return realValue;
			}
		}
	}
	/// <summary>
	/// Read-only pair of display text and a value of any type; ToString gives "display - value",
	/// such as "Low - 0". The parameterless constructor sets the value to an empty string, not
	/// null.
	/// </summary>
	public class CFtmDataPair
	{
		string displayValue;
		object realValue;
		public CFtmDataPair()
		{
			displayValue = "";
			realValue = "";
		}
		public CFtmDataPair( string display, object real )
		{
			displayValue = display;
			realValue = real;
		}

		public string displayMember
		{
			get
			{
				return displayValue;
			}
		}
		public object valueMember
		{
			get
			{
				return realValue;
			}
		}

		public override string ToString()
		{
			return displayValue + " - " + realValue;
		}
	}


	///
	/// Data abstract class
	/// 
	public abstract class ftmData
	{
		//current data type
		protected FTMDATASIZE dataSize;

		//Set/Get data value
		public abstract object data
		{
			set;
			get;
		}

		//Set/Get current data type
		public FTMDATASIZE size
		{
			// Subclasses such as ftmValueData also write dataSize directly; both routes set the
			// same field.
			set
			{
				dataSize = value;
			}
			get
			{
				return dataSize;
			}
		}
	}

	///
	/// A data object associated with UI control.
	/// 
	public class ftmCtrlData:ftmData
	{
		//current display data
		protected Object myData;

		//Name of the control
		protected string myCtrlId;

		//Control associated with this data
		protected Control myCtrl;

		///
		/// constructor
		/// 
		public ftmCtrlData( Control ctrl, FTMDATASIZE datasize )
		{
			// myCtrlId starts as the control's Name, but ctrl_id can change it later without
			// touching the control.
			myCtrlId = ctrl.Name;
			size = datasize;
			myCtrl = ctrl;
		}

		///
		/// Accessor for myData. 
		/// Get: get data From the control
		/// Set: output the data to the control
		/// 
		public override Object data
		{
			get 
			{
				// Each read refreshes myData from the control, chosen by exact control type.
				// Subclasses of these controls match no branch and return the last stored value.
				Type ctrlType = myCtrl.GetType();
				if ( ctrlType == typeof( TextBox ) )
				{
					String tp = myCtrl.Text;
					if ( tp.Length == 0 )
					{
						myData = "0";
						myCtrl.Text = "0";
					}
					else
					{
						myData = tp;
					}
				}
				else if ( ctrlType == typeof( NumericUpDown ) )
				{
					String tp = ( ( NumericUpDown )myCtrl ).Value.ToString();
					if ( tp.Length == 0 )
					{
						myData = "0";
						( ( NumericUpDown )myCtrl ).Value = 0;
					}
					else
					{
						myData = tp;
					}
				}
				else if ( ctrlType == typeof( ComboBox ) )
				{
					// FTM_STRING entries take the trimmed text; others take SelectedValue when an
					// item is selected, and the typed text otherwise.
					if ( size == FTMDATASIZE.FTM_STRING )
					{
						myData = ( ( ComboBox )myCtrl ).Text.Trim();
					}
					else if ( ( ( ComboBox )myCtrl ).SelectedIndex != -1 )
					{
						myData = ( ( ComboBox )myCtrl ).SelectedValue;
					}
					else
					{
						myData = ( ( ComboBox )myCtrl ).Text.Trim();
					}
				}
				else if ( ctrlType == typeof( CheckBox ) )
				{
					myData = ( ( CheckBox )myCtrl ).Checked;
				}
				else if ( ctrlType == typeof( ListBox ) )
				{
					myData = ( ( ListBox )myCtrl ).SelectedValue;
				}
				else if ( ctrlType == typeof( CheckedListBox ) )
				{
					CheckedListBox checkList = ( CheckedListBox )myCtrl;
					try
					{
						// Sums itemValue over the checked items, so items worth 0x1 and 0x4 give
						// 5. An item that is not a CFtmCheckedListItem fails the cast, logs an
						// error and yields the int 0.
						UInt64 value = 0;
						foreach ( CFtmCheckedListItem objs in checkList.CheckedItems )
						{
							value += objs.itemValue;
						}
						myData = value;
					}
					catch ( Exception e )
					{
						frameMain.ftmDebugMsg.GUIError( "Fail to get CheckedListBox value:" + e.Message );
						myData = 0;
					}
				}
				return myData;
			}
			set 
			{
				// The value is always stored, but only a TextBox (as its text) or a ListBox (one
				// item per comma-separated piece, so "a,b" gives two items) shows it.
				myData = value;
				Type ctrlType = myCtrl.GetType();
				if ( ctrlType == typeof( TextBox ) )
				{
					myCtrl.Text = value.ToString();
				}
				else if ( ctrlType == typeof( ListBox ) )
				{
					ListBox lb = ( ListBox )myCtrl;
					lb.Items.Clear();
					string s = value.ToString();  
					string[] cSep = s.Split(new Char [] {','});
					for ( int j = 0; j < cSep.Length; j++ )
					{
						lb.Items.Add(cSep[j]);
					}

				}
			}
		}




		///
		/// get/Set the name of the control
		/// 
		public string ctrl_id
		{
			set
			{
				myCtrlId = value;
			}
			get
			{
				return myCtrlId;
			}
		}

		///
		/// get the control associated with this data
		/// 
		public Control ctrl
		{
			get
			{
				return myCtrl;
			}
		}

		//display in the debug message
		public override string ToString()
		{
			// Shows the size name and the last value read or set, for example "FTM_UINT:5".
			return size.ToString() + ":" + myData;
		}
	}

	///
	/// Class for data that has sets value referencec
	/// 
	public class ftmValueData:ftmData
	{
		//current display data in C# Object
		private Object myData;

		///
		/// constructor
		/// 
		public ftmValueData( Object data, FTMDATASIZE mSize )
		{
			// Holds a fixed value not tied to any control, so constants can be sent next to
			// control values.
			myData = data;
			dataSize = mSize;
		}

		///
		/// Accessor for the data value
		/// 
		public override Object data
		{
			get 
			{
				return myData;
			}
			set 
			{
				myData = value;
			}
		}

		//Display in debug message
		public override string ToString()
		{
			return size.ToString() + ":" + myData;
		}
	}

	/// <summary>
	/// A value with a title, chart choice and line-style flag; every ftmChartData constructor
	/// starts myDataActive as true.
	/// </summary>
	public class ftmChartData:ftmData
	{
		//current value to be displayed
		protected Object myData;
		//label of this data
		protected string myTitle;

		protected FTM_LOG_FIELD_CHART_CHOICE myChart;
		protected bool myLineStyle;
		//Is this data series active
		public bool myDataActive;


		///
		/// default constructor
		/// 
		public ftmChartData()
		{
			myDataActive = true;
		}

		public ftmChartData( FTMDATASIZE inSize, string inTitle, FTM_LOG_FIELD_CHART_CHOICE chartSel, bool asStairs )
		{
			size = inSize;
			myTitle = inTitle;
			myChart = chartSel;
			myLineStyle = asStairs;
			myData = null;
			myDataActive = true;
		}
		public ftmChartData( Object inData, FTMDATASIZE inSize, string inTitle, FTM_LOG_FIELD_CHART_CHOICE chartSel, bool asStairs )
		{
			size = inSize;
			myData = inData;
			myTitle = inTitle;
			myChart = chartSel;
			myLineStyle = asStairs;
			myDataActive = true;
		}
		public double chartData
		{
			get
			{
				return Convert.ToDouble( myData );
			}
		}

		///
		/// accessor for the data
		/// 
		public override Object data
		{
			set
			{
				myData = value;
			}
			get
			{
				return myData;
			}
		}

		/// 
		/// accessor for the name
		/// 
		public string title
		{
			set
			{
				myTitle = value;
			}
			get
			{
				return myTitle;
			}
		}

		///
		/// accessor for linestyle
		/// 
		public bool asStairs
		{
			set
			{
				myLineStyle = value;
			}
			get
			{
				return myLineStyle;
			}
		}

		///
		/// accessor for chart style needed
		/// 
		public FTM_LOG_FIELD_CHART_CHOICE chartChoice
		{
			set
			{
				myChart = value;
			}
			get
			{
				return myChart;
			}
		}
		public override string ToString()
		{
			// For hex sizes the stored value's decimal text is parsed as a 32-bit unsigned number
			// and printed in hex, so 255 shows "FF"; text that is already hex does not parse.
			switch ( size )
			{
				case FTMDATASIZE.FTM_UCHAR_HEX:
				case FTMDATASIZE.FTM_UINT_HEX:
				case FTMDATASIZE.FTM_ULONG_HEX:
				case FTMDATASIZE.FTM_USHORT_HEX:
				{
					UInt64 rValue;
					rValue = Convert.ToUInt32( myData.ToString() );
					return rValue.ToString( "X" );
				}
				default:
				{
					return myData.ToString();
				}
			}
		}
	}

	/// <summary>
	/// Log field at an offset, paired with the value that marks an entry valid, copied from a
	/// QRCTFtmLogCondition.
	/// </summary>
	public class ftmLogCondition:ftmData
	{
		///
		/// Offset of this entry in the debug log
		/// 
		private UInt32 myOffset;

		///
		/// data of this entry saved in debug log
		/// 
		private Object myData;

		private Object myValidDataValue;


		///
		/// constructor
		/// 
		public ftmLogCondition( QRCTFtmLogCondition condition )
		{
			size = condition.size;
			myOffset = condition.offset;
			myValidDataValue = condition.validValue;
			myData = null;
		}

		///
		/// accessor for the data
		/// 
		public override Object data
		{
			set
			{
				myData = value;
			}
			get
			{
				return myData;
			}
		}

		public Object validDataValue
		{
			set
			{
				myValidDataValue = value;
			}
			get
			{
				return myValidDataValue;
			}
		}
		public UInt32 offset
		{
			get
			{
				return myOffset;
			}
		}

		public bool isValid
		{
			get
			{
				// Compares string forms, so the number 3 and the text "3" count as equal; data
				// must be set first, because ToString on null throws.
				return ( myData.ToString() == myValidDataValue.ToString() );
			}
		}
	}

	/// <summary>
	/// Chart data plus the offset of its field in the debug log. Each constructor implicitly runs
	/// the parameterless ftmChartData constructor, so myDataActive starts true.
	/// </summary>
	public class ftmLogData:ftmChartData
	{
		///
		/// Offset of this entry in the debug log
		/// 
		private UInt32 myOffset;

		///
		/// constructor, without an initial value
		/// 
		public ftmLogData( UInt32 inOffset, FTMDATASIZE inSize, string inTitle, FTM_LOG_FIELD_CHART_CHOICE chartSel, bool CanBeSigned = false )
		{
			size = inSize;
			myTitle = inTitle;
			myOffset = inOffset;
			myChart = chartSel;
			// CanBeSigned goes into myLineStyle, the field that the asStairs property returns.
			myLineStyle = CanBeSigned;
			myData = null;
		}

		public ftmLogData( QRCTFtmLogField field )
		{
			size = field.size;
			myTitle = field.title;
			myOffset = field.offset;
			myChart = field.chartChoice;
			myLineStyle = field.asStairs;
			myData = null;
		}

		///
		/// constructor, with initial value
		/// 
		public ftmLogData( Object inData, UInt32 inOffset, FTMDATASIZE inSize, string inTitle, FTM_LOG_FIELD_CHART_CHOICE chartSel, bool asStairs )
		{
			size = inSize;
			myData = inData;
			myTitle = inTitle;
			myOffset = inOffset;
			myChart = chartSel;
			myLineStyle = asStairs;
		}

		///
		/// accessor for offset of this data
		/// 
		public UInt32 offset
		{
			get
			{
				return myOffset;
			}
		}

	}

	public class ftmCtrlStreamByte:ftmCtrlData
	{
		/// <summary>
		/// Byte offset into the response packet that updateSendSyncOutput reads this control's
		/// value from.
		/// </summary>
		short myOffset;

		public short Offset
		{
			set
			{
				myOffset = value;
			}
			get
			{
				return myOffset;
			}
		}

		///
		/// constructor
		/// 
		public ftmCtrlStreamByte( Control ctrl, FTMDATASIZE datasize, short offset )
			:base( ctrl, datasize )
		{
			myCtrlId = ctrl.Name;
			size = datasize;
			myCtrl = ctrl;
			myOffset = offset;
		}
	}

	public class ftmCtrlStreamBits:ftmCtrlData
	{
		short myOffsetInStream;		//in byte
		short myOffsetInByte;			//in bit
		short myLength;					//in bit

		/// <summary>
		/// Limits the field to one byte: offsetInByte above 7 becomes 7 and length above 8 becomes
		/// 8. If they still run past the byte, such as offset 6 with length 4, the field becomes
		/// the whole byte with offset 0 and length 8.
		/// </summary>
		public ftmCtrlStreamBits( Control ctrl, FTMDATASIZE size, short offsetInStream, short offsetInByte, short bitLength )
			:base( ctrl, size )
		{
			myOffsetInStream = offsetInStream;
			myOffsetInByte = offsetInByte;
			myLength = bitLength;
			if ( myOffsetInByte > 7 )
			{
				myOffsetInByte = 7;
			}
			if ( myLength > 8 )
			{
				myLength = 8;
			}
			if ( myLength + myOffsetInByte > 8 )
			{
				myOffsetInByte = 0;
				myLength = 8;
			}
		}

		public override object data
		{
			get
			{
				// Returns the extracted field, not the raw byte; updateSendSyncOutput stores the
				// raw byte and then shows this value.
				return myData;
			}
			set
			{
				// Extracts the field by shifting left and then right within a byte. For example,
				// 0xB4 with offset 2 and length 3: shifting left by 3 gives 0xA0 after the byte
				// truncates, and shifting right by 5 gives 5, which is bits 2 to 4. The incoming
				// value may be any integer type that fits in an int.
				byte inValue = (byte)( Convert.ToInt32( value ) & 255 );
				inValue <<= ( 8 - myOffsetInByte - myLength );
				inValue>>= (8-myLength);
				myData = inValue;
			}
		}

		public short offsetInStream
		{
			// These setters store values as given, without the constructor's limits.
			set
			{
				myOffsetInStream = value;
			}
			get
			{
				return myOffsetInStream;
			}
		}
		public short offsetInByte
		{
			set
			{
				myOffsetInByte = value;
			}
			get
			{
				return myOffsetInByte;
			}
		}

		public short length
		{
			set
			{
				myLength = value;
			}
			get
			{
				return myLength;
			}
		}


	}

}
