/*
 * Backs a power-scaling dialog: a view binds Power, SCHRB and CCHRB as inputs, and the ScalePower
 * command turns them into SCHPower and CCHPower, then hides the window it receives as its command
 * parameter. CancelCommand only hides that window, leaving every value as it was. Each setter
 * raises PropertyChanged on every assignment, even with an unchanged value. Both commands are
 * built lazily on first read and reused afterwards.
 */
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Input;
using EVNEZO.CustomControls.QChart;

namespace RALNOZA.QRCT.Technologies.Cellular.Controls.RFTest.PowerScalingHelper
{
    /// <summary>
    /// Power Scaling Helper View Model, Shows the calculated SCH & CCH Power
    /// </summary>
    public class PowerScalingHelperViewModel : INotifyPropertyChanged
    {
        private int power;
        private int schRB;
        private int cchRB;
        private RelayCommand<object> scalePower;
        private double schPower;
        private double cchPower;
        private RelayCommand<object> cancelCommand;

        /// <summary>
        /// Gets or sets power.
        /// </summary>
        public int Power
        {
            get
            {
                return power;
            }
            set
            {
                power = value;
                NotifyPropertyChanged("Power");
            }
        }

        /// <summary>
        /// Gets or sets schPower.
        /// </summary>
        public double SCHPower
        {
            get
            {
                return schPower;
            }
            set
            {
                schPower = value;
                NotifyPropertyChanged("SCHPower");
            }
        }

        /// <summary>
        /// Gets or sets cchPower.
        /// </summary>
        public double CCHPower
        {
            get
            {
                return cchPower;
            }
            set
            {
                cchPower = value;
                NotifyPropertyChanged("CCHPower");
            }
        }

        /// <summary>
        /// Gets or sets sch_rb.
        /// </summary>
        public int SCHRB
        {
            get
            {
                return schRB;
            }
            set
            {
                schRB = value;
                NotifyPropertyChanged("SCHRB");
            }
        }

        /// <summary>
        /// Gets or sets cch_rb.
        /// </summary>
        public int CCHRB
        {
            get
            {
                return cchRB;
            }
            set
            {
                cchRB = value;
                NotifyPropertyChanged("CCHRB");
            }
        }

        /// <summary>
        /// ScalePower Button Click
        /// </summary>
        public ICommand ScalePower
        {
            get
            {
                if (scalePower == null)
                {
                    // The parameter must be the Window to hide; anything else fails the cast when
                    // the command runs.
                    scalePower = new RelayCommand<object>((parameter) => OnScalePower((Window)parameter));
                }

                return scalePower;
            }
        }

        /// <summary>
        /// Gets CancelCommand.
        /// </summary>
        public ICommand CancelCommand
        {
            get
            {
                if (cancelCommand == null)
                    cancelCommand = new RelayCommand<object>(parameter => Cancel_Click((Window)parameter));
                return cancelCommand;
            }
        }

        /// <summary>
        /// cancel button event
        /// </summary>
        /// <param name="PowerScalingWindow">original window reference</param>
        private void Cancel_Click(Window PowerScalingWindow)
        {
            // Collapsing hides the window without closing it, so the inputs and results stay in
            // this view model for the next time it is shown.
            PowerScalingWindow.Visibility = Visibility.Collapsed;
        }

        /// <summary>
        /// Scale SCH/CCH Power
        /// </summary>
        /// <param name="PowerScalingWindow">PowerScalingWindow</param>
        private void OnScalePower(Window PowerScalingWindow)
        {
            // CCHRB is weighted by 10^0.3 (about 1.995), which makes the denominator a double, so
            // the int SCHRB is divided in floating point. The log of the share is multiplied by 10
            // twice. Example: Power 20, SCHRB 10, CCHRB 5 gives weight 9.976, total 19.976, share
            // 0.5006, log -0.3005, so SCHPower is about -10.05. Both RB counts 0 give 0/0 and NaN;
            // SCHRB 0 alone gives negative infinity.
            SCHPower = Power + 10 * ((10 * (Math.Log10(SCHRB / (SCHRB + (CCHRB * (Math.Pow(10, 0.3))))))));
            // Same total as above with the weighted CCH share on top: in the example 9.976/19.976
            // = 0.4994, log -0.3015, so CCHPower is about -10.15.
            CCHPower = Power + 10 * ((10 * (Math.Log10((CCHRB * (Math.Pow(10, 0.3))) / (SCHRB + (CCHRB * (Math.Pow(10, 0.3))))))));
            PowerScalingWindow.Visibility = Visibility.Collapsed;
        }

        /// <summary>
        /// NotifyPropertyChanged
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Notifies Properties changed
        /// </summary>
        /// <param name="propName">Property name</param>
        public void NotifyPropertyChanged(string propName)
        {
            if (PropertyChanged != null)
                PropertyChanged(this, new PropertyChangedEventArgs(propName));
        }
    }
}
