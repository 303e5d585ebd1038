/*
 * Keeps twenty-eight values, five 32-bit and twenty-three single-byte, each in a private field
 * behind a public property. Each setter stores a differing value and then raises PropertyChanged
 * with the property's name, and ignores writes of the value already held. Order attributes number
 * the properties 1 to 28 in declaration order. Init assigns fourteen defaults through the setters,
 * so listeners hear an event for each one that changes the current value; the other fourteen
 * properties keep whatever they hold, which is zero on a new instance. No property reads or
 * depends on another, so they can be set in any order.
 */
using System.ComponentModel;
using RALNOZA.QRCT.Technologies.Cellular.Common;

namespace RALNOZA.QRCT.Technologies.Cellular.HDR.NonSignaling
{
    /// <summary>
    /// Internal to its assembly because no access modifier is given. It relies on the implicit
    /// constructor, so every field starts at zero.
    /// </summary>
    class ModulateRTCHIn : INotifyPropertyChanged
    {
        byte drc_value;
        /// <summary>
        /// Order numbers run 1 to 28 with no gaps or repeats; keep the sequence unbroken when
        /// inserting a property.
        /// </summary>
        [Order(1)]
        public byte DRC_Value
        {
            get { return drc_value; }
            set
            {
                // Skipping equal values keeps the event count equal to the number of real changes;
                // writing 4 twice yields one notification, not two.
                if (drc_value != value)
                {
                    drc_value = value;
                    // Raised only after the field is updated, so a handler reading DRC_Value back
                    // sees the new value.
                    NotifyPropertyChanged("DRC_Value");
                }
            }
        }

        byte drc_covervalue;
        [Order(2)]
        public byte DRC_CoverValue
        {
            get { return drc_covervalue; }
            set
            {
                if (drc_covervalue != value)
                {
                    drc_covervalue = value;
                    NotifyPropertyChanged("DRC_CoverValue");
                }
            }
        }

        byte drc_length;
        [Order(3)]
        public byte DRC_Length
        {
            get { return drc_length; }
            set
            {
                if (drc_length != value)
                {
                    drc_length = value;
                    NotifyPropertyChanged("DRC_Length");
                }
            }
        }

        byte drc_gating;
        [Order(4)]
        public byte DRC_Gating
        {
            get { return drc_gating; }
            set
            {
                if (drc_gating != value)
                {
                    drc_gating = value;
                    NotifyPropertyChanged("DRC_Gating");
                }
            }
        }

        byte drc_chgain;
        [Order(5)]
        public byte DRC_ChGain
        {
            get { return drc_chgain; }
            set
            {
                if (drc_chgain != value)
                {
                    drc_chgain = value;
                    NotifyPropertyChanged("DRC_ChGain");
                }
            }
        }

        byte ack_chgain;
        [Order(6)]
        public byte ACK_ChGain
        {
            get { return ack_chgain; }
            set
            {
                if (ack_chgain != value)
                {
                    ack_chgain = value;
                    NotifyPropertyChanged("ACK_ChGain");
                }
            }
        }

        byte dsc_value;
        [Order(7)]
        public byte DSC_Value
        {
            get { return dsc_value; }
            set
            {
                if (dsc_value != value)
                {
                    dsc_value = value;
                    NotifyPropertyChanged("DSC_Value");
                }
            }
        }

        byte dsc_length;
        [Order(8)]
        public byte DSC_Length
        {
            get { return dsc_length; }
            set
            {
                if (dsc_length != value)
                {
                    dsc_length = value;
                    NotifyPropertyChanged("DSC_Length");
                }
            }
        }

        byte dsc_gain;
        [Order(9)]
        public byte DSC_Gain
        {
            get { return dsc_gain; }
            set
            {
                if (dsc_gain != value)
                {
                    dsc_gain = value;
                    NotifyPropertyChanged("DSC_Gain");
                }
            }
        }

        byte rpc_step;
        [Order(10)]
        public byte RPC_Step
        {
            get { return rpc_step; }
            set
            {
                if (rpc_step != value)
                {
                    rpc_step = value;
                    NotifyPropertyChanged("RPC_Step");
                }
            }
        }

        byte frameOffset;
        [Order(11)]
        public byte FrameOffset
        {
            get { return frameOffset; }
            set 
            {
                if (frameOffset != value)
                {
                    frameOffset = value;
                    NotifyPropertyChanged("FrameOffset");
                }
            }
        }

        /// <summary>
        /// RPC_Enable, like the other byte properties, accepts any value from 0 to 255, not just 0
        /// and 1; nothing here restricts it to a narrower range.
        /// </summary>
        byte rpc_enable;
        [Order(12)]
        public byte RPC_Enable
        {
            get { return rpc_enable; }
            set
            {
                if (rpc_enable != value)
                {
                    rpc_enable = value;
                    NotifyPropertyChanged("RPC_Enable");
                }
            }
        }

        /// <summary>
        /// The five 32-bit properties accept any uint value; there is no link between RTC_TxPattern
        /// and the LCM halves below.
        /// </summary>
        uint rtc_txpattern;
        [Order(13)]
        public uint RTC_TxPattern
        {
            get { return rtc_txpattern; }
            set
            {
                if (rtc_txpattern != value)
                {
                    rtc_txpattern = value;
                    NotifyPropertyChanged("RTC_TxPattern");
                }
            }
        }        
        
        uint lcm_i_chan_hi;
        [Order(14)]
        public uint LCM_I_CHAN_HI
        {
            get { return lcm_i_chan_hi; }
            set
            {
                if (lcm_i_chan_hi != value)
                {
                    lcm_i_chan_hi = value;
                    NotifyPropertyChanged("LCM_I_CHAN_HI");
                }
            }
        }

        uint lcm_i_chan_low;
        [Order(15)]
        public uint LCM_I_CHAN_LOW
        {
            get { return lcm_i_chan_low; }
            set
            {
                if (lcm_i_chan_low != value)
                {
                    lcm_i_chan_low = value;
                    NotifyPropertyChanged("LCM_I_CHAN_LOW");
                }
            }
        }

        uint lcm_q_chan_hi;
        [Order(16)]
        public uint LCM_Q_CHAN_HI
        {
            get { return lcm_q_chan_hi; }
            set
            {
                if (lcm_q_chan_hi != value)
                {
                    lcm_q_chan_hi = value;
                    NotifyPropertyChanged("LCM_Q_CHAN_HI");
                }
            }
        }

        uint lcm_q_chan_low;
        [Order(17)]
        public uint LCM_Q_CHAN_LOW
        {
            get { return lcm_q_chan_low; }
            set
            {
                if (lcm_q_chan_low != value)
                {
                    lcm_q_chan_low = value;
                    NotifyPropertyChanged("LCM_Q_CHAN_LOW");
                }
            }
        }

        byte rri_payload;
        [Order(18)]
        public byte RRI_Payload
        {
            get { return rri_payload; }
            set
            {
                if (rri_payload != value)
                {
                    rri_payload = value;
                    NotifyPropertyChanged("RRI_Payload");
                }
            }
        }

        byte hiCapLoLatency;
        [Order(19)]
        public byte HiCapLoLatency
        {
            get { return hiCapLoLatency; }
            set
            {
                if (hiCapLoLatency != value)
                {
                    hiCapLoLatency = value;
                    NotifyPropertyChanged("HiCapLoLatency");
                }
            }
        }

        /// <summary>
        /// GainTransitionPoint, the T2P pair and the RRICH pair below are separate properties with
        /// no cross-check; nothing ensures a pre-transition value relates to its post-transition
        /// counterpart.
        /// </summary>
        byte gainTransitionPoint;
        [Order(20)]
        public byte GainTransitionPoint
        {
            get { return gainTransitionPoint; }
            set
            {
                if (gainTransitionPoint != value)
                {
                    gainTransitionPoint = value;
                    NotifyPropertyChanged("GainTransitionPoint");
                }
            }
        }

        byte t2p_pretransition;
        [Order(21)]
        public byte T2P_PreTransition
        {
            get { return t2p_pretransition; }
            set
            {
                if (t2p_pretransition != value)
                {
                    t2p_pretransition = value;
                    NotifyPropertyChanged("T2P_PreTransition");
                }
            }
        }

        byte t2p_posttransition;
        [Order(22)]
        public byte T2P_PostTransition
        {
            get { return t2p_posttransition; }
            set
            {
                if (t2p_posttransition != value)
                {
                    t2p_posttransition = value;
                    NotifyPropertyChanged("T2P_PostTransition");
                }
            }
        }

        byte arq_mode;
        [Order(23)]
        public byte ARQ_Mode
        {
            get { return arq_mode; }
            set
            {
                if (arq_mode != value)
                {
                    arq_mode = value;
                    NotifyPropertyChanged("ARQ_Mode");
                }
            }
        }

        byte auxPilotMinPayload;
        [Order(24)]
        public byte AuxPilotMinPayload
        {
            get { return auxPilotMinPayload; }
            set
            {
                if (auxPilotMinPayload != value)
                {
                    auxPilotMinPayload = value;
                    NotifyPropertyChanged("AuxPilotMinPayload");
                }
            }
        }

        byte auxPilotChanGain;
        [Order(25)]
        public byte AuxPilotChanGain
        {
            get { return auxPilotChanGain; }
            set
            {
                if (auxPilotChanGain != value)
                {
                    auxPilotChanGain = value;
                    NotifyPropertyChanged("AuxPilotChanGain");
                }
            }
        }

        byte rrich_gainpretransition;
        [Order(26)]
        public byte RRICH_GainPreTransition
        {
            get { return rrich_gainpretransition; }
            set
            {
                if (rrich_gainpretransition != value)
                {
                    rrich_gainpretransition = value;
                    NotifyPropertyChanged("RRICH_GainPreTransition");
                }
            }
        }

        byte rrich_gainposttransition;
        [Order(27)]
        public byte RRICH_GainPostTransition
        {
            get { return rrich_gainposttransition; }
            set
            {
                if (rrich_gainposttransition != value)
                {
                    rrich_gainposttransition = value;
                    NotifyPropertyChanged("RRICH_GainPostTransition");
                }
            }
        }

        /// <summary>
        /// AckMode is separate from ARQ_Mode above; each has its own field and event, and setting
        /// one leaves the other unchanged.
        /// </summary>
        byte ackMode;
        [Order(28)]
        public byte AckMode
        {
            get { return ackMode; }
            set
            {
                if (ackMode != value)
                {
                    ackMode = value;
                    NotifyPropertyChanged("AckMode");
                }
            }
        }                                                                        

        /// <summary>
        /// Writes fourteen defaults through the setters in the order listed, and each changed value
        /// fires its event immediately. A handler running during Init can therefore see some
        /// defaults applied and others not yet; for example, when the DRC_Value event fires,
        /// DRC_CoverValue may still hold its old value. Fourteen properties, DRC_Length and AckMode
        /// among them, are left untouched.
        /// </summary>
        public void Init()
        {            
            DRC_Value = 4;
            DRC_CoverValue = 1;            
            DSC_Value = 1;
            ACK_ChGain = 6;
            DSC_Length = 1;
            // A uint literal written in hex; assigning it through the setter fires RTC_TxPattern's
            // event unless the field already holds this exact value.
            RTC_TxPattern = 0xAAAAAAAA;
            // On a new instance these four zero writes match the values already held and raise no
            // events; they only reset and notify when the halves were changed earlier.
            LCM_I_CHAN_HI = 0;
            LCM_I_CHAN_LOW = 0;
            LCM_Q_CHAN_HI = 0;
            LCM_Q_CHAN_LOW = 0;
            RRI_Payload = 3;
            GainTransitionPoint = 3;
            AuxPilotMinPayload = 1;
            AuxPilotChanGain = 6;
        }

        /// <summary>
        /// Handlers run synchronously inside the setter that raised them, on the thread that made
        /// the assignment.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;
        private void NotifyPropertyChanged(string propertyName)
        {
            // Null when nothing is subscribed; the check avoids a NullReferenceException in that
            // case.
            if (PropertyChanged != null)
            {
                // Sender is this instance, letting one handler serve several ModulateRTCHIn
                // objects and tell them apart.
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }        
    }
}
