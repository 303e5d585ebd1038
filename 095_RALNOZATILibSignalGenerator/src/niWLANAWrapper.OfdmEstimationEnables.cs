namespace RALNOZA.TILib.SignalGenerator
{
    /// <summary>
    /// NI WLAN wrapper dll functions are added to this class
    /// </summary>
    public partial class niWLANAWrapper : NIWrapper
    {
        /// <summary>
        /// Enables the transmitter to transmit A-MPDUs and MPDUs,  as defined in IEEE Std 802.11ac-2013, Section 8.6 if set to Yes or enables the transmitter to transmit MPDUs as defined in IEEE Std 802.11-2012 If set to No.
        /// </summary>
        /// <param name="channelString">Specifies a comma-delimited string of the channel(s) to configure.  The default value is "".</param>
        /// <param name="value">Specifies if the transmitter transmit A-MPDUs for IEEE 802.11ac. The default value is 0.</param>
        public int Set80211AcAmpduEnabled(string channelString, int value)
        {
            // Arguments go to the wrapper by position, so the array order must match the wrapper
            // method's parameter list.
            int retVal = 0;
            object[] parameters;
            object[] parametersdouble =
            { 
                channelString,
                value
            };
            parameters = parametersdouble;
            // Late-bound call by name: the string must match the wrapper method exactly, and the
            // result must be a boxed int or this cast throws.
            retVal = (int)wrapperType.InvokeMember("Set80211AcAmpduEnabled", System.Reflection.BindingFlags.InvokeMethod, null,
            wrapperObject, parameters);

            return (retVal);
        }

        /// <summary>
        /// Indicates whether to enable frequency offset estimation.
        /// </summary>
        /// <param name="channelString">Specifies a comma-delimited string of the channel(s) to configure.  The default value is "".</param>
        /// <param name="value">Value of wlanConfigureOFDMDemodCarrierFrequencyOffsetEstimationEnabled</param>
        /// <returns>The return value is an IVI-defined error code for failure or a WLAN-specific warning for success</returns>
        public int GetOFDMDemodCarrierFrequencyOffsetEstimationEnabled(string channelString, out int value)
        {
            int retVal = 0;
            // An out parameter must be assigned before it is read, and its value fills the
            // placeholder slot in the array below.
            value = 0;
            object[] parameters;
            // The value sits at index 1 so that InvokeMember can write the wrapper's by-ref result
            // back into that array slot.
            object[] parametersdouble =
            { 
                channelString,
                value
            };
            parameters = parametersdouble;
            retVal = (int)wrapperType.InvokeMember("GetOFDMDemodCarrierFrequencyOffsetEstimationEnabled", System.Reflection.BindingFlags.InvokeMethod, null,
            wrapperObject, parameters);
            // Read back after the call from the same array passed to InvokeMember; the unboxing
            // cast throws if the wrapper stores anything but an int.
            value = (int)(parameters[1]);
            // The status code is passed through unchanged; callers must check it, because no
            // exception is raised on an error code.
            return (retVal);
        }

        /// <summary>
        /// Enables frequency offset estimation.
        /// </summary>
        /// <param name="channelString">Specifies a comma-delimited string of the channel(s) to configure.  The default value is "".</param>
        /// <param name="value">Value of wlanConfigureOFDMDemodCarrierFrequencyOffsetEstimationEnabled</param>
        /// <returns>The return value is an IVI-defined error code for failure or a WLAN-specific warning for success</returns>
        public int SetOFDMDemodCarrierFrequencyOffsetEstimationEnabled(string channelString, int value)
        {
            int retVal = 0;
            object[] parameters;
            object[] parametersList =
            { 
                channelString,
                value
            };
            parameters = parametersList;
            retVal = (int)wrapperType.InvokeMember("SetOFDMDemodCarrierFrequencyOffsetEstimationEnabled", System.Reflection.BindingFlags.InvokeMethod, null,
            wrapperObject, parameters);

            return (retVal);
        }

        /// <summary>
        /// Indicates whether to enable sample clock offset estimation.
        /// </summary>
        /// <param name="channelString">Specifies a comma-delimited string of the channel(s) to configure.  The default value is "".</param>
        /// <param name="value">Value of wlanConfigureOFDMDemodSampleClockOffsetEstimationEnabled</param>
        /// <returns>The return value is an IVI-defined error code for failure or a WLAN-specific warning for success</returns>
        public int GetOFDMDemodSampleClockOffsetEstimationEnabled(string channelString, out int value)
        {
            int retVal = 0;
            value = 0;
            object[] parameters;
            object[] parametersList =
            { 
                channelString,
                value
            };
            parameters = parametersList;
            retVal = (int)wrapperType.InvokeMember("GetOFDMDemodSampleClockOffsetEstimationEnabled", System.Reflection.BindingFlags.InvokeMethod, null,
            wrapperObject, parameters);
            // As in the other getters, the by-ref result comes back through parameters[1], not
            // through the local copy.
            value = (int)(parameters[1]);
            return (retVal);
        }

        /// <summary>
        /// Enables sample clock offset estimation.
        /// </summary>
        /// <param name="channelString">Specifies a comma-delimited string of the channel(s) to configure.  The default value is "".</param>
        /// <param name="value">Value of wlanConfigureOFDMDemodSampleClockOffsetEstimationEnabled</param>
        /// <returns>The return value is an IVI-defined error code for failure or a WLAN-specific warning for success</returns>
        public int SetOFDMDemodSampleClockOffsetEstimationEnabled(string channelString, int value)
        {
            int retVal = 0;
            object[] parameters;
            object[] parametersList =
            { 
                channelString,
                value
            };
            parameters = parametersList;
            retVal = (int)wrapperType.InvokeMember("SetOFDMDemodSampleClockOffsetEstimationEnabled", System.Reflection.BindingFlags.InvokeMethod, null,
            wrapperObject, parameters);

            return (retVal);
        }

        /// <summary>
        /// Indicates whether to enable IQ gain imbalance estimation.
        /// </summary>
        /// <param name="channelString">Specifies a comma-delimited string of the channel(s) to configure.  The default value is "".</param>
        /// <param name="value">Value of wlanConfigureOFDMDemodIQGainImbalanceEstimationEnabled</param>
        /// <returns>The return value is an IVI-defined error code for failure or a WLAN-specific warning for success</returns>
        public int GetOFDMDemodIQGainImbalanceEstimationEnabled(string channelString, out int value)
        {
            int retVal = 0;
            value = 0;
            object[] parameters;
            object[] parametersList =
            { 
                channelString,
                value
            };
            parameters = parametersList;
            retVal = (int)wrapperType.InvokeMember("GetOFDMDemodIQGainImbalanceEstimationEnabled", System.Reflection.BindingFlags.InvokeMethod, null,
            wrapperObject, parameters);
            // The wrapper's written-back value is unboxed from the array slot; the initial 0
            // remains only if the wrapper leaves the slot unchanged.
            value = (int)(parameters[1]);
            return (retVal);
        }

        /// <summary>
        /// Enables IQ gain imbalance estimation.
        /// </summary>
        /// <param name="channelString">Specifies a comma-delimited string of the channel(s) to configure.  The default value is "".</param>
        /// <param name="value">Value of wlanConfigureOFDMDemodIQGainImbalanceEstimationEnabled</param>
        /// <returns>The return value is an IVI-defined error code for failure or a WLAN-specific warning for success</returns>
        public int SetOFDMDemodIQGainImbalanceEstimationEnabled(string channelString, int value)
        {
            int retVal = 0;
            object[] parameters;
            object[] parametersList =
            { 
                channelString,
                value
            };
            parameters = parametersList;
            retVal = (int)wrapperType.InvokeMember("SetOFDMDemodIQGainImbalanceEstimationEnabled", System.Reflection.BindingFlags.InvokeMethod, null,
            wrapperObject, parameters);

            return (retVal);
        }

        /// <summary>
        /// Indicates whether to enable I/Q quadrature skew estimation.
        /// </summary>
        /// <param name="channelString">Specifies a comma-delimited string of the channel(s) to configure.  The default value is "".</param>
        /// <param name="value">Value of wlanConfigureOFDMDemodQuadratureSkewEstimationEnabled</param>
        /// <returns>The return value is an IVI-defined error code for failure or a WLAN-specific warning for success</returns>
        public int GetOFDMDemodQuadratureSkewEstimationEnabled(string channelString, out int value)
        {
            int retVal = 0;
            value = 0;
            object[] parameters;
            object[] parametersList =
            { 
                channelString,
                value
            };
            parameters = parametersList;
            retVal = (int)wrapperType.InvokeMember("GetOFDMDemodQuadratureSkewEstimationEnabled", System.Reflection.BindingFlags.InvokeMethod, null,
            wrapperObject, parameters);
            // Same write-back rule: read the result from the array after InvokeMember, never from
            // the original local.
            value = (int)(parameters[1]);
            return (retVal);

        }
    }
}
