/*
 * Shows a modal dialog for editing one packet field whose value is kept as a hex string, and lets
 * the user view and type it in several entry modes. Before showing the form, the caller sets
 * Description, HexValueString, HexValueLengthInBytes, DefaultDataEntryMode and, optionally, both
 * conversion delegates. The Load handler sizes and places the form around the description, fills
 * the mode combo box, selects the default mode and renders the hex value into the text box. OK
 * converts the text back into hexValueString and pads it to the field width; Cancel and Escape
 * close without converting. Both dictionaries translate between modes and combo labels, and every
 * conversion looks up the current mode through them.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Text;
using System.Collections.Generic;

namespace SELSATRO.Framework
{
	public partial class PacketFieldValueForm : Form
	{
		/// <summary>
		/// Fixed vertical space the form needs beyond the description box: AdjustSize adds it, and
		/// Load subtracts it when the description plus this space would not fit the screen working
		/// area.
		/// </summary>
		private const int formHeightDeltaFromLabelHeight = 127;

		public string Title
		{
			get
			{
				return this.Text;
			}
			set
			{
				this.Text = value;
			}
		}

		private string description;
		public string Description
		{
			get
			{
				return description;
			}
			set
			{
				description = value;
			}
		}

		private string hexValueString;
		public string HexValueString
		{
			get
			{
				return hexValueString;
			}
			set
			{
				hexValueString = value;
			}
		}

		private int hexValueLengthInBytes;
		public int HexValueLengthInBytes
		{
			get
			{
				return hexValueLengthInBytes;
			}
			set
			{
				hexValueLengthInBytes = value;
			}
		}

		private DataEntryMode defaultDataEntryMode;
		public DataEntryMode DefaultDataEntryMode
		{
			get
			{
				return defaultDataEntryMode;
			}
			set
			{
				defaultDataEntryMode = value;
			}
		}

		/// <summary>
		/// The Custom mode is offered only when both delegates are non-null, and it is then the
		/// only mode in the combo box.
		/// </summary>
		public CustomStringConversionDelegate ConvertHexStringToDisplayedText;
		public CustomStringConversionDelegate ConvertDisplayedTextToHexString;

		private Dictionary<DataEntryMode, string> dataEntryModeToStringMap = new Dictionary<DataEntryMode, string>();
		private Dictionary<string, DataEntryMode> stringToDataEntryModeMap = new Dictionary<string, DataEntryMode>();

		/// <summary>
		/// Captured right after InitializeComponent so the yellow highlight used for non-hex modes
		/// can be undone.
		/// </summary>
		private Color normalTextBoxBackColor;

		public PacketFieldValueForm()
		{
			InitializeComponent();

			normalTextBoxBackColor = textBox.BackColor;
		}

		private void PacketFieldValueForm_Load( object sender, EventArgs e )
		{
			int originalFormHeight = Height;

			string[] descriptionLines = description.Replace( "\r", "" ).Split( '\n' );

			Screen screen = Screen.FromControl( this );
			Size descriptionSize = TextRenderer.MeasureText( description, Font );
			// Measured text height plus three font heights of padding; with a measured height of
			// 40 and FontHeight 13 this gives 79.
			int descriptionHeight = descriptionSize.Height + (3 * FontHeight);

			// If the height of the description is greater than the desktop region, then
			// we need to make the height constrained to the desktop region.
			txtBoxDescription.Height = (descriptionHeight > screen.WorkingArea.Height) ? screen.WorkingArea.Height : descriptionHeight;

			// And the description happens to be so long that a vertical scroll-bar is shown
			// inside of the control, then we need to trim off formHeightDeltaFromLabelHeight
			// px from the calculated height for the window or else the buttons can go off the
			// visible screen.
			if ( (txtBoxDescription.Height + formHeightDeltaFromLabelHeight) > screen.WorkingArea.Height )
			{
				txtBoxDescription.Height = txtBoxDescription.Height - formHeightDeltaFromLabelHeight;
			}

			// Adjust the width of the description to be the maximum possible width
			txtBoxDescription.Width = (descriptionSize.Width < Width) ? Width : descriptionSize.Width;

			// Update the text for what is shown inside the description
			txtBoxDescription.Text = description;

			// Update the height of the overall form
			AdjustSize();

			// Moves the form up by half of its height gain so it grows evenly around its earlier
			// position; growing from 150 to 250 moves it up 50.
			int updatedFormHeight = Height;
			Point pt = this.Location;
			pt = new Point( pt.X, this.Location.Y );
			pt.Y -= ( ( updatedFormHeight - originalFormHeight ) / 2 );
			this.Location = pt;

			// The decimal modes are added only for fields of up to 4 bytes because both of them
			// convert through Int32.
			if ( ConvertHexStringToDisplayedText != null &&
				ConvertDisplayedTextToHexString != null )
			{
				dataEntryModeToStringMap.Add( DataEntryMode.Custom, "Custom" );
				stringToDataEntryModeMap.Add( "Custom", DataEntryMode.Custom );
			}
			else
			{
				dataEntryModeToStringMap.Add( DataEntryMode.RightAlignedHex, "Right Aligned Hex" );
				stringToDataEntryModeMap.Add( "Right Aligned Hex", DataEntryMode.RightAlignedHex );

				dataEntryModeToStringMap.Add( DataEntryMode.LeftAlignedHex, "Left Aligned Hex" );
				stringToDataEntryModeMap.Add( "Left Aligned Hex", DataEntryMode.LeftAlignedHex );

				if ( hexValueLengthInBytes <= 4 )
				{
					dataEntryModeToStringMap.Add( DataEntryMode.DecimalInteger, "Decimal Integer" );
					stringToDataEntryModeMap.Add( "Decimal Integer", DataEntryMode.DecimalInteger );

					dataEntryModeToStringMap.Add( DataEntryMode.DecimalSignedInteger, "Decimal Signed Integer" );
					stringToDataEntryModeMap.Add( "Decimal Signed Integer", DataEntryMode.DecimalSignedInteger );
				}

				dataEntryModeToStringMap.Add( DataEntryMode.NullPaddedString, "Null Padded String" );
				stringToDataEntryModeMap.Add( "Null Padded String", DataEntryMode.NullPaddedString );
			}

			foreach ( string str in stringToDataEntryModeMap.Keys )
			{
				comboBoxDataEntryMode.Items.Add( str );
			}

			// The default mode must be one of the modes added above, or this lookup throws
			// KeyNotFoundException. For example, DecimalInteger is missing for a 6-byte field.
			// Setting SelectedItem raises SelectedIndexChanged, which updates the highlight and
			// the description note.
			comboBoxDataEntryMode.SelectedItem = dataEntryModeToStringMap[defaultDataEntryMode];

			// Now, convert the hex string value to a string in the display text box
			SetDisplayedTextFromHexValueString();
		}

		/// <summary>
		/// Escape cancels and closes the form, and the key is still passed on to the base handler.
		/// </summary>
		protected override bool ProcessCmdKey( ref Message msg, Keys keyData )
		{
			if ( keyData == Keys.Escape )
			{
				DialogResult = DialogResult.Cancel;
				Close();
			}

			return base.ProcessCmdKey( ref msg, keyData );
		}

		private void buttonOK_Click(object sender, EventArgs e)
		{
			// If a decimal parse fails, the handler shows a message and hexValueString keeps its
			// earlier value, padded. The dialog still closes with OK.
			SetHexValueStringFromDisplayedText();
			DialogResult = DialogResult.OK;
			Close();
		}

		private void buttonCancel_Click( object sender, EventArgs e )
		{
			DialogResult = DialogResult.Cancel;
			Close();
		}

		private void label_SizeChanged( object sender, EventArgs e )
		{
			AdjustSize();
		}

		private void AdjustSize()
		{
			// With a 79 px description the form height becomes 206.
			Height = txtBoxDescription.Height + formHeightDeltaFromLabelHeight;
		}

		private void SetHexValueStringFromDisplayedText()
		{
			DataEntryMode dataEntryMode = GetSelectedDataEntryMode();

			// Chooses the side that the final loop pads with zeros: left for right-aligned hex,
			// decimal and custom results, right for left-aligned hex and strings.
			bool rightAligned = true;

			StringBuilder updatedHexValueStringBuilder = new StringBuilder();
			updatedHexValueStringBuilder.Append( textBox.Text );
			// Spaces are stripped, so "0A 0B" becomes "0A0B"; the hex branches then drop a "0x"
			// prefix in any letter case.
			updatedHexValueStringBuilder.Replace( " ", "" );

			if ( dataEntryMode == DataEntryMode.RightAlignedHex )
			{
				if ( updatedHexValueStringBuilder.ToString().ToLower().StartsWith( "0x" ) )
				{
					updatedHexValueStringBuilder.Remove( 0, 2 );
				}

				hexValueString = updatedHexValueStringBuilder.ToString();
			}
			else if ( dataEntryMode == DataEntryMode.LeftAlignedHex )
			{
				if ( updatedHexValueStringBuilder.ToString().ToLower().StartsWith( "0x" ) )
				{
					updatedHexValueStringBuilder.Remove( 0, 2 );
				}

				hexValueString = updatedHexValueStringBuilder.ToString();
				rightAligned = false;
			}
			else if ( dataEntryMode == DataEntryMode.DecimalInteger )
			{
				try
				{
					int i = Convert.ToInt32( textBox.Text );
					// "X" gives uppercase hex without leading zeros, so 255 becomes "FF"; the
					// width comes from the padding below.
					hexValueString = i.ToString( "X" );
				}
				catch ( Exception ex )
				{
					MessageBox.Show( ex.Message );
				}
			}
			else if ( dataEntryMode == DataEntryMode.DecimalSignedInteger )
			{
				try
				{
					int i = Convert.ToInt32( textBox.Text );

					// For a negative int, ToString("X") gives all 8 two's-complement digits; the
					// code keeps the last 2, 4, 6 or 8 depending on the magnitude. -128 becomes
					// "FFFFFF80" and then "80", and -129 becomes "FF7F". For int.MinValue,
					// Math.Abs throws OverflowException, which the catch reports.
					if ( i < 0 )
					{
						// Convert to two's compliment
						if ( Math.Abs( i ) <= Math.Pow( 2, 7 ) )
						{
							// 8-bit
							string twosCompStr = i.ToString( "X" );
							hexValueString = twosCompStr.Substring( twosCompStr.Length - 2 );
						}
						else if ( Math.Abs( i ) <= Math.Pow( 2, 15 ) )
						{
							// 16-bit
							string twosCompStr = i.ToString( "X" );
							hexValueString = twosCompStr.Substring( twosCompStr.Length - 4 );
						}
						else if ( Math.Abs( i ) <= Math.Pow( 2, 23 ) )
						{
							// 24-bit
							string twosCompStr = i.ToString( "X" );
							hexValueString = twosCompStr.Substring( twosCompStr.Length - 6 );
						}
						else if ( Math.Abs( i ) < Math.Pow( 2, 32 ) )
						{
							// 32-bit
							string twosCompStr = i.ToString( "X" );
							hexValueString = twosCompStr.Substring( twosCompStr.Length - 8 );
						}
					}
					else
					{
						hexValueString = i.ToString( "X" );
					}
				}
				catch ( Exception ex )
				{
					MessageBox.Show( ex.Message );
				}
			}
			else if ( dataEntryMode == DataEntryMode.NullPaddedString )
			{
				// The text's bytes become hex, and the right-side padding below then fills the
				// remaining field width with zero bytes.
				hexValueString = Conversions.ByteArrayToHexString( Conversions.StringToByteArray( textBox.Text ) );
				rightAligned = false;
			}
			else if ( dataEntryMode == DataEntryMode.Custom )
			{
				hexValueString = ConvertDisplayedTextToHexString( textBox.Text );
			}
			else
			{
				throw new Exception( "Unsupported data entry mode: " + dataEntryMode.ToString() );
			}

			// The loop only pads and never truncates. For a 2-byte field, "A" becomes "000A" when
			// right-aligned and "A000" otherwise. A longer value stays as it is.
			int hexValueLengthInChars = hexValueLengthInBytes * 2;

			while ( hexValueString.Length < hexValueLengthInChars )
			{
				if ( rightAligned )
				{
					hexValueString = "0" + hexValueString;
				}
				else
				{
					hexValueString = hexValueString + "0";
				}
			}
		}

		/// <summary>
		/// Renders hexValueString in the selected mode; parse failures show "0" for the decimal
		/// modes and an empty box for the string mode.
		/// </summary>
		private void SetDisplayedTextFromHexValueString()
		{
			DataEntryMode dataEntryMode = GetSelectedDataEntryMode();

			if ( dataEntryMode == DataEntryMode.RightAlignedHex )
			{
				textBox.Text = hexValueString;
			}
			else if ( dataEntryMode == DataEntryMode.LeftAlignedHex )
			{
				textBox.Text = hexValueString;
			}
			else if ( dataEntryMode == DataEntryMode.DecimalInteger )
			{
				try
				{
					textBox.Text = Convert.ToInt32( hexValueString, 16 ).ToString();
				}
				catch ( Exception )
				{
					textBox.Text = "0";
				}
			}
			else if ( dataEntryMode == DataEntryMode.DecimalSignedInteger )
			{
				try
				{
					long value = Convert.ToInt64( hexValueString, 16 );
					// The bit width comes from the digit count. "FF80" parses to 65408 with 16
					// bits; that is at least 32768, so 65536 is subtracted, giving -128.
					int bits = hexValueString.Length * 4;
					if ( bits < 64 && value >= ( 1L << ( bits - 1 ) ) )
					{
						value -= ( 1L << bits );
					}
					textBox.Text = value.ToString();
				}
				catch ( Exception )
				{
					textBox.Text = "0";
				}
			}
			else if ( dataEntryMode == DataEntryMode.NullPaddedString )
			{
				try
				{
					textBox.Text = Conversions.ByteArrayToString( Conversions.HexStringToByteArray( hexValueString ) );
				}
				catch ( Exception )
				{
					textBox.Text = "";
				}
			}
			else if ( dataEntryMode == DataEntryMode.Custom )
			{
				textBox.Text = ConvertHexStringToDisplayedText( hexValueString );
			}
			else
			{
				throw new Exception( "Unsupported data entry mode: " + dataEntryMode.ToString() );
			}
		}

		private DataEntryMode GetSelectedDataEntryMode()
		{
			return stringToDataEntryModeMap[( string )comboBoxDataEntryMode.SelectedItem];
		}

		/// <summary>
		/// Right-aligned hex counts as the plain mode, with the normal background and the bare
		/// description. Every other mode turns the text box yellow and appends a note naming the
		/// mode.
		/// </summary>
		private void comboBoxDataEntryMode_SelectedIndexChanged( object sender, EventArgs e )
		{
			DataEntryMode dataEntryMode = GetSelectedDataEntryMode();

			if ( dataEntryMode == DataEntryMode.RightAlignedHex )
			{
				textBox.BackColor = normalTextBoxBackColor;
				AutoSize = false;
				txtBoxDescription.Text = description;

				AutoSize = true;
				return;
			}
			else
			{
				textBox.BackColor = Color.Yellow;
			}

			txtBoxDescription.Text = description + "\r\n\r\nPlease note that you are using the " + dataEntryModeToStringMap[dataEntryMode] + " data entry mode.";
		}

		/// <summary>
		/// Disposes the designer's component container when it exists before base disposal.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if ( disposing && ( components != null ) )
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}
	}
}
