/*
 * Turns edits in the WiGig LO mux widgets of a WPF user control into framework-facing events. Each
 * change handler except the refresh one copies the edited widget's index, bias text and power-down
 * state into the public string properties, then raises one of five events whose subscriber reads
 * those properties. The properties are shared state that every later handler overwrites, so a
 * subscriber must read them inside its handler. When an event has no subscriber, its handler
 * neither updates the properties nor raises anything.
 */
namespace RALNOZA.QRCT.Technologies.WiGig
{
	using System;
	using System.Windows;
	using RALNOZA.QRCT.ModuleLib;
	using RALNOZA.QRCT.ModuleLib.Interfaces;
	using RALNOZA.QRCT.ModuleLib.Constants;
	using ModuleLib;

	/// <summary>
	/// Interaction logic for WiGigBbIfLoUserControl.xaml
	/// </summary>
	public partial class WiGigBbIfLoUserControl : GenericQRCTBase
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="WiGigBbIfLoUserControl"/> class.
		/// </summary>
		public WiGigBbIfLoUserControl()
		{
			// Builds the XAML tree and fills the named widget fields (MuxCSBUF12, MuxCs24_0,
			// MuxCs48_0, MuxPwdnXif_0 and so on) that the handlers read, so it must run before any
			// handler fires.
			InitializeComponent();
		}

		#region QRCT GenericAmpControl Members

		/// <summary>
		/// Gets the display name of the control.
		/// </summary>
		public string DisplayName
		{
			get
			{
				return "WiGig LO Control";
			}
		}

		/// <summary>
		/// Gets the technology name.
		/// </summary>
		public string Technology
		{
			get
			{
				return "WIGIG";
			}
		}

		/// <summary>
		/// Gets the respective AmpControl Type.
		/// </summary>
		public ApplicationConstants.ControlType ControlType
		{
			get
			{
				// default on an enum yields the underlying value 0, whichever member, if any, has
				// that value.
				return default(ApplicationConstants.ControlType);
			}
		}
		#endregion
		#region QRCT GenericAmpControl Members
		/// <summary>
		/// Sets the method to send message to the framework
		/// </summary>
		public override InitiateMessageSendDelegate InitiateMessageSend { get; set; }

		/// <summary>
		/// Called when a message is recieved from the framework.
		/// </summary>
		/// <param name="messageType">The message type.</param>
		/// <param name="suppliedData">The supplied data.</param>
		/// <returns>flag to indicate if the module completed.</returns>
		public override bool OnMessageRecieved(string messageType, object suppliedData)
		{
			// Ignores both the message type and its data and always reports false.
			return false;
		}
		#endregion

		#region Loader Events
		/// <summary>
		/// Raised by the refresh button alone, without touching any of the properties below, so a
		/// subscriber sees whatever values the last change handler left.
		/// </summary>
		public event EventHandler BbLoMuxRefreshChangeEvent;
		#endregion

		#region amp change events
		public event EventHandler LoMuxCsBuf12ChangeEvent;
		#endregion
		#region amp change events
		public event EventHandler LoMuxCs24ChangeEvent;
		#endregion
		#region amp change events
		public event EventHandler LoMuxCs48ChangeEvent;
		#endregion
		#region amp change events
		public event EventHandler LoMuxXifPwdnChangeEvent;
		#endregion
		#region event handlers
		/// <summary>
		/// MuxIndex is written only by the CS24 handlers, as "0" to "3"; XifIndex is written by
		/// both the CS48 and the Xif power-down handlers, as "0" to "7".
		/// </summary>
		public string MuxIndex { get; set; }
		public string XifIndex { get; set; }
		public string MuxCSBUF12_Bias { get; set; }
		public string MuxCS24_Bias { get; set; }
		/// <summary>
		/// The power-down properties hold "0" when the widget's box is checked and "1" otherwise.
		/// </summary>
		public string MuxCS24_Pwdn { get; set; }
		public string MuxGC { get; set; }
		public string MuxCS48_Bias { get; set; }
		public string MuxCS48_Pwdn { get; set; }
		public string MuxXif_Pwdn { get; set; }

		private void BB_LO_RefreshButton_Click(object sender, RoutedEventArgs e)
		{
			// Testing for subscribers first avoids invoking a null delegate when nobody has
			// attached to the event.
			if (BbLoMuxRefreshChangeEvent != null)
			{
				BbLoMuxRefreshChangeEvent(this, new EventArgs());
			}
		}

		private void LoMuxCSBUF12_ChangeEvent(object sender, EventArgs e)
		{
			if (LoMuxCsBuf12ChangeEvent != null)
			{
				// The bias text is copied as typed, with no parsing or range check, and only when
				// a subscriber is attached, so without one the property keeps its previous value.
				MuxCSBUF12_Bias = MuxCSBUF12.NumericInput.Text;
				LoMuxCsBuf12ChangeEvent(this, new EventArgs());
			}
		}

		private void LoMuxCS24_Index0ChangeEvent(object sender, EventArgs e)
		{
			if (LoMuxCs24ChangeEvent != null)
			{
				// The index is set before the event is raised so the subscriber can tell which of
				// the four CS24 widgets changed.
				MuxIndex = "0";
				MuxCS24_Bias = MuxCs24_0.biasNumericInput.Text;
				// IsChecked is a nullable bool, so comparing with true maps checked to "0" and
				// both unchecked and indeterminate (null) to "1".
				MuxCS24_Pwdn = MuxCs24_0.CheckBox.IsChecked == true ? "0" : "1";
				LoMuxCs24ChangeEvent(this, new EventArgs());
			}
		}

		private void LoMuxCS24_Index1ChangeEvent(object sender, EventArgs e)
		{
			if (LoMuxCs24ChangeEvent != null)
			{
				MuxIndex = "1";
				MuxCS24_Bias = MuxCs24_1.biasNumericInput.Text;
				MuxCS24_Pwdn = MuxCs24_1.CheckBox.IsChecked == true ? "0" : "1";
				LoMuxCs24ChangeEvent(this, new EventArgs());
			}
		}

		private void LoMuxCS24_Index2ChangeEvent(object sender, EventArgs e)
		{
			if (LoMuxCs24ChangeEvent != null)
			{
				MuxIndex = "2";
				MuxCS24_Bias = MuxCs24_2.biasNumericInput.Text;
				MuxCS24_Pwdn = MuxCs24_2.CheckBox.IsChecked == true ? "0" : "1";
				LoMuxCs24ChangeEvent(this, new EventArgs());
			}
		}

		private void LoMuxCS24_Index3ChangeEvent(object sender, EventArgs e)
		{
			if (LoMuxCs24ChangeEvent != null)
			{
				MuxIndex = "3";
				MuxCS24_Bias = MuxCs24_3.biasNumericInput.Text;
				MuxCS24_Pwdn = MuxCs24_3.CheckBox.IsChecked == true ? "0" : "1";
				LoMuxCs24ChangeEvent(this, new EventArgs());
			}
		}

		/// <summary>
		/// Unlike the CS24 group, the CS48 handlers report their position through XifIndex and read
		/// NumericInput rather than biasNumericInput.
		/// </summary>
		private void LoMuxCs48_0_ChangeEvent(object sender, EventArgs e)
		{
			if (LoMuxCs48ChangeEvent != null)
			{
				XifIndex = "0";
				MuxCS48_Bias = MuxCs48_0.NumericInput.Text;
				// Example: with MuxCs48_0 checked, the subscriber sees XifIndex "0", MuxCS48_Bias
				// equal to the box text and MuxCS48_Pwdn "0".
				MuxCS48_Pwdn = MuxCs48_0.CheckBox.IsChecked == true ? "0" : "1";
				LoMuxCs48ChangeEvent(this, new EventArgs());
			}
		}

		private void LoMuxCs48_1_ChangeEvent(object sender, EventArgs e)
		{
			if (LoMuxCs48ChangeEvent != null)
			{
				XifIndex = "1";
				MuxCS48_Bias = MuxCs48_1.NumericInput.Text;
				MuxCS48_Pwdn = MuxCs48_1.CheckBox.IsChecked == true ? "0" : "1";
				LoMuxCs48ChangeEvent(this, new EventArgs());
			}
		}

		private void LoMuxCs48_2_ChangeEvent(object sender, EventArgs e)
		{
			if (LoMuxCs48ChangeEvent != null)
			{
				XifIndex = "2";
				MuxCS48_Bias = MuxCs48_2.NumericInput.Text;
				MuxCS48_Pwdn = MuxCs48_2.CheckBox.IsChecked == true ? "0" : "1";
				LoMuxCs48ChangeEvent(this, new EventArgs());
			}
		}

		private void LoMuxCs48_3_ChangeEvent(object sender, EventArgs e)
		{
			if (LoMuxCs48ChangeEvent != null)
			{
				XifIndex = "3";
				MuxCS48_Bias = MuxCs48_3.NumericInput.Text;
				MuxCS48_Pwdn = MuxCs48_3.CheckBox.IsChecked == true ? "0" : "1";
				LoMuxCs48ChangeEvent(this, new EventArgs());
			}
		}

		/// <summary>
		/// Each CS48 handler differs only in the widget it reads and the index string it writes.
		/// </summary>
		private void LoMuxCs48_4_ChangeEvent(object sender, EventArgs e)
		{
			if (LoMuxCs48ChangeEvent != null)
			{
				XifIndex = "4";
				MuxCS48_Bias = MuxCs48_4.NumericInput.Text;
				MuxCS48_Pwdn = MuxCs48_4.CheckBox.IsChecked == true ? "0" : "1";
				LoMuxCs48ChangeEvent(this, new EventArgs());
			}
		}

		private void LoMuxCs48_5_ChangeEvent(object sender, EventArgs e)
		{
			if (LoMuxCs48ChangeEvent != null)
			{
				XifIndex = "5";
				MuxCS48_Bias = MuxCs48_5.NumericInput.Text;
				MuxCS48_Pwdn = MuxCs48_5.CheckBox.IsChecked == true ? "0" : "1";
				LoMuxCs48ChangeEvent(this, new EventArgs());
			}
		}

		private void LoMuxCs48_6_ChangeEvent(object sender, EventArgs e)
		{
			if (LoMuxCs48ChangeEvent != null)
			{
				XifIndex = "6";
				MuxCS48_Bias = MuxCs48_6.NumericInput.Text;
				MuxCS48_Pwdn = MuxCs48_6.CheckBox.IsChecked == true ? "0" : "1";
				LoMuxCs48ChangeEvent(this, new EventArgs());
			}
		}

		private void LoMuxCs48_7_ChangeEvent(object sender, EventArgs e)
		{
			if (LoMuxCs48ChangeEvent != null)
			{
				XifIndex = "7";
				MuxCS48_Bias = MuxCs48_7.NumericInput.Text;
				MuxCS48_Pwdn = MuxCs48_7.CheckBox.IsChecked == true ? "0" : "1";
				LoMuxCs48ChangeEvent(this, new EventArgs());
			}
		}

		/// <summary>
		/// The Xif power-down handlers set only XifIndex and MuxXif_Pwdn, leaving the bias
		/// properties from earlier edits unchanged.
		/// </summary>
		private void LoMuxXif_0_Pwdn(object sender, EventArgs e)
		{
			if (LoMuxXifPwdnChangeEvent != null)
			{
				XifIndex = "0";
				// Checked gives "0" and unchecked or indeterminate gives "1", the same encoding
				// the CS24 and CS48 handlers use.
				MuxXif_Pwdn = MuxPwdnXif_0.CheckBox.IsChecked == true ? "0" : "1";
				LoMuxXifPwdnChangeEvent(this, new EventArgs());
			}
		}

		private void LoMuxXif_1_Pwdn(object sender, EventArgs e)
		{
			if (LoMuxXifPwdnChangeEvent != null)
			{
				XifIndex = "1";
				MuxXif_Pwdn = MuxPwdnXif_1.CheckBox.IsChecked == true ? "0" : "1";
				LoMuxXifPwdnChangeEvent(this, new EventArgs());
			}
		}

		private void LoMuxXif_2_Pwdn(object sender, EventArgs e)
		{
			if (LoMuxXifPwdnChangeEvent != null)
			{
				XifIndex = "2";
				MuxXif_Pwdn = MuxPwdnXif_2.CheckBox.IsChecked == true ? "0" : "1";
				LoMuxXifPwdnChangeEvent(this, new EventArgs());
			}
		}

		private void LoMuxXif_3_Pwdn(object sender, EventArgs e)
		{
			if (LoMuxXifPwdnChangeEvent != null)
			{
				XifIndex = "3";
				MuxXif_Pwdn = MuxPwdnXif_3.CheckBox.IsChecked == true ? "0" : "1";
				LoMuxXifPwdnChangeEvent(this, new EventArgs());
			}
		}

		private void LoMuxXif_4_Pwdn(object sender, EventArgs e)
		{
			if (LoMuxXifPwdnChangeEvent != null)
			{
				XifIndex = "4";
				MuxXif_Pwdn = MuxPwdnXif_4.CheckBox.IsChecked == true ? "0" : "1";
				LoMuxXifPwdnChangeEvent(this, new EventArgs());
			}
		}

		private void LoMuxXif_5_Pwdn(object sender, EventArgs e)
		{
			if (LoMuxXifPwdnChangeEvent != null)
			{
				XifIndex = "5";
				MuxXif_Pwdn = MuxPwdnXif_5.CheckBox.IsChecked == true ? "0" : "1";
				LoMuxXifPwdnChangeEvent(this, new EventArgs());
			}
		}

		private void LoMuxXif_6_Pwdn(object sender, EventArgs e)
		{
			if (LoMuxXifPwdnChangeEvent != null)
			{
				XifIndex = "6";
				MuxXif_Pwdn = MuxPwdnXif_6.CheckBox.IsChecked == true ? "0" : "1";
				LoMuxXifPwdnChangeEvent(this, new EventArgs());
			}
		}

		/// <summary>
		/// XifIndex is shared with the CS48 handlers, so a subscriber to both events that defers
		/// reading it may see the other group's index.
		/// </summary>
		private void LoMuxXif_7_Pwdn(object sender, EventArgs e)
		{
			if (LoMuxXifPwdnChangeEvent != null)
			{
				XifIndex = "7";
				MuxXif_Pwdn = MuxPwdnXif_7.CheckBox.IsChecked == true ? "0" : "1";
				LoMuxXifPwdnChangeEvent(this, new EventArgs());
			}
		}


		#endregion
	}
}
