/*
 * Forwards WLAN analysis calls (attribute reads and writes, RFSA configuration and measurement,
 * trace retrieval, configuration files and channel conversion) to a toolkit object reached only
 * through reflection. Each method except ResetSession packs its arguments into an object array in
 * the target's parameter order, calls InvokeMember by method name on the shared wrapperType and
 * wrapperObject fields, and returns the Int32 the target returns. Value-type outputs live as boxed
 * entries in that array, so after the call each out parameter is read back from its slot index,
 * while caller arrays travel as references and receive data in place. Methods taking
 * niWLANAPropertiesMirror first map it onto the toolkit enum by member name through the shared
 * assembly field.
 */
using RALNOZA.TILib.SignalGenerator;
using System;
using System.Runtime.InteropServices;
using System.Reflection;

namespace RALNOZA.TILib.WCNTester
{
    public partial class niWLANAWrapper : NIWrapper
    {
        #region methods

        #region Get Methods

        /// <summary>
        /// Reads one Int32 attribute for the channel string. attributeID is converted by member
        /// name, so a mirror member named P reaches the toolkit member named P whatever numeric
        /// value either enum gives it; a name with no match in the toolkit enum makes Enum.Parse
        /// throw before any toolkit call is made.
        /// </summary>
        public Int32 GetScalarAttributeI32(string channelString, niWLANAPropertiesMirror attributeID, out Int32 attributeValue)
        {
            Int32 retValue = 0;

            // Parsing attributeID to enum
            Type enum_type = assembly.GetType("NationalInstruments.RFToolkits.Interop.niWLANAProperties");

            // Enum.Parse here is case-sensitive and yields a boxed toolkit enum value, which is
            // what lets the binder match the target's typed enum parameter.
            object thedrenum = Enum.Parse(enum_type, attributeID.ToString());
            attributeValue = 0;

            // attributeValue enters as a boxed copy of 0; the call cannot change the local
            // variable itself, only slot 2 of this array, which is why the value is copied back
            // after the call.
            object[] parameters = new object[] { channelString, thedrenum, attributeValue };
            // The cast unboxes the returned object, so a target returning any type other than int
            // throws InvalidCastException; an exception thrown inside the target reaches the
            // caller wrapped in TargetInvocationException.
            retValue = (int)wrapperType.InvokeMember("GetScalarAttributeI32", BindingFlags.InvokeMethod, null, wrapperObject, parameters);

            // Marshalling values to out parameters
            attributeValue = (Int32)parameters[2];
            return retValue;
        }

        /// <summary>
        /// Fetches spectral mask data into two caller arrays, spectralMask and spectrum, with
        /// dataArraySize as their stated capacity; f0, df and the element count come back as out
        /// values.
        /// </summary>
        public Int32 GetSpectralMask(string channelString, out double f0, out double df, double[] spectralMask, double[] spectrum, int dataArraySize, out int actualNumDataArrayElements)
        {
            Int32 retValue = 0;

            f0 = 0;
            df = 0;
            actualNumDataArrayElements = 0;

            // Slot order must match the toolkit signature exactly: 0 channel, 1 f0, 2 df, 3 mask,
            // 4 spectrum, 5 capacity, 6 count. Shifting an entry would bind the wrong argument or
            // fail binding, and the read-back indices below would then point at the wrong values.
            object[] parameters = new Object[] { channelString, f0, df, spectralMask, spectrum, dataArraySize, actualNumDataArrayElements };
            retValue = (Int32)wrapperType.InvokeMember("GetSpectralMask", BindingFlags.InvokeMethod, null, this.wrapperObject, parameters);

            // Marshalling values to out parameters
            f0 = (double)parameters[1];
            df = (double)parameters[2];
            actualNumDataArrayElements = (int)parameters[6];
            return retValue;
        }
        /// <summary>
        /// Reads a double-array attribute into the caller's data buffer, with dataArraySize as its
        /// stated capacity; the element count the toolkit reports comes back in
        /// actualNumDataArrayElements from slot 4.
        /// </summary>
        public Int32 GetVectorAttributeF64(string channelString, niWLANAPropertiesMirror attributeID, double[] data, int dataArraySize, out int actualNumDataArrayElements)
        {
            Int32 retValue = 0;

            // Parsing attributeID to enum
            Type enum_type = assembly.GetType("NationalInstruments.RFToolkits.Interop.niWLANAProperties");

            object thedrenum = Enum.Parse(enum_type, attributeID.ToString());

            actualNumDataArrayElements = 0;
            // data is the caller's own array object, so values written into it are visible to the
            // caller with no copy back; only the boxed count in slot 4 needs reading afterwards.
            object[] parameters = new Object[] { channelString, thedrenum, data, dataArraySize, actualNumDataArrayElements };
            retValue = (int)wrapperType.InvokeMember("GetVectorAttributeF64", BindingFlags.InvokeMethod, null, wrapperObject, parameters);

            // Marshalling values to out parameters
            actualNumDataArrayElements = (int)parameters[4];
            return retValue;

        }

        #endregion

        /// <summary>
        /// Calls the parameterless ResetSession on the toolkit object and returns its Int32.
        /// </summary>
        public Int32 ResetSession()
        {
            Int32 retValue = 0;

            // A null argument list makes InvokeMember look for a member taking no arguments.
            object[] parameters = null;
            retValue = (int)wrapperType.InvokeMember("ResetSession", BindingFlags.InvokeMethod, null, this.wrapperObject, parameters);

            return retValue;

        }

        /// <summary>
        /// Overload carrying carrierFrequency; its seven arguments place resultantReferenceLevel in
        /// slot 6. Reflection picks the target overload from argument count and types, so this and
        /// the six-argument form below reach different toolkit signatures under the same name.
        /// </summary>
        public Int32 RFSAAutoLevel(HandleRef rFSASession, string hardwareChannelString, double carrierFrequency, double bandwidth, double measurementInterval, int maxNumberofIterations, out double resultantReferenceLevel)
        {
            Int32 retValue = 0;

            resultantReferenceLevel = 0;
            object[] parameters = new Object[] { rFSASession, hardwareChannelString, carrierFrequency, bandwidth, measurementInterval, maxNumberofIterations, resultantReferenceLevel };

            retValue = (Int32)wrapperType.InvokeMember("RFSAAutoLevel", BindingFlags.InvokeMethod, null, this.wrapperObject, parameters);

            // Marshalling values to out parameters
            resultantReferenceLevel = (double)parameters[6];
            return retValue;
        }

        /// <summary>
        /// Form without carrierFrequency, so the output sits one slot earlier, in slot 5 of a
        /// six-entry array; reading slot 6 here would be out of range.
        /// </summary>
        public Int32 RFSAAutoLevel(HandleRef rFSASession, string hardwareChannelString, double bandwidth, double measurementInterval, int maxNumberofIterations, out double resultantReferenceLevel)
        {
            Int32 retValue = 0;

            resultantReferenceLevel = 0;
            object[] parameters = new Object[] { rFSASession, hardwareChannelString, bandwidth, measurementInterval, maxNumberofIterations, resultantReferenceLevel };

            retValue = (Int32)wrapperType.InvokeMember("RFSAAutoLevel", BindingFlags.InvokeMethod, null, this.wrapperObject, parameters);

            // Marshalling values to out parameters
            resultantReferenceLevel = (double)parameters[5];
            return retValue;
        }

        /// <summary>
        /// Forwards the WLAN channel string, the RFSA session handle and the hardware channel
        /// string; no outputs are read back, only the returned Int32.
        /// </summary>
        public Int32 RFSAAutoRange(string wLANChannelString, HandleRef rFSASession, string hardwareChannelString)
        {
            Int32 retValue = 0;
            object[] parameters = new Object[] { wLANChannelString, rFSASession, hardwareChannelString };
            retValue = (Int32)wrapperType.InvokeMember("RFSAAutoRange", BindingFlags.InvokeMethod, null, this.wrapperObject, parameters);

            return retValue;
        }


        /// <summary>
        /// Passes resetHardware as an int flag and returns samplesPerRecord from slot 4 as a long.
        /// </summary>
        public Int32 RFSAConfigure(string wLANChannelString, HandleRef rFSASession, string hardwareChannelString, int resetHardware, out long samplesPerRecord)
        {
            Int32 retValue = 0;
            samplesPerRecord=0;
            // samplesPerRecord is boxed as a long 0, and the unboxing cast after the call only
            // succeeds if slot 4 still holds a long; an int in that slot would throw
            // InvalidCastException.
            object[] parameters = new Object[] { wLANChannelString, rFSASession, hardwareChannelString, resetHardware,samplesPerRecord };
            retValue = (Int32)wrapperType.InvokeMember("RFSAConfigure", BindingFlags.InvokeMethod, null, this.wrapperObject, parameters);

            //marshalling values to out values
            samplesPerRecord = (long)parameters[4];
            return retValue;
        }


        /// <summary>
        /// Runs a measurement on one RFSA session with the given timeout; nothing is read back
        /// besides the returned Int32.
        /// </summary>
        public Int32 RFSAMeasure(HandleRef rFSASession, string hardwareChannelString, double timeout)
        {
            Int32 retValue = 0;
            object[] parameters = new Object[] { rFSASession, hardwareChannelString, timeout };
            retValue = (Int32)wrapperType.InvokeMember("RFSAMeasure", BindingFlags.InvokeMethod, null, this.wrapperObject, parameters);

            return retValue;
        }

        /// <summary>
        /// MIMO form: the session handles and hardware channel strings go as whole arrays, and
        /// numberofRxChains is passed as given, with no check here against the array lengths.
        /// </summary>
        public Int32 RFSAMIMOMeasure(HandleRef[] rFSASessions, string[] hardwareChannelStrings, int numberofRxChains, double timeout)
        {
            Int32 retValue = 0;

            object[] parameters = new Object[] { rFSASessions, hardwareChannelStrings, numberofRxChains, timeout };
            retValue = (Int32)wrapperType.InvokeMember("RFSAMIMOMeasure", BindingFlags.InvokeMethod, null, this.wrapperObject, parameters);
            return retValue;
        }

        /// <summary>
        /// Reads a gated power spectrum into powerSpectrum, with powerSpectrumArraySize as its
        /// capacity; f0, df and the element count are copied back from slots 4, 5 and 8 of the
        /// nine-entry argument list.
        /// </summary>
        public Int32 RFSAReadGatedPowerSpectrum(string wLANChannelString, HandleRef rFSASession, string hardwareChannelString, double timeout, out double f0, out double df, double[] powerSpectrum, int powerSpectrumArraySize, out int actualNumPowerSpectrumElement)
        {
            Int32 retValue = 0;
            f0 = 0;
            df = 0;
            actualNumPowerSpectrumElement = 0;
            object[] parameters = new Object[] { wLANChannelString, rFSASession, hardwareChannelString, timeout, f0, df, powerSpectrum, powerSpectrumArraySize, actualNumPowerSpectrumElement };

            retValue = (Int32)wrapperType.InvokeMember("RFSAReadGatedPowerSpectrum", BindingFlags.InvokeMethod, null, this.wrapperObject, parameters);

            //marshal
            f0 = (double)parameters[4];
            df = (double)parameters[5];
            actualNumPowerSpectrumElement = (int)parameters[8];

            return retValue;
        }

        /// <summary>
        /// Unlike the single-chain read, f0 and df are caller arrays here and receive data in
        /// place, so only actualNumSamplesInEachSpec in slot 9 needs copying back after the call.
        /// </summary>
        public Int32 RFSAReadMIMOGatedPowerSpectrum(string wLANChannelStrings, HandleRef[] rFSASessions, string hwChannelStrings, double timeout, double[] f0, double[] df, double[] powerSpectra, int numberofRxChains, int individualSpectrumSize, out int actualNumSamplesInEachSpec)
        {
            Int32 retValue = 0;
            actualNumSamplesInEachSpec = 0;

            // powerSpectra is one flat caller array; numberofRxChains and individualSpectrumSize
            // are passed beside it as given, with no size check in this method.
            object[] parameters = new Object[] { wLANChannelStrings, rFSASessions, hwChannelStrings, timeout, f0, df, powerSpectra, numberofRxChains, individualSpectrumSize, actualNumSamplesInEachSpec };

            retValue = (Int32)wrapperType.InvokeMember("RFSAReadMIMOGatedPowerSpectrum", BindingFlags.InvokeMethod, null, this.wrapperObject, parameters);

            //marshal
            actualNumSamplesInEachSpec = (int)parameters[9];

            return retValue;
        }

        /// <summary>
        /// Passes measurement as a boxed uint, which is the type the binder matches against the
        /// target parameter; SelectMeasurementsWithTraces below passes an int instead.
        /// </summary>
        public Int32 SelectMeasurements(uint measurement)
        {
            Int32 retValue = 0;

            object[] parameters = new Object[] { measurement };
            retValue = (Int32)wrapperType.InvokeMember("SelectMeasurements", BindingFlags.InvokeMethod, null, this.wrapperObject, parameters);

            return retValue;
        }

        /// <summary>
        /// Passes only the RFSA session and hardware channel string; no detection result is read
        /// back here, just the returned Int32.
        /// </summary>
        public Int32 AutoDetectionOfStandard(HandleRef rfsaSession, string hwChannelString)
        {
            Int32 retValue = 0;

            object[] parameters = new Object[] { rfsaSession, hwChannelString };
            retValue = (Int32)wrapperType.InvokeMember("AutoDetectionOfStandard", BindingFlags.InvokeMethod, null, this.wrapperObject, parameters);

            return retValue;
        }

        /// <summary>
        /// Sets acquisitionLength on the channel string; this and each setter after it build a
        /// two-slot array of channel string and value and read nothing back.
        /// </summary>
        public Int32 SetAcquisitionLength(string channelString, double acquisitionLength)
        {
            Int32 retValue = 0;

            object[] parameters = new Object[] { channelString, acquisitionLength };
            retValue = (Int32)wrapperType.InvokeMember("SetAcquisitionLength", BindingFlags.InvokeMethod, null, this.wrapperObject, parameters);

            return retValue;
        }

        /// <summary>
        /// carrierFrequency is boxed as a double, and that boxed type is what the binder matches to
        /// the target parameter.
        /// </summary>
        public Int32 SetCarrierFrequency(string channelString, double carrierFrequency)
        {
            Int32 retValue = 0;

            object[] parameters = new Object[] { channelString, carrierFrequency };
            retValue = (Int32)wrapperType.InvokeMember("SetCarrierFrequency", BindingFlags.InvokeMethod, null, this.wrapperObject, parameters);

            return retValue;
        }

        /// <summary>
        /// channelBandwidth goes through unchanged as a double alongside the channel string.
        /// </summary>
        public Int32 SetChannelBandwidth(string channelString, double channelBandwidth)
        {
            Int32 retValue = 0;

            object[] parameters = new Object[] { channelString, channelBandwidth };
            retValue = (Int32)wrapperType.InvokeMember("SetChannelBandwidth", BindingFlags.InvokeMethod, null, this.wrapperObject, parameters);

            return retValue;
        }

        /// <summary>
        /// enabled is an int, not a bool, and is passed through as given.
        /// </summary>
        public Int32 SetDSSSDemodEnabled(string channelString, int enabled)
        {
            Int32 retValue = 0;

            object[] parameters = new Object[] { channelString, enabled };
            retValue = (Int32)wrapperType.InvokeMember("SetDSSSDemodEnabled", BindingFlags.InvokeMethod, null, this.wrapperObject, parameters);

            return retValue;
        }

        /// <summary>
        /// numberofAverages is passed as given; no range check happens in this method, so zero or
        /// negative counts reach the toolkit unchanged.
        /// </summary>
        public Int32 SetDSSSDemodNumberOfAverages(string channelString, int numberofAverages)
        {
            Int32 retValue = 0;

            object[] parameters = new Object[] { channelString, numberofAverages };
            retValue = (Int32)wrapperType.InvokeMember("SetDSSSDemodNumberOfAverages", BindingFlags.InvokeMethod, null, this.wrapperObject, parameters);

            return retValue;
        }

        /// <summary>
        /// Same int flag pattern as SetDSSSDemodEnabled, aimed at the power ramp measurement.
        /// </summary>
        public Int32 SetDSSSPowerRampMeasurementEnabled(string channelString, int enabled)
        {
            Int32 retValue = 0;
            object[] parameters = new Object[] { channelString, enabled };
            retValue = (Int32)wrapperType.InvokeMember("SetDSSSPowerRampMeasurementEnabled", BindingFlags.InvokeMethod, null, this.wrapperObject, parameters);

            return retValue;
        }

        /// <summary>
        /// Average count for the power ramp measurement, forwarded unchecked like the other average
        /// setters.
        /// </summary>
        public Int32 SetDSSSPowerRampMeasurementNumberOfAverages(string channelString, int numberofAverages)
        {
            Int32 retValue = 0;
            object[] parameters = new Object[] { channelString, numberofAverages };
            retValue = (Int32)wrapperType.InvokeMember("SetDSSSPowerRampMeasurementNumberOfAverages", BindingFlags.InvokeMethod, null, this.wrapperObject, parameters);

            return retValue;
        }


        /// <summary>
        /// numberofReceiveChannels goes straight through with the channel string.
        /// </summary>
        public Int32 SetNumberOfReceiveChannels(string channelString, int numberofReceiveChannels)
        {
            Int32 retValue = 0;
            object[] parameters = new Object[] { channelString, numberofReceiveChannels };
            retValue = (Int32)wrapperType.InvokeMember("SetNumberOfReceiveChannels", BindingFlags.InvokeMethod, null, this.wrapperObject, parameters);

            return retValue;
        }

        /// <summary>
        /// OFDM average count, forwarded unchecked.
        /// </summary>
        public Int32 SetOFDMDemodNumberOfAverages(string channelString, int numberofAverages)
        {
            Int32 retValue = 0;

            object[] parameters = new Object[] { channelString, numberofAverages };
            retValue = (Int32)wrapperType.InvokeMember("SetOFDMDemodNumberOfAverages", BindingFlags.InvokeMethod, null, this.wrapperObject, parameters);

            return retValue;
        }

        /// <summary>
        /// maxInputPower is boxed as a double and forwarded with the channel string.
        /// </summary>
        public Int32 SetPowerLevel(string channelString, double maxInputPower)
        {
            Int32 retValue = 0;

            object[] parameters = new Object[] { channelString, maxInputPower };
            retValue = (Int32)wrapperType.InvokeMember("SetPowerLevel", BindingFlags.InvokeMethod, null, this.wrapperObject, parameters);

            return retValue;
        }

        #region Set Methods

        /// <summary>
        /// Writes a double attribute; the mirror-to-toolkit conversion is the same name lookup used
        /// by the Get methods.
        /// </summary>
        public Int32 SetScalarAttributeF64(string channelString, niWLANAPropertiesMirror attributeID, double attributeValue)
        {
            Int32 retValue = 0;

            // Parsing attributeID to enum
            Type enum_type = assembly.GetType("NationalInstruments.RFToolkits.Interop.niWLANAProperties");

            // assembly.GetType returns null when the toolkit enum type is not found, and
            // Enum.Parse then throws ArgumentNullException before any call is made.
            object thedrenum = Enum.Parse(enum_type, attributeID.ToString());
            object[] paramerters = new object[] { channelString, thedrenum, attributeValue };
            retValue = (int)wrapperType.InvokeMember("SetScalarAttributeF64", BindingFlags.InvokeMethod, null, this.wrapperObject, paramerters);
            return retValue;
        }

        /// <summary>
        /// Integer counterpart of SetScalarAttributeF64; attributeValue is boxed as Int32, so the
        /// I32 target signature binds.
        /// </summary>
        public Int32 SetScalarAttributeI32(string channelString, niWLANAPropertiesMirror attributeID, Int32 attributeValue)
        {
            Int32 retValue = 0;

            // Parsing attributeID to enum
            Type enum_type = assembly.GetType("NationalInstruments.RFToolkits.Interop.niWLANAProperties");

            object thedrenum = Enum.Parse(enum_type, attributeID.ToString());
            object[] parameters = new object[] { channelString, thedrenum, attributeValue };
            retValue = (int)wrapperType.InvokeMember("SetScalarAttributeI32", BindingFlags.InvokeMethod, null, this.wrapperObject, parameters);
            return retValue;
        }

        /// <summary>
        /// enabled is forwarded as an int flag with the channel string.
        /// </summary>
        public Int32 SetSpectralMaskEnabled(string channelString, int enabled)
        {
            Int32 retValue = 0;

            object[] parameters = new Object[] { channelString, enabled };
            retValue = (Int32)wrapperType.InvokeMember("SetSpectralMaskEnabled", BindingFlags.InvokeMethod, null, this.wrapperObject, parameters);

            return retValue;
        }
        
        /// <summary>
        /// Spectral mask average count, forwarded unchecked.
        /// </summary>
        public Int32 SetSpectralMaskNumberOfAverages(string channelString, int numberofAverages)
        {
            Int32 retValue = 0;

            object[] parameters = new Object[] { channelString, numberofAverages };
            retValue = (Int32)wrapperType.InvokeMember("SetSpectralMaskNumberOfAverages", BindingFlags.InvokeMethod, null, this.wrapperObject, parameters);

            return retValue;
        }
        
        /// <summary>
        /// standard is a raw int handed to the toolkit as given.
        /// </summary>
        public Int32 SetStandard(string channelString, int standard)
        {
            Int32 retValue = 0;

            object[] parameters = new Object[] { channelString, standard };
            retValue = (Int32)wrapperType.InvokeMember("SetStandard", BindingFlags.InvokeMethod, null, this.wrapperObject, parameters);

            return retValue;
        }
        
        /// <summary>
        /// Same int flag pattern for the Tx power measurement.
        /// </summary>
        public Int32 SetTxPowerMeasurementEnabled(string channelString, int enabled)
        {
            Int32 retValue = 0;

            object[] parameters = new Object[] { channelString, enabled };
            retValue = (Int32)wrapperType.InvokeMember("SetTxPowerMeasurementEnabled", BindingFlags.InvokeMethod, null, this.wrapperObject, parameters);

            return retValue;
        }
        
        /// <summary>
        /// Tx power average count, forwarded unchecked.
        /// </summary>
        public Int32 SetTxPowerMeasurementNumberOfAverages(string channelString, int numberofAverages)
        {
            Int32 retValue = 0;

            object[] parameters = new Object[] { channelString, numberofAverages };
            retValue = (Int32)wrapperType.InvokeMember("SetTxPowerMeasurementNumberOfAverages", BindingFlags.InvokeMethod, null, this.wrapperObject, parameters);

            return retValue;
        }

        /// <summary>
        /// Writes the caller's data array as a vector attribute; dataArraySize is passed alongside
        /// data and is not derived from data.Length here.
        /// </summary>
        public Int32 SetVectorAttributeF64(string channelString, niWLANAPropertiesMirror attributeID, double[] data, int dataArraySize)
        {
            Int32 retValue = 0;

            // Parsing attributeID to enum
            Type enum_type = assembly.GetType("NationalInstruments.RFToolkits.Interop.niWLANAProperties");

            object thedrenum = Enum.Parse(enum_type, attributeID.ToString());
            object[] parameters = new object[] { channelString, thedrenum, data, dataArraySize };
            retValue = (int)wrapperType.InvokeMember("SetVectorAttributeF64", BindingFlags.InvokeMethod, null, this.wrapperObject, parameters);
            return retValue;

        }
        #endregion

        /// <summary>
        /// Takes measurement as an int, unlike SelectMeasurements which passes a uint, plus the int
        /// flag enableTraces.
        /// </summary>
        public Int32 SelectMeasurementsWithTraces(int measurement, int enableTraces)
        {
            Int32 retValue = 0;

            object[] parameters = new Object[] { measurement, enableTraces };
            retValue = (Int32)wrapperType.InvokeMember("SelectMeasurementsWithTraces", BindingFlags.InvokeMethod, null, this.wrapperObject, parameters);
            return retValue;
        }

        /// <summary>
        /// numStreams starts as a boxed 0 in slot 1 and is replaced by the value found there after
        /// the call.
        /// </summary>
        public Int32 GetCurrentIterationOFDMDemodNumberOfSpaceTimeStreams(string channelString, out int numStreams)
        {
            int retValue = 0;
            numStreams = 0;

            object[] parameters = new Object[] { channelString, numStreams };
            retValue = (Int32)wrapperType.InvokeMember("GetCurrentIterationOFDMDemodNumberOfSpaceTimeStreams", BindingFlags.InvokeMethod, null, this.wrapperObject, parameters);

            // Marshalling
            numStreams = (int)parameters[1];
            return retValue;
        }

        /// <summary>
        /// iData and qData are caller arrays that receive data in place, both described by the
        /// single dataArraySize; actualArraySize from slot 4 tells how many entries the toolkit
        /// reported.
        /// </summary>
        public Int32 GetCurrentIterationConstellationTrace(string channelString, double[] iData, double[] qData, int dataArraySize, out int actualArraySize)
        {
            int retValue = 0;
            actualArraySize = 0;

            object[] parameters = new Object[] { channelString, iData, qData, dataArraySize, actualArraySize };
            retValue = (Int32)wrapperType.InvokeMember("GetCurrentIterationConstellationTrace", BindingFlags.InvokeMethod, null, this.wrapperObject, parameters);

            // Marshalling
            actualArraySize = (int)parameters[4];
            return retValue;
        }

        /// <summary>
        /// Returns t0 and dt from slots 1 and 2 and the count from slot 5, with pvT filled in
        /// place.
        /// </summary>
        public Int32 GetCurrentIterationPvTTrace(string channelString, out double t0, out double dt, double[] pvT, int dataArraySize, out int actualArraySize)
        {
            int retValue = 0;
            t0 = 0;
            dt = 0;
            actualArraySize = 0;

            object[] parameters = new Object[] { channelString, t0, dt, pvT, dataArraySize, actualArraySize };
            retValue = (Int32)wrapperType.InvokeMember("GetCurrentIterationPvTTrace", BindingFlags.InvokeMethod, null, this.wrapperObject, parameters);

            // Marshalling
            t0 = (double)parameters[1];
            dt = (double)parameters[2];
            actualArraySize = (int)parameters[5];

            return retValue;
        }


        /// <summary>
        /// index and eVMperSymbol are caller arrays passed with one shared dataArraySize, and the
        /// single count from slot 4 applies to both.
        /// </summary>
        public Int32 GetCurrentIterationEVMPerSymbolTrace(string channelString, int[] index, double[] eVMperSymbol, int dataArraySize, out int actualArraySize)
        {
            int retValue = 0;
            actualArraySize = 0;

            object[] parameters = new Object[] { channelString, index, eVMperSymbol, dataArraySize, actualArraySize };
            retValue = (Int32)wrapperType.InvokeMember("GetCurrentIterationEVMPerSymbolTrace", BindingFlags.InvokeMethod, null, this.wrapperObject, parameters);

            // Marshalling
            actualArraySize = (int)parameters[4];

            return retValue;
        }

        /// <summary>
        /// Takes no channel string, so the argument list starts with the decodedbits buffer and the
        /// count read back sits in slot 2 rather than slot 4.
        /// </summary>
        public Int32 GetCurrentIterationDecodedBitsTrace(int[] decodedbits, int dataArraySize, out int actualArraySize)
        {
            int retValue = 0;
            actualArraySize = 0;

            object[] parameters = new Object[] { decodedbits, dataArraySize, actualArraySize };
            retValue = (Int32)wrapperType.InvokeMember("GetCurrentIterationDecodedBitsTrace", BindingFlags.InvokeMethod, null, this.wrapperObject, parameters);

            // Marshalling
            actualArraySize = (int)parameters[2];

            return retValue;
        }

        /// <summary>
        /// Same slot layout as GetSpectralMask, with the count in slot 6, but invokes the toolkit
        /// member named GetSpectralMaskTrace.
        /// </summary>
        public Int32 GetSpectralMaskTrace(string channelString, out double f0, out double df, double[] spectralMask, double[] spectrum, int dataArraySize, out int actualArraySize)
        {
            int retValue = 0;
            f0 = 0;
            df = 0;
            actualArraySize = 0;

            object[] parameters = new Object[] { channelString, f0, df, spectralMask, spectrum, dataArraySize, actualArraySize };
            retValue = (Int32)wrapperType.InvokeMember("GetSpectralMaskTrace", BindingFlags.InvokeMethod, null, this.wrapperObject, parameters);

            // Marshalling
            f0 = (double)parameters[1];
            df = (double)parameters[2];
            actualArraySize = (int)parameters[6];

            return retValue;
        }

        /// <summary>
        /// index is passed beside the matrix buffer with no size of its own; numRows and numColumns
        /// are the only capacity values sent.
        /// </summary>
        public Int32 GetCurrentIterationOFDMDemodEVMPerSymbolPerSubcarrierTrace(string channelString, int[] index, double[] eVMTrace, int numRows, int numColumns, out int actualNumRows, out int actualNumColumns)
        {
            int retValue = 0;

            actualNumRows = 0;
            actualNumColumns = 0;

            // eVMTrace is a caller buffer of numRows * numColumns values filled in place. The rows
            // and columns returned at slots 5 and 6 report the toolkit's actual dimensions.
            object[] parameters = new Object[] { channelString, index, eVMTrace, numRows, numColumns, actualNumRows, actualNumColumns };
            retValue = (Int32)wrapperType.InvokeMember("GetCurrentIterationOFDMDemodEVMPerSymbolPerSubcarrierTrace", BindingFlags.InvokeMethod, null, this.wrapperObject, parameters);

            // Marshalling
            actualNumRows = (int)parameters[5];
            actualNumColumns = (int)parameters[6];

            return retValue;
        }
        

        /// <summary>
        /// Same five-slot layout as the per-symbol trace: channel, index, buffer, capacity, count
        /// in slot 4.
        /// </summary>
        public Int32 GetCurrentIterationOFDMDemodEVMPerSubcarrierTrace(string channelString, int[] index, double[] eVMperSubcarrier, int dataArraySize, out int actualArraySize)
        {
            int retValue = 0;
            actualArraySize = 0;

            object[] parameters = new Object[] { channelString, index, eVMperSubcarrier, dataArraySize, actualArraySize };
            retValue = (Int32)wrapperType.InvokeMember("GetCurrentIterationOFDMDemodEVMPerSubcarrierTrace", BindingFlags.InvokeMethod, null, this.wrapperObject, parameters);

            // Marshalling
            actualArraySize = (int)parameters[4];

            return retValue;
        }
        

        /// <summary>
        /// Five-slot layout again, with the data EVM buffer in slot 2 and the count in slot 4.
        /// </summary>
        public Int32 GetCurrentIterationOFDMDemodDataEVMPerSymbolTrace(string channelString, int[] index, double[] dataEVMperSymbol, int dataArraySize, out int actualArraySize)
        {
            int retValue = 0;
            actualArraySize = 0;

            object[] parameters = new Object[] { channelString, index, dataEVMperSymbol, dataArraySize, actualArraySize };
            retValue = (Int32)wrapperType.InvokeMember("GetCurrentIterationOFDMDemodDataEVMPerSymbolTrace", BindingFlags.InvokeMethod, null, this.wrapperObject, parameters);

            // Marshalling
            actualArraySize = (int)parameters[4];

            return retValue;
        }

        /// <summary>
        /// Pilot counterpart of the data EVM trace, using the same slots.
        /// </summary>
        public Int32 GetCurrentIterationOFDMDemodPilotEVMPerSymbolTrace(string channelString, int[] index, double[] pilotEVMperSymbol, int dataArraySize, out int actualArraySize)
        {
            int retValue = 0;
            actualArraySize = 0;

            object[] parameters = new Object[] { channelString, index, pilotEVMperSymbol, dataArraySize, actualArraySize };
            retValue = (Int32)wrapperType.InvokeMember("GetCurrentIterationOFDMDemodPilotEVMPerSymbolTrace", BindingFlags.InvokeMethod, null, this.wrapperObject, parameters);

            // Marshalling
            actualArraySize = (int)parameters[4];

            return retValue;
        }

        /// <summary>
        /// magnitude and phase share dataArraySize, and the extra array shifts the count to slot 5.
        /// </summary>
        public Int32 GetCurrentIterationOFDMDemodChannelFrequencyResponseTrace(string channelString, int[] index, double[] magnitude, double[] phase, int dataArraySize, out int actualArraySize)
        {
            int retValue = 0;
            actualArraySize = 0;

            object[] parameters = new Object[] { channelString, index, magnitude, phase, dataArraySize, actualArraySize };
            retValue = (Int32)wrapperType.InvokeMember("GetCurrentIterationOFDMDemodChannelFrequencyResponseTrace", BindingFlags.InvokeMethod, null, this.wrapperObject, parameters);

            // Marshalling
            actualArraySize = (int)parameters[5];

            return retValue;
        }

        /// <summary>
        /// Both this wrapper and the name string it invokes carry the niWLANA_ prefix; InvokeMember
        /// looks the name up exactly, so the string must match the toolkit member's own name. Three
        /// caller arrays push the count to slot 6.
        /// </summary>
        public Int32 niWLANA_GetCurrentIterationOFDMDemodSpectralFlatnessTrace(string channelString, int[] index, double[] upperMask, double[] spectralFlatness, double[] lowerMask, int dataArraySize, out int actualArraySize)
        {
            int retValue = 0;
            actualArraySize = 0;

            object[] parameters = new Object[] { channelString, index, upperMask, spectralFlatness, lowerMask, dataArraySize, actualArraySize };
            retValue = (Int32)wrapperType.InvokeMember("niWLANA_GetCurrentIterationOFDMDemodSpectralFlatnessTrace", BindingFlags.InvokeMethod, null, this.wrapperObject, parameters);

            // Marshalling
            actualArraySize = (int)parameters[6];

            return retValue;
        }

        /// <summary>
        /// filePath and operation go through unchanged; the meaning of operation is left to the
        /// toolkit.
        /// </summary>
        public Int32 SaveConfigurationToFile(string filePath, int operation)
        {
            Int32 retValue = 0;

            object[] parameters = new Object[] { filePath, operation };
            retValue = (Int32)wrapperType.InvokeMember("SaveConfigurationToFile", BindingFlags.InvokeMethod, null, this.wrapperObject, parameters);

            return retValue;
        }

        /// <summary>
        /// reset is an int flag passed as given alongside the file path.
        /// </summary>
        public Int32 LoadConfigurationFromFile(string filePath, int reset)
        {
            Int32 retValue = 0;

            object[] parameters = new Object[] { filePath, reset };
            retValue = (Int32)wrapperType.InvokeMember("LoadConfigurationFromFile", BindingFlags.InvokeMethod, null, this.wrapperObject, parameters);

            return retValue;
        }

        /// <summary>
        /// Reads from a waveform file with offset and count, returning t0, dt, actualSize and eOF
        /// from slots 4, 5, 8 and 9 and a single complex value in waveform.
        /// </summary>
        public Int32 ReadWaveformFromFile(string filePath, string waveformName,int offset, int count, out double t0, out double dt, out niComplexNumberMirror waveform, int waveformSize, out int actualSize, out int eOF)
        {
            Int32 retValue = 0;
            t0 = 0;
            dt = 0;
            // A fresh mirror is created so that Real and Imaginary can be set field by field after
            // the call.
            waveform = new niComplexNumberMirror();
            
            // enum_type here holds the toolkit's niComplexNumber struct type, not an enum;
            // Activator.CreateInstance gives a boxed default instance to occupy slot 6.
            Type enum_type = assembly.GetType("NationalInstruments.ModularInstruments.Interop.niComplexNumber");
            object castStruct = Activator.CreateInstance(enum_type);

            actualSize = 0;
            eOF = 0;

            // After the call slot 6 holds whatever value the target wrote back, so the fields are
            // read from parameters[6], not from castStruct.
            object[] parameters = new Object[] { filePath, waveformName, offset,count,t0, dt, castStruct, waveformSize, actualSize, eOF };

            retValue = (Int32)wrapperType.InvokeMember("ReadWaveformFromFile", BindingFlags.InvokeMethod, null, this.wrapperObject, parameters);

            // Marshalling
            t0 = (double)parameters[4];
            dt = (double)parameters[5];
            // Real and Imaginary are pulled by field name through reflection and unboxed as
            // double; only these two fields are copied into the mirror.
            waveform.Real = (double)enum_type.GetField("Real").GetValue(parameters[6]);
            waveform.Imaginary = (double)enum_type.GetField("Imaginary").GetValue(parameters[6]);

            actualSize = (int)parameters[8];
            eOF = (int)parameters[9];

            return retValue;
        }

        /// <summary>
        /// Passes band, bandwidth, channel number and the two factors unchanged, and returns
        /// carrierFrequency from slot 5 of the six-entry array.
        /// </summary>
        public Int32 ChannelNumberToCarrierFrequency(int frequencyBand, double channelBandwidth, int  channelNumber, int secondaryFactor, double channelStartingFactor, out double carrierFrequency)
        {
            int retValue = 0;
            carrierFrequency = 0;

            object[] parameters = new Object[] {frequencyBand, channelBandwidth,channelNumber, secondaryFactor, channelStartingFactor, carrierFrequency };

            retValue = (Int32)wrapperType.InvokeMember("ChannelNumberToCarrierFrequency", BindingFlags.InvokeMethod, null, this.wrapperObject, parameters);

            // Marshalling
            carrierFrequency = (double)parameters[5];

            return retValue;
        }
        
        /// <summary>
        /// carrierFrequencyOffset enters slot 1 as a boxed 0 and is copied back from that slot
        /// after the call.
        /// </summary>
        public Int32 GetDSSSDemodCarrierFrequencyOffset(string channelString, out double carrierFrequencyOffset)
        {
            int retValue = 0;
            carrierFrequencyOffset = 0;

            object[] parameters = new Object[] { channelString, carrierFrequencyOffset };

            retValue = (Int32)wrapperType.InvokeMember("GetDSSSDemodCarrierFrequencyOffset", BindingFlags.InvokeMethod, null, this.wrapperObject, parameters);

            // Marshalling
            carrierFrequencyOffset = (double)parameters[1];

            return retValue;
        }
        #endregion
    }
}
