/*
 * Presents a WiGig panel with two integer text inputs (GC and bias), a check box and a label, and
 * raises events so a host can react to user edits. The public properties store their value and
 * then push it into the matching XAML control, so setting them from code refreshes the display.
 * Typed numbers are committed either by pressing Return or by leaving the box, and the shared
 * skipLostFoucs flag ensures each edit is committed only once. Both numeric inputs raise
 * AmpGCUserValueInputChangeEvent, and each check box state change raises AmpUserPWDNChangeEvent.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using RALNOZA.QRCT.ModuleLib.Constants;
using RALNOZA.QRCT.ModuleLib.Helpers;
using RALNOZA.QRCT.ModuleLib.Interfaces;

namespace RALNOZA.QRCT.Technologies.WiGig
{
    /// <summary>
    /// WiGig Bias User Control
    /// </summary>
    public partial class WiGigBiasUserControl : GenericQRCTBase
    {
        #region Private Members

        //Numeric Value
        private int _gcNumericValue;
        /// <summary>
        /// These backing fields change only through the property setters, which also update the
        /// on-screen controls.
        /// </summary>
        private int _biasNumericValue;
        
        //Check Box
        private bool _isChecked;

        //Label of the controls
        private string _labelTxt;

        #endregion

        /// <summary>
        /// Default constructor
        /// </summary>
        public WiGigBiasUserControl()
        {
            // Must run before any property setter, because the setters use the named controls that
            // the XAML creates.
            InitializeComponent();
        }

        #region Public Methods

        #region IQRCTModule Members

        /// <see cref="IQRCTModule.DisplayName"/>
        public string DisplayName
        {
            get { return "WiGig Temp"; }
        }

        /// <see cref="IQRCTModule.Technology"/>
        public string Technology
        {
            get { return "WIGIG"; }
        }

        /// <see cref="IQRCTModule.ControlType"/>
        public ApplicationConstants.ControlType ControlType
        {
            get { return ApplicationConstants.ControlType.MAIN_CONTROL; }
        }

        /// <see cref="IQRCTModule.InitiateMessageSend"/>
        public override InitiateMessageSendDelegate InitiateMessageSend { get; set; }

        /// <see cref="IQRCTModule.OnMessageRecieved"/>
        public override bool OnMessageRecieved(string messageType, object suppliedData)
        {
            // Always reports the message as not handled, whatever its type.
            return false;
        }

        #endregion

        #endregion

        #region Events

        /// <summary>
        /// AmpGCUserValueInputChangeEvent
        /// </summary>
        public event EventHandler AmpGCUserValueInputChangeEvent;

        /// <summary>
        /// AmpUserPWDNChangeEvent
        /// </summary>
        public event EventHandler AmpUserPWDNChangeEvent;

        #endregion

        #region Properties

        /// <summary>
        /// GC Value
        /// </summary>
        public int GcNumericValue
        {
            get { return _gcNumericValue; }
            set
            {
                _gcNumericValue = value;
                // Writing the text back replaces what was typed with the parsed integer, so typing
                // "007" and committing shows "7".
                gcNumericInput.Text = _gcNumericValue.ToString();
            }
        }

        /// <summary>
        /// Bias Value
        /// </summary>
        public int BiasNumericValue
        {
            get { return _biasNumericValue; }
            set
            {
                _biasNumericValue = value;
                biasNumericInput.Text = _biasNumericValue.ToString();
            }
        }


        /// <summary>
        /// CheckBox Bool value
        /// </summary>
        public bool IsChecked
        {
            get { return _isChecked; }
            set
            {
                _isChecked = value;
                // Keeps the check box in step when the value is set from code.
                CheckBox.IsChecked = _isChecked;
            }
        }

        /// <summary>
        /// Label Text
        /// </summary>
        public string LabelTxt
        {
            get { return _labelTxt; }
            set
            {
                _labelTxt = value;
                Label.Content = _labelTxt;
            }
        }
        #endregion

        #region Event Handlers

        /// <summary>
        /// Checked
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void checkBox_Checked(object sender, RoutedEventArgs e)
        {
            // The value is stored before the event fires, so subscribers that read IsChecked see
            // the new state.
            IsChecked = true;
            if (AmpUserPWDNChangeEvent != null)
            {
                AmpUserPWDNChangeEvent(this, new EventArgs());
            }
        }

        /// <summary>
        /// Unchecked
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void checkBox_UnChecked(object sender, RoutedEventArgs e)
        {
            IsChecked = false;
            if (AmpUserPWDNChangeEvent != null)
            {
                AmpUserPWDNChangeEvent(this, new EventArgs());
            }
        }
       


        /// <summary>
        /// On Enter Button Trigger
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void gcNumericInput_KeyUp(object sender, KeyEventArgs e)
        {
            // Any released key marks the text as possibly edited, which re-arms the commit on
            // focus loss.
            skipLostFoucs = false;
            if (e.Key == Key.Return)
            {
                int tempval;
                // A failed parse leaves tempval at 0, so text such as "abc" or an empty box
                // commits 0.
                int.TryParse(gcNumericInput.Text, out tempval);
                GcNumericValue = tempval;
                // Set before the event is raised so that the LostFocus following this same edit
                // does not commit and raise the event a second time.
                skipLostFoucs = true;
                if (AmpGCUserValueInputChangeEvent != null)
                {
                    AmpGCUserValueInputChangeEvent(this, new EventArgs());
                }

            }
        }

        /// <summary>
        /// On Focus Change
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void gcNumericInput_LostFocus(object sender, RoutedEventArgs e)
        {
            // Commits only if a key was released since the last commit, so leaving the box after a
            // Return commit, or without typing, does nothing.
            if (!skipLostFoucs)
            {
                int tempval;
                int.TryParse(gcNumericInput.Text, out tempval);
                GcNumericValue = tempval;
                if (AmpGCUserValueInputChangeEvent != null)
                {
                    AmpGCUserValueInputChangeEvent(this, new EventArgs());
                }
                // Disarms the flag so that losing focus again without new typing raises no further
                // event.
                skipLostFoucs = true;
            }
        }


        /// <summary>
        /// On Enter Button Trigger
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void biasNumericInput_KeyUp(object sender, KeyEventArgs e)
        {
            // Uses the same scheme as the GC box, but the flag is shared, so a key released in
            // either box arms the focus-loss commit of whichever box loses focus next.
            skipLostFoucs = false;
            if (e.Key == Key.Return)
            {
                int tempval;
                int.TryParse(biasNumericInput.Text, out tempval);
                BiasNumericValue = tempval;
                skipLostFoucs = true;
                // The bias input raises the same event as the GC input, so the event alone does
                // not say which value changed.
                if (AmpGCUserValueInputChangeEvent != null)
                {
                    AmpGCUserValueInputChangeEvent(this, new EventArgs());
                }

            }
        }

        /// <summary>
        /// On Focus Change
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void biasNumericInput_LostFocus(object sender, RoutedEventArgs e)
        {
            if (!skipLostFoucs)
            {
                int tempval;
                // For example, "12" commits 12, while "1.5" fails to parse and commits 0.
                int.TryParse(biasNumericInput.Text, out tempval);
                BiasNumericValue = tempval;
                if (AmpGCUserValueInputChangeEvent != null)
                {
                    AmpGCUserValueInputChangeEvent(this, new EventArgs());
                }
                skipLostFoucs = true;
            }
        }

        #endregion
        /// <summary>
        /// Starts true so that a box losing focus before any key is released commits nothing.
        /// </summary>
        private bool skipLostFoucs = true;
    }

}
