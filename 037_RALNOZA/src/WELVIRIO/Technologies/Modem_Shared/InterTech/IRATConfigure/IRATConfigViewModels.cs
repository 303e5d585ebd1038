/*
 * Two data classes carry the values of an IRAT configuration. IRATConfigProperties holds the
 * inputs as strings, QComboBoxViewModel selectors and a BeamPairData field, and IRATConfigOut
 * holds two error strings. Each string property keeps a private backing field, and its setter
 * stores a new value and raises PropertyChanged with the property's own name only when the value
 * differs from the stored one. The combo-box properties and the beamPairData field are plain
 * members, so assigning them raises no notification. Input properties carry Order and PropertyType
 * attributes, output properties only Order; these classes declare the values but never read them.
 */
using System;
using System.ComponentModel;
using System.Linq;
using RALNOZA.QRCT.Technologies.Cellular.Common;
using RALNOZA.QRCT.Technologies.Cellular.Controls.RFTest.Common;
using RALNOZA.QRCT.ModuleLib.Controls;
using RALNOZA.QRCT.Technologies.Cellular.Controls.RFTest;
using RALNOZA.QRCT.Technologies.Cellular.Controls;

namespace RALNOZA.QRCT.Technologies.Modem_Shared.InterTech.IRATConfigure
{
    /// <summary>
    /// Input side of the configuration. Order values run from 1 to 29 in declaration order, while
    /// PropertyType values repeat: the primary and diversity groups share one set, and the three
    /// numbered source groups share another.
    /// </summary>
    class IRATConfigProperties : INotifyPropertyChanged
    {
        /// <summary>
        /// Backing field for Action; it stays null until the setter is first called with a
        /// different value.
        /// </summary>
        private string action;
        [Order(1)]
        [PropertyType(1UL)]
        public string Action
        {
            get { return action; }
            set
            {
                // String != compares text, not references, so assigning the same text again raises
                // nothing. Assigning null over "x", or "x" over null, counts as a change and
                // notifies.
                if (action != value)
                {
                    action = value;
                    // The literal must match the property name exactly, because listeners receive
                    // only this string; renaming the property without changing the literal leaves
                    // them watching a name that no longer changes.
                    NotifyPropertyChanged("Action");
                }
            }
        }
        /// <summary>
        /// Auto-property with no backing field or notification: it starts null, and replacing the
        /// whole view model is not reported to PropertyChanged listeners.
        /// </summary>
        [Order(2)]
        [PropertyType(2UL)]
        public QComboBoxViewModel Subscriber { get; set; }

        [Order(3)]
        [PropertyType(3UL)]
        public QComboBoxViewModel Technology { get; set; }


        private string carrier;
        [Order(4)]
        [PropertyType(4UL)]
        public string Carrier
        {
            get { return carrier; }
            set
            {
                if (carrier != value)
                {
                    carrier = value;
                    NotifyPropertyChanged("Carrier");
                }
            }
        }

        private string priDevice;
        [Order(5)]
        [PropertyType(5UL)]
        public string PriDevice
        {
            get { return priDevice; }
            set
            {
                if (priDevice != value)
                {
                    priDevice = value;
                    NotifyPropertyChanged("PriDevice");
                }
            }
        }
        private string priSigPath;
        [Order(6)]
        [PropertyType(6UL)]
        public string PriSigPath
        {
            get { return priSigPath; }
            set
            {
                if (priSigPath != value)
                {
                    priSigPath = value;
                    NotifyPropertyChanged("PriSigPath");
                }
            }
        }

        private string priAntennaPath;
        [Order(7)]
        [PropertyType(7UL)]
        public string PriAntennaPath
        {
            get { return priAntennaPath; }
            set
            {
                if (priAntennaPath != value)
                {
                    priAntennaPath = value;
                    NotifyPropertyChanged("PriAntennaPath");
                }
            }
        }

        private string priPLLID;
        /// <summary>
        /// Here the two numberings part: Order continues at 8, but PropertyType jumps to 11, so the
        /// PLL ID fields have a PropertyType above that of Band (8) even though they come earlier
        /// in Order.
        /// </summary>
        [Order(8)]
        [PropertyType(11UL)]
        public string PriPLLID
        {
            get { return priPLLID; }
            set
            {
                if (priPLLID != value)
                {
                    priPLLID = value;
                    NotifyPropertyChanged("PriPLLID");
                }
            }
        }

        private string divDevice;
        /// <summary>
        /// The diversity group reuses PropertyType 5, 6, 7 and 11 from the primary group, so
        /// PropertyType alone cannot tell PriDevice from DivDevice; only Order (5–8 versus 9–12)
        /// separates them.
        /// </summary>
        [Order(9)]
        [PropertyType(5UL)]
        public string DivDevice
        {
            get { return divDevice; }
            set
            {
                if (divDevice != value)
                {
                    divDevice = value;
                    NotifyPropertyChanged("DivDevice");
                }
            }
        }
        private string divSigPath;
        [Order(10)]
        [PropertyType(6UL)]
        public string DivSigPath
        {
            get { return divSigPath; }
            set
            {
                if (divSigPath != value)
                {
                    divSigPath = value;
                    NotifyPropertyChanged("DivSigPath");
                }
            }
        }

        private string divAntennaPath;
        [Order(11)]
        [PropertyType(7UL)]
        public string DivAntennaPath
        {
            get { return divAntennaPath; }
            set
            {
                if (divAntennaPath != value)
                {
                    divAntennaPath = value;
                    NotifyPropertyChanged("DivAntennaPath");
                }
            }
        }

        private string divPLLID;
        [Order(12)]
        [PropertyType(11UL)]
        public string DivPLLID
        {
            get { return divPLLID; }
            set
            {
                if (divPLLID != value)
                {
                    divPLLID = value;
                    NotifyPropertyChanged("DivPLLID");
                }
            }
        }

        /// <summary>
        /// Auto-property like Subscriber: null until assigned, and replacing it raises no
        /// notification.
        /// </summary>
        [Order(13)]
        [PropertyType(8UL)]
        public QComboBoxViewModel Band { get; set; }

        /// <summary>
        /// Channel is held as free text, not a number, so no range or format is checked on
        /// assignment.
        /// </summary>
        private string channel;
        [Order(14)]
        [PropertyType(9UL)]
        public string Channel
        {
            get { return channel; }
            set
            {
                if (channel != value)
                {
                    channel = value;
                    NotifyPropertyChanged("Channel");
                }
            }
        }

        [Order(15)]
        [PropertyType(10UL)]
        public QComboBoxViewModel Bandwidth { get; set; }

        /// <summary>
        /// SrcSub and SrcTech take PropertyType 15 and 16; the values 12–14 and 17 are not used
        /// anywhere in this class.
        /// </summary>
        [Order(16)]
        [PropertyType(15UL)]
        public QComboBoxViewModel SrcSub { get; set; }

        [Order(17)]
        [PropertyType(16UL)]
        public QComboBoxViewModel SrcTech { get; set; }

        private string srcDevice1;
        /// <summary>
        /// The backing field is named srcDevice1, but the notification below uses the property name
        /// DEVICE_1, which is the name listeners see.
        /// </summary>
        [Order(18)]
        [PropertyType(18UL)]
        public string DEVICE_1
        {
            get { return srcDevice1; }
            set
            {
                if (srcDevice1 != value)
                {
                    srcDevice1 = value;
                    NotifyPropertyChanged("DEVICE_1");
                }
            }
        }

        private string srcSigPath1;
        [Order(19)]
        [PropertyType(19UL)]
        public string SIGPATH_1
        {
            get { return srcSigPath1; }
            set
            {
                if (srcSigPath1 != value)
                {
                    srcSigPath1 = value;
                    NotifyPropertyChanged("SIGPATH_1");
                }
            }
        }

        private string srcAntPath1;
        [Order(20)]
        [PropertyType(20UL)]
        public string ANTPATH_1
        {
            get { return srcAntPath1; }
            set
            {
                if (srcAntPath1 != value)
                {
                    srcAntPath1 = value;
                    NotifyPropertyChanged("ANTPATH_1");
                }
            }
        }

        private string srcPllId1;
        /// <summary>
        /// PLLID_1 closes the first source group (Order 18–21, PropertyType 18–21), the only group
        /// where Order and PropertyType coincide.
        /// </summary>
        [Order(21)]
        [PropertyType(21UL)]
        public string PLLID_1
        {
            get { return srcPllId1; }
            set
            {
                if (srcPllId1 != value)
                {
                    srcPllId1 = value;
                    NotifyPropertyChanged("PLLID_1");
                }
            }
        }

        private string srcDevice2;
        /// <summary>
        /// The second source group repeats PropertyType 18–21 with Order 22–25; the third does the
        /// same with Order 26–29, so the three groups differ only by Order and name suffix.
        /// </summary>
        [Order(22)]
        [PropertyType(18UL)]
        public string DEVICE_2
        {
            get { return srcDevice2; }
            set
            {
                if (srcDevice2 != value)
                {
                    srcDevice2 = value;
                    NotifyPropertyChanged("DEVICE_2");
                }
            }
        }

        private string srcSigPath2;
        [Order(23)]
        [PropertyType(19UL)]
        public string SIGPATH_2
        {
            get { return srcSigPath2; }
            set
            {
                if (srcSigPath2 != value)
                {
                    srcSigPath2 = value;
                    NotifyPropertyChanged("SIGPATH_2");
                }
            }
        }

        private string srcAntPath2;
        [Order(24)]
        [PropertyType(20UL)]
        public string ANTPATH_2
        {
            get { return srcAntPath2; }
            set
            {
                if (srcAntPath2 != value)
                {
                    srcAntPath2 = value;
                    NotifyPropertyChanged("ANTPATH_2");
                }
            }
        }

        private string srcPllId2;
        [Order(25)]
        [PropertyType(21UL)]
        public string PLLID_2
        {
            get { return srcPllId2; }
            set
            {
                if (srcPllId2 != value)
                {
                    srcPllId2 = value;
                    NotifyPropertyChanged("PLLID_2");
                }
            }
        }

        private string srcDevice3;
        [Order(26)]
        [PropertyType(18UL)]
        public string DEVICE_3
        {
            get { return srcDevice3; }
            set
            {
                if (srcDevice3 != value)
                {
                    srcDevice3 = value;
                    NotifyPropertyChanged("DEVICE_3");
                }
            }
        }

        private string srcSigPath3;
        [Order(27)]
        [PropertyType(19UL)]
        public string SIGPATH_3
        {
            get { return srcSigPath3; }
            set
            {
                if (srcSigPath3 != value)
                {
                    srcSigPath3 = value;
                    NotifyPropertyChanged("SIGPATH_3");
                }
            }
        }

        private string srcAntPath3;
        [Order(28)]
        [PropertyType(20UL)]
        public string ANTPATH_3
        {
            get { return srcAntPath3; }
            set
            {
                if (srcAntPath3 != value)
                {
                    srcAntPath3 = value;
                    NotifyPropertyChanged("ANTPATH_3");
                }
            }
        }

        private string srcPllId3;
        [Order(29)]
        [PropertyType(21UL)]
        public string PLLID_3
        {
            get { return srcPllId3; }
            set
            {
                if (srcPllId3 != value)
                {
                    srcPllId3 = value;
                    NotifyPropertyChanged("PLLID_3");
                }
            }
        }

        /// <summary>
        /// A public field rather than a property, so it carries no Order or PropertyType attributes
        /// and changes are never reported. It starts null, and readers must handle the unset case.
        /// </summary>
        public BeamPairData beamPairData = null;

        /// <summary>
        /// Raised only from the string setters in this class; the combo-box properties and
        /// beamPairData never trigger it.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// Shared by every string setter above. The null check skips the call when nobody has
        /// subscribed, since invoking an empty event would throw NullReferenceException; otherwise
        /// a fresh PropertyChangedEventArgs carrying the given name is built for each change.
        /// </summary>
        private void NotifyPropertyChanged(string propertyName)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }


    /// <summary>
    /// Module output class
    /// </summary>
    class IRATConfigOut : INotifyPropertyChanged
    {
        /// <summary>
        /// Output side: ErrorCode and ErrorCodeSpecific use the same compare-then-notify setter
        /// pattern as the input class, with Order 1 and 2 but no PropertyType attribute.
        /// </summary>
        private string errorCode;
        [Order(1)]
        public string ErrorCode
        {
            get { return errorCode; }
            set
            {
                // As on the input side, equal text is ignored, so writing the same error code
                // twice produces a single notification.
                if (errorCode != value)
                {
                    errorCode = value;
                    NotifyPropertyChanged("ErrorCode");
                }
            }
        }

        private string errorCodeSpecific;
        [Order(2)]
        public string ErrorCodeSpecific
        {
            get { return errorCodeSpecific; }
            set
            {
                if (errorCodeSpecific != value)
                {
                    errorCodeSpecific = value;
                    NotifyPropertyChanged("ErrorCodeSpecific");
                }
            }
        }

        //implement PropertyChanged (from INotifyPropertyChanged) and add the NotifyPropertyChanged private method
        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// A separate copy of the input class's helper; the event sender is this output object, so
        /// listeners subscribed to IRATConfigProperties do not see these changes.
        /// </summary>
        private void NotifyPropertyChanged(string propertyName)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }

}
