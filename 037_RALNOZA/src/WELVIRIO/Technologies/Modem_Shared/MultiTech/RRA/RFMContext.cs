/*
 * Holds the text for one RF module's configuration: device, signal path, antenna path and number,
 * PLL, NB and lane identifiers, and filter type. Each property carries a PropertyType attribute
 * holding a DaqID member cast to UInt64, which ties it to a radio configuration property. The
 * seven field-backed setters compare the new string with the stored one and call
 * NotifyPropertyChanged only when they differ. Init puts the placeholder "---" into those seven
 * values.
 */
using System;
namespace RALNOZA.QRCT.Technologies.Modem_Shared.MultiTech.RRA
{
    using System.ComponentModel;
    using PropertyType = Constants.RadioConfigure.PropertyType;
    using Property = System.UInt64;
    public class RFMContext: INotifyPropertyChanged
    {
        private String rfmDevice;
        private String signalPath;
        private String antennaPath;
        private String antennaNumber;
        private String pllID;
        private String nbID;
        private String laneID;

        /// <summary>
        /// The attribute argument is the DaqID member converted to UInt64, through the Property
        /// alias declared above.
        /// </summary>
        [PropertyType((Property)DaqID.RF_Device_ID)]
        public String RfmDevice
        {
            get { return rfmDevice; }
            set
            {
                // String inequality compares contents, so setting equal text from another string
                // instance raises no event. Going from null to "---" does count as a change.
                if(rfmDevice!=value)
                {
                    rfmDevice = value;
                    // The name passed must match the property name exactly, or listeners keyed on
                    // "RfmDevice" will not see the update.
                    NotifyPropertyChanged("RfmDevice");
                }
            }
        }

        [PropertyType((Property)DaqID.Signal_Path_ID)]
        public String SignalPath
        {
            get { return signalPath; }
            set
            {
                if (signalPath != value)
                {
                    signalPath = value;
                    NotifyPropertyChanged("SignalPath");
                }
            }
        }

        [PropertyType((Property)DaqID.Antenna_Path_ID)]
        public String AntennaPath
        {
            get { return antennaPath; }
            set
            {
                if (antennaPath != value)
                {
                    antennaPath = value;
                    NotifyPropertyChanged("AntennaPath");
                }
            }
        }

        [PropertyType((Property)DaqID.Antenna_Number)]
        public String AntennaNumber
        {
            get { return antennaNumber; }
            set
            {
                if (antennaNumber != value)
                {
                    antennaNumber = value;
                    NotifyPropertyChanged("AntennaNumber");
                }
            }
        }

        [PropertyType((Property)DaqID.PLL_ID)]
        public String PLLID
        {
            get { return pllID; }
            set
            {
                if (pllID != value)
                {
                    pllID = value;
                    NotifyPropertyChanged("PLLID");
                }
            }
        }

        [PropertyType((Property)DaqID.NBIoT_Primary_ID)]
        public String NBID
        {
            get { return nbID; }
            set
            {
                if (nbID != value)
                {
                    nbID = value;
                    NotifyPropertyChanged("NBID");
                }
            }
        }

        [PropertyType((Property)DaqID.Lane_Primary_ID)]
        public String LaneID
        {
            get { return laneID; }
            set
            {
                if (laneID != value)
                {
                    laneID = value;
                    NotifyPropertyChanged("LaneID");
                }
            }
        }


        /// <summary>
        /// This is an auto-property with no backing field of its own, so setting it raises no
        /// PropertyChanged, and Init leaves it unchanged.
        /// </summary>
        [PropertyType((Property)DaqID.Path_Filter_Type)]
        public String PathFilterType
        {
            get;
            set;
        }



        /// <summary>
        /// The first five assignments go through the setters, so each raises an event only if its
        /// value was not already "---". The last two write the fields directly and raise nothing.
        /// </summary>
        public void Init()
        {
            RfmDevice = "---";
            SignalPath = "---";
            AntennaPath = "---";
            AntennaNumber = "---";
            PLLID = "---";
            nbID = "---";
            laneID = "---";
        }


        public event PropertyChangedEventHandler PropertyChanged;


        private void NotifyPropertyChanged(String propertyName)
        {
            // With no subscribers the event is null, and the change is simply not announced.
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
