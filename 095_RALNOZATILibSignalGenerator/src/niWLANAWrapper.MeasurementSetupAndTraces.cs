/*
 * Forwards WLAN analysis calls to a library object that is reached only through reflection. The
 * calls cover measurement selection, per-channel settings, attribute writes, trace and result
 * reads, configuration files and waveform reads. Each method packs its arguments into an object
 * array in the target method's parameter order and calls InvokeMember by name on wrapperType
 * against wrapperObject. It then copies any by-reference results back out of fixed array slots and
 * returns the integer the target returned. The class's assembly, wrapperType and wrapperObject
 * fields are shared by every method here, so they must already refer to the loaded library before
 * any call. Caller arrays are filled in place, while enum IDs and the complex-number value are
 * translated between the mirror types and the target's types by name or by field.
 */
using System;

namespace RALNOZA.TILib.SignalGenerator
{
    public partial class niWLANAWrapper:NIWrapper
    {
        /// <summary>
        /// Reads a gated power spectrum into the caller's powerSpectrum buffer, with
        /// powerSpectrumArraySize passed as its capacity. The scalar outputs f0 and df come back
        /// through slots 4 and 5 of paramsWrapper, and the element count comes back through slot 8.
        /// The buffer in slot 6 is not read back, because the target writes into the caller's own
        /// array.
        /// </summary>
        public int RFSAReadGatedPowerSpectrum(string wLANChannelString, System.Runtime.InteropServices.HandleRef rFSASession, string hardwareChannelString, double timeout, out double f0, out double df, double[] powerSpectrum, int powerSpectrumArraySize, out int actualNumPowerSpectrumElement)
        {
            int result = 0;
            // C# requires out parameters to be assigned before they can be boxed into
            // paramsWrapper. The caller only ends up with these zeros if the target leaves the
            // matching slots untouched, for example when that target parameter is not
            // by-reference.
            f0 = 0;
            df = 0;
            actualNumPowerSpectrumElement = 0;
            // Slot order must match the target's parameter order exactly. InvokeMember binds by
            // name and by the runtime types of these values, then writes by-reference results back
            // into these same slots.
            object[] paramsWrapper = { wLANChannelString, rFSASession, hardwareChannelString, timeout, f0, df, powerSpectrum, powerSpectrumArraySize, actualNumPowerSpectrumElement };

            // The returned status is unboxed from the target's return value. An exception inside
            // the target reaches the caller wrapped in a TargetInvocationException, and the
            // read-backs below are then skipped.
            result = (int)wrapperType.InvokeMember("RFSAReadGatedPowerSpectrum", System.Reflection.BindingFlags.InvokeMethod, null, wrapperObject, paramsWrapper);
            // Unboxing needs the exact boxed type. If this slot holds anything other than a
            // double, the cast throws InvalidCastException instead of converting.
            f0 = (double)paramsWrapper[4];
            df = (double)paramsWrapper[5];

            actualNumPowerSpectrumElement = (int)paramsWrapper[8];
            return result;
        }
        /// <summary>
        /// Unlike the single-chain read, f0 and df here are arrays passed by value. The target
        /// fills the caller's own arrays, so only the per-spectrum sample count has to be read
        /// back, from slot 9. numberofRxChains and individualSpectrumSize are passed through
        /// unchecked, so keeping them consistent with the array lengths is left to the caller.
        /// </summary>
        public int RFSAReadMIMOGatedPowerSpectrum(string wLANChannelStrings, System.Runtime.InteropServices.HandleRef[] rFSASessions, string hwChannelStrings, double timeout, double[] f0, double[] df, double[] powerSpectra, int numberofRxChains, int individualSpectrumSize, out int actualNumSamplesInEachSpec)
        {
            int result = 0;
            actualNumSamplesInEachSpec = 0;
            object[] paramsWrapper = { wLANChannelStrings, rFSASessions, hwChannelStrings, timeout, f0, df, powerSpectra, numberofRxChains, individualSpectrumSize, actualNumSamplesInEachSpec };

            result = (int)wrapperType.InvokeMember("RFSAReadMIMOGatedPowerSpectrum", System.Reflection.BindingFlags.InvokeMethod, null, wrapperObject, paramsWrapper);
            
            actualNumSamplesInEachSpec = (int)paramsWrapper[9];
            return result;
        }
        /// <summary>
        /// The selection is boxed as a uint, while SelectMeasurementsWithTraces boxes an int. The
        /// boxed runtime type is what the binder matches against the target parameter, so changing
        /// either type here changes which signature InvokeMember looks for.
        /// </summary>
        public int SelectMeasurements(uint measurement)
        {
            int result = 0;
            object[] paramsWrapper = { measurement };

            result = (int)wrapperType.InvokeMember("SelectMeasurements", System.Reflection.BindingFlags.InvokeMethod, null, wrapperObject, paramsWrapper);


            return result;
        }
        /// <summary>
        /// The setters from here on pass the channel string and one value straight through and
        /// return the target's status. Nothing is validated or cached in this class, so ranges and
        /// units are left to the target.
        /// </summary>
        public int SetAcquisitionLength(string channelString, double acquisitionLength)
        {
            int result = 0;
            object[] paramsWrapper = { channelString, acquisitionLength };

            result = (int)wrapperType.InvokeMember("SetAcquisitionLength", System.Reflection.BindingFlags.InvokeMethod, null, wrapperObject, paramsWrapper);


            return result;
        }
        public int SetCarrierFrequency(string channelString, double carrierFrequency)
        {
            int result = 0;
            object[] paramsWrapper = { channelString, carrierFrequency };

            result = (int)wrapperType.InvokeMember("SetCarrierFrequency", System.Reflection.BindingFlags.InvokeMethod, null, wrapperObject, paramsWrapper);


            return result;
        }
        public int SetChannelBandwidth(string channelString, double channelBandwidth)
        {
            int result = 0;
            object[] paramsWrapper = { channelString, channelBandwidth };

            result = (int)wrapperType.InvokeMember("SetChannelBandwidth", System.Reflection.BindingFlags.InvokeMethod, null, wrapperObject, paramsWrapper);


            return result;
        }
        /// <summary>
        /// The enabled flag travels as an int rather than a bool, and is boxed as Int32 for the
        /// binder to match.
        /// </summary>
        public int SetDSSSDemodEnabled(string channelString, int enabled)
        {
            int result = 0;
            object[] paramsWrapper = { channelString, enabled };

            result = (int)wrapperType.InvokeMember("SetDSSSDemodEnabled", System.Reflection.BindingFlags.InvokeMethod, null, wrapperObject, paramsWrapper);


            return result;
        }
        public int SetDSSSDemodNumberOfAverages(string channelString, int numberofAverages)
        {
            int result = 0;
            object[] paramsWrapper = { channelString, numberofAverages };

            result = (int)wrapperType.InvokeMember("SetDSSSDemodNumberOfAverages", System.Reflection.BindingFlags.InvokeMethod, null, wrapperObject, paramsWrapper);


            return result;
        }
        public int SetDSSSPowerRampMeasurementEnabled(string channelString, int enabled)
        {
            int result = 0;
            object[] paramsWrapper = { channelString, enabled };

            result = (int)wrapperType.InvokeMember("SetDSSSPowerRampMeasurementEnabled", System.Reflection.BindingFlags.InvokeMethod, null, wrapperObject, paramsWrapper);


            return result;
        }
        public int SetDSSSPowerRampMeasurementNumberOfAverages(string channelString, int numberofAverages)
        {
            int result = 0;
            object[] paramsWrapper = { channelString, numberofAverages };

            result = (int)wrapperType.InvokeMember("SetDSSSPowerRampMeasurementNumberOfAverages", System.Reflection.BindingFlags.InvokeMethod, null, wrapperObject, paramsWrapper);


            return result;
        }
        public int SetNumberOfReceiveChannels(string channelString, int numberofReceiveChannels)
        {
            int result = 0;
            object[] paramsWrapper = { channelString, numberofReceiveChannels };

            result = (int)wrapperType.InvokeMember("SetNumberOfReceiveChannels", System.Reflection.BindingFlags.InvokeMethod, null, wrapperObject, paramsWrapper);


            return result;
        }
        public int SetOFDMDemodNumberOfAverages(string channelString, int numberofAverages)
        {
            int result = 0;
            object[] paramsWrapper = { channelString, numberofAverages };

            result = (int)wrapperType.InvokeMember("SetOFDMDemodNumberOfAverages", System.Reflection.BindingFlags.InvokeMethod, null, wrapperObject, paramsWrapper);


            return result;
        }
        public int SetPowerLevel(string channelString, double maxInputPower)
        {
            int result = 0;
            object[] paramsWrapper = { channelString, maxInputPower };

            result = (int)wrapperType.InvokeMember("SetPowerLevel", System.Reflection.BindingFlags.InvokeMethod, null, wrapperObject, paramsWrapper);


            return result;
        }
        /// <summary>
        /// Translates the mirror enum into the target library's enum by name.
        /// attributeID.ToString() yields the member name, and Enum.Parse looks it up in
        /// niWLANAProperties from assembly. A name with no counterpart makes Enum.Parse throw
        /// ArgumentException. A mirror value that is not a defined member turns into a numeric
        /// string, which Enum.Parse accepts as that number. Only names are matched for defined
        /// members, so the two enums may number their members differently.
        /// </summary>
        public int SetScalarAttributeF64(string channelString, niWLANAPropertiesMirror attributeID, double attributeValue)
        {
            int result =0;
            // The type is resolved again on every call. If GetType finds no such type it returns
            // null, and Enum.Parse then throws ArgumentNullException before the target is called.
            Type niwlanaProperties = assembly.GetType("NationalInstruments.RFToolkits.Interop.niWLANAProperties");
            object attributeIDWrapper;
            attributeIDWrapper = Enum.Parse(niwlanaProperties, attributeID.ToString());
            object[] paramsWrapper = {channelString, attributeIDWrapper, attributeValue};
                        
            result = (int)wrapperType.InvokeMember("SetScalarAttributeF64", System.Reflection.BindingFlags.InvokeMethod, null, wrapperObject, paramsWrapper);

            return result;
        }
        /// <summary>
        /// Uses the same name-based enum translation as SetScalarAttributeF64, with attributeValue
        /// boxed as an int for the I32 target.
        /// </summary>
        public int SetScalarAttributeI32(string channelString, niWLANAPropertiesMirror attributeID, int attributeValue)
        {
            int result = 0;
            Type niwlanaProperties = assembly.GetType("NationalInstruments.RFToolkits.Interop.niWLANAProperties");
            object attributeIDWrapper;
            attributeIDWrapper = Enum.Parse(niwlanaProperties, attributeID.ToString());
            object[] paramsWrapper = { channelString, attributeIDWrapper, attributeValue };

            result = (int)wrapperType.InvokeMember("SetScalarAttributeI32", System.Reflection.BindingFlags.InvokeMethod, null, wrapperObject, paramsWrapper);

            return result;
        }
        public int SetSpectralMaskEnabled(string channelString, int enabled)
        {
            int result = 0;
            object[] paramsWrapper = { channelString, enabled };

            result = (int)wrapperType.InvokeMember("SetSpectralMaskEnabled", System.Reflection.BindingFlags.InvokeMethod, null, wrapperObject, paramsWrapper);

            return result;
        }
        public int SetSpectralMaskNumberOfAverages(string channelString, int numberofAverages)
        {
            int result = 0;
            object[] paramsWrapper = { channelString, numberofAverages };

            result = (int)wrapperType.InvokeMember("SetSpectralMaskNumberOfAverages", System.Reflection.BindingFlags.InvokeMethod, null, wrapperObject, paramsWrapper);

            return result;
        }
        /// <summary>
        /// The standard is passed as a plain int with no enum translation, unlike the attribute IDs
        /// above. Its numbering must therefore already be what the target expects.
        /// </summary>
        public int SetStandard(string channelString, int standard)
        {
            int result = 0;
            object[] paramsWrapper = { channelString, standard };

            result = (int)wrapperType.InvokeMember("SetStandard", System.Reflection.BindingFlags.InvokeMethod, null, wrapperObject, paramsWrapper);

            return result;
        }
        public int SetTxPowerMeasurementEnabled(string channelString, int enabled)
        {
            int result = 0;
            object[] paramsWrapper = { channelString, enabled };

            result = (int)wrapperType.InvokeMember("SetTxPowerMeasurementEnabled", System.Reflection.BindingFlags.InvokeMethod, null, wrapperObject, paramsWrapper);

            return result;
        }
        public int SetTxPowerMeasurementNumberOfAverages(string channelString, int numberofAverages)
        {
            int result = 0;
            object[] paramsWrapper = { channelString, numberofAverages };

            result = (int)wrapperType.InvokeMember("SetTxPowerMeasurementNumberOfAverages", System.Reflection.BindingFlags.InvokeMethod, null, wrapperObject, paramsWrapper);

            return result;
        }
        /// <summary>
        /// data goes to the target by reference, and dataArraySize travels separately. Nothing here
        /// checks dataArraySize against data.Length, so the two must agree before the call.
        /// </summary>
        public int SetVectorAttributeF64(string channelString, niWLANAPropertiesMirror attributeID, double[] data, int dataArraySize)
        {
            int result = 0;
            Type niwlanaProperties = assembly.GetType("NationalInstruments.RFToolkits.Interop.niWLANAProperties");
            object attributeIDWrapper;
            attributeIDWrapper = Enum.Parse(niwlanaProperties, attributeID.ToString());

            object[] paramsWrapper = {channelString, attributeIDWrapper, data, dataArraySize};

            result = (int)wrapperType.InvokeMember("SetVectorAttributeF64", System.Reflection.BindingFlags.InvokeMethod, null, wrapperObject, paramsWrapper);


            return result;
        }
        /// <summary>
        /// Both the selection and the traces flag are passed through as ints, with no translation.
        /// </summary>
        public int SelectMeasurementsWithTraces(int measurement, int enableTraces)
        {
            int result = 0;
            object[] paramsWrapper = { measurement, enableTraces };

            result = (int)wrapperType.InvokeMember("SelectMeasurementsWithTraces", System.Reflection.BindingFlags.InvokeMethod, null, wrapperObject, paramsWrapper);
      
            return result;
        }
        /// <summary>
        /// A single int comes back from slot 1, which the target fills after the channel string in
        /// slot 0.
        /// </summary>
        public int GetCurrentIterationOFDMDemodNumberOfSpaceTimeStreams(string channelString, out int numStreams)
        {
            int result = 0;
            numStreams = 0;
            object[] paramsWrapper = { channelString, numStreams };

            result = (int)wrapperType.InvokeMember("GetCurrentIterationOFDMDemodNumberOfSpaceTimeStreams", System.Reflection.BindingFlags.InvokeMethod, null, wrapperObject, paramsWrapper);
            numStreams = (int)paramsWrapper[1];

            return result;
        }
        /// <summary>
        /// iData and qData are two caller buffers that share dataArraySize as their capacity.
        /// actualArraySize is read back from slot 4, so with channelString, iData, qData and
        /// dataArraySize in slots 0 to 3, the count sits in slot 4.
        /// </summary>
        public int GetCurrentIterationConstellationTrace(string channelString, double[] iData, double[] qData, int dataArraySize, out int actualArraySize)
        {
            int result = 0;
            actualArraySize = 0;
            object[] paramsWrapper = {channelString, iData, qData, dataArraySize, actualArraySize};

            result = (int)wrapperType.InvokeMember("GetCurrentIterationConstellationTrace", System.Reflection.BindingFlags.InvokeMethod, null, wrapperObject, paramsWrapper);
            actualArraySize = (int)paramsWrapper[4];

            return result;
        }
        /// <summary>
        /// t0 and dt come back from slots 1 and 2, and the count comes back from slot 5. The pvT
        /// buffer sits in slot 3 and needs no read-back, since the caller's array itself is
        /// written.
        /// </summary>
        public int GetCurrentIterationPvTTrace(string channelString, out double t0, out double dt,double[] pvT,int dataArraySize, out int actualArraySize)
        {
            int result = 0;
            t0 = 0;
            dt = 0;
            actualArraySize = 0;
            object[] paramsWrapper = {channelString, t0, dt, pvT, dataArraySize, actualArraySize};

            result = (int)wrapperType.InvokeMember("GetCurrentIterationPvTTrace", System.Reflection.BindingFlags.InvokeMethod, null, wrapperObject, paramsWrapper);
            t0 = (double)paramsWrapper[1];
            dt = (double)paramsWrapper[2];
            actualArraySize = (int)paramsWrapper[5];

            return result;
        }
        /// <summary>
        /// index and eVMperSymbol are both caller buffers written in place. Only the count in slot
        /// 4 is copied out.
        /// </summary>
        public int GetCurrentIterationEVMPerSymbolTrace(string channelString, int[] index, double[] eVMperSymbol, int dataArraySize, out int actualArraySize)
        {
            int result = 0;
            actualArraySize = 0;
            object[] paramsWrapper = {channelString, index, eVMperSymbol, dataArraySize, actualArraySize};

            result = (int)wrapperType.InvokeMember("GetCurrentIterationEVMPerSymbolTrace", System.Reflection.BindingFlags.InvokeMethod, null, wrapperObject, paramsWrapper);
            actualArraySize = (int)paramsWrapper[4];

            return result;
        }
        /// <summary>
        /// This getter takes no channel string, so every slot shifts down by one. The count comes
        /// from slot 2 here, not slot 4 as in the other single-buffer trace getters.
        /// </summary>
        public int GetCurrentIterationDecodedBitsTrace(int[] decodedbits, int dataArraySize, out int actualArraySize)
        {
            int result = 0;
            actualArraySize = 0;
            object[] paramsWrapper = {decodedbits, dataArraySize, actualArraySize};

            result = (int)wrapperType.InvokeMember("GetCurrentIterationDecodedBitsTrace", System.Reflection.BindingFlags.InvokeMethod, null, wrapperObject, paramsWrapper);
            actualArraySize = (int)paramsWrapper[2];

            return result;
        }
        /// <summary>
        /// spectralMask and spectrum share one capacity, dataArraySize, and one reported count,
        /// which comes from slot 6. f0 and df come back from slots 1 and 2, ahead of the two
        /// buffers.
        /// </summary>
        public int GetSpectralMaskTrace(string channelString, out double f0, out double df,double[] spectralMask, double[] spectrum, int dataArraySize, out int actualArraySize)
        {
            int result = 0;
            f0 = 0;
            df = 0;
            actualArraySize = 0;
            object[] paramsWrapper = { channelString, f0, df, spectralMask, spectrum, dataArraySize, actualArraySize };

            result = (int)wrapperType.InvokeMember("GetSpectralMaskTrace", System.Reflection.BindingFlags.InvokeMethod, null, wrapperObject, paramsWrapper);
            f0 = (double)paramsWrapper[1];
            df = (double)paramsWrapper[2];
            actualArraySize = (int)paramsWrapper[6];

            return result;
        }
        /// <summary>
        /// The index buffer is passed alongside the flat eVMTrace buffer. numRows and numColumns
        /// are sent unchecked against either array's length.
        /// </summary>
        public int GetCurrentIterationOFDMDemodEVMPerSymbolPerSubcarrierTrace(string channelString, int[] index, double[] eVMTrace, int numRows, int numColumns, out int actualNumRows, out int actualNumColumns)
        {
            int result = 0;
            actualNumRows = 0;
            actualNumColumns = 0;
            object[] paramsWrapper = { channelString, index, eVMTrace, numRows, numColumns, actualNumRows, actualNumColumns};

            result = (int)wrapperType.InvokeMember("GetCurrentIterationOFDMDemodEVMPerSymbolPerSubcarrierTrace", System.Reflection.BindingFlags.InvokeMethod, null, wrapperObject, paramsWrapper);
            // eVMTrace is a caller buffer of numRows * numColumns values filled in place; the
            // rows and columns it holds come back in slots 5 and 6.
            actualNumRows = (int)paramsWrapper[5];
            actualNumColumns = (int)paramsWrapper[6];

            return result;
        }
        /// <summary>
        /// This getter and the next two share one layout: channel string, index buffer, value
        /// buffer and capacity, followed by the count read back from slot 4.
        /// </summary>
        public int GetCurrentIterationOFDMDemodEVMPerSubcarrierTrace(string channelString, int[] index, double[] eVMperSubcarrier, int dataArraySize, out int actualArraySize)
        {
            int result = 0;
            actualArraySize = 0;
            object[] paramsWrapper = { channelString, index, eVMperSubcarrier, dataArraySize, actualArraySize };

            result = (int)wrapperType.InvokeMember("GetCurrentIterationOFDMDemodEVMPerSubcarrierTrace", System.Reflection.BindingFlags.InvokeMethod, null, wrapperObject, paramsWrapper);
            actualArraySize = (int)paramsWrapper[4];

            return result;
        }
        public int GetCurrentIterationOFDMDemodDataEVMPerSymbolTrace(string channelString, int[] index, double[] dataEVMperSymbol, int dataArraySize, out int actualArraySize)
        {
            int result = 0;
            actualArraySize = 0;
            object[] paramsWrapper = { channelString, index, dataEVMperSymbol, dataArraySize, actualArraySize};

            result = (int)wrapperType.InvokeMember("GetCurrentIterationOFDMDemodDataEVMPerSymbolTrace", System.Reflection.BindingFlags.InvokeMethod, null, wrapperObject, paramsWrapper);
            actualArraySize = (int)paramsWrapper[4];

            return result;
        }
        public int GetCurrentIterationOFDMDemodPilotEVMPerSymbolTrace(string channelString, int[] index, double[] pilotEVMperSymbol, int dataArraySize, out int actualArraySize)
        {
            int result = 0;
            actualArraySize = 0;
            object[] paramsWrapper = { channelString, index, pilotEVMperSymbol, dataArraySize, actualArraySize };

            result = (int)wrapperType.InvokeMember("GetCurrentIterationOFDMDemodPilotEVMPerSymbolTrace", System.Reflection.BindingFlags.InvokeMethod, null, wrapperObject, paramsWrapper);
            actualArraySize = (int)paramsWrapper[4];

            return result;
        }
        /// <summary>
        /// magnitude and phase share dataArraySize as their capacity. Because two value buffers
        /// precede the capacity, the count moves to slot 5.
        /// </summary>
        public int GetCurrentIterationOFDMDemodChannelFrequencyResponseTrace(string channelString, int[] index, double[] magnitude,double[] phase, int dataArraySize, out int actualArraySize)
        {
            int result = 0;
            actualArraySize = 0;
            object[] paramsWrapper = { channelString, index, magnitude, phase, dataArraySize, actualArraySize };

            result = (int)wrapperType.InvokeMember("GetCurrentIterationOFDMDemodChannelFrequencyResponseTrace", System.Reflection.BindingFlags.InvokeMethod, null, wrapperObject, paramsWrapper);
            actualArraySize = (int)paramsWrapper[5];

            return result;
        }
        /// <summary>
        /// The member name passed to InvokeMember includes the niWLANA_ prefix, just as this
        /// method's own name does. The string must equal the target's member name exactly, or
        /// InvokeMember throws MissingMethodException. With an index buffer and three value buffers
        /// ahead of it, the count lands in slot 6.
        /// </summary>
        public int niWLANA_GetCurrentIterationOFDMDemodSpectralFlatnessTrace(string channelString, int[] index, double[] upperMask, double[] spectralFlatness, double[] lowerMask, int dataArraySize, out int actualArraySize)
        {
            int result = 0;
            actualArraySize = 0;
            object[] paramsWrapper = { channelString, index, upperMask, spectralFlatness, lowerMask, dataArraySize, actualArraySize};

            result = (int)wrapperType.InvokeMember("niWLANA_GetCurrentIterationOFDMDemodSpectralFlatnessTrace", System.Reflection.BindingFlags.InvokeMethod, null, wrapperObject, paramsWrapper);
            actualArraySize = (int)paramsWrapper[6];

            return result;
        }
        /// <summary>
        /// filePath and the operation code pass through unchanged. No path checks happen here, so
        /// file problems surface only through the returned status or an exception from the target.
        /// </summary>
        public int SaveConfigurationToFile(string filePath, int operation)
        {
            int result = 0;
            object[] paramsWrapper = { filePath, operation };

            result = (int)wrapperType.InvokeMember("SaveConfigurationToFile", System.Reflection.BindingFlags.InvokeMethod, null, wrapperObject, paramsWrapper);


            return result;
        }
        /// <summary>
        /// reset is an int flag passed through unchanged, and the returned status is the only sign
        /// of success.
        /// </summary>
        public int LoadConfigurationFromFile(string filePath, int reset)
        {
            int result = 0;
            object[] paramsWrapper = { filePath, reset };

            result = (int)wrapperType.InvokeMember("LoadConfigurationFromFile", System.Reflection.BindingFlags.InvokeMethod, null, wrapperObject, paramsWrapper);


            return result;
        }
        /// <summary>
        /// Bridges the target's complex-number type to niComplexNumberMirror. An niComplexNumber
        /// instance is created through Activator and placed in slot 6. After the call, its Real and
        /// Imaginary fields are read by reflection into the mirror. t0 and dt come back from slots
        /// 4 and 5.
        /// </summary>
        public int ReadWaveformFromFile(string filePath, string waveformName, int offset, int count, out double t0, out double dt, out niComplexNumberMirror waveform, int waveformSize, out int actualSize, out int eOF)
        {
            int result = 0;
            t0 = 0;
            dt = 0;
            // The out parameter waveform must be assigned before return, so a fresh mirror is
            // created up front and filled from the target's object after the call.
            waveform = new niComplexNumberMirror();
            Type niComplexNumberType = assembly.GetType("NationalInstruments.ModularInstruments.Interop.niComplexNumber");
            // If GetType finds no such type it returns null, and CreateInstance then throws
            // ArgumentNullException before the target is ever invoked.
            object niComplexNumberObject = Activator.CreateInstance(niComplexNumberType);
            actualSize = 0;
            eOF = 0;
            object[] paramsWrapper = { filePath, waveformName, offset, count, t0, dt, niComplexNumberObject, waveformSize, actualSize, eOF };

            result = (int)wrapperType.InvokeMember("ReadWaveformFromFile", System.Reflection.BindingFlags.InvokeMethod, null, wrapperObject, paramsWrapper);
            t0 = (double)paramsWrapper[4];
            dt = (double)paramsWrapper[5];
            // Slot 6 is read again after the call instead of reusing niComplexNumberObject. A
            // by-reference parameter can be written back as a different boxed object, and only the
            // slot holds that result.
            var wfm = paramsWrapper[6];
            // GetField returns null when the type has no public field of that name, and GetValue
            // then throws NullReferenceException. The cast also requires the field to hold a
            // double.
            waveform.Real = (double)niComplexNumberType.GetField("Real").GetValue(wfm);
            waveform.Imaginary = (double)niComplexNumberType.GetField("Imaginary").GetValue(wfm);
            actualSize = (int)paramsWrapper[8];
            // The eOF flag comes back as an int from slot 9, right after actualSize in slot 8.
            eOF = (int)paramsWrapper[9];
            return result;
        }
        /// <summary>
        /// The conversion happens entirely in the target. The five inputs pass through unchanged,
        /// and the resulting frequency is read back from slot 5.
        /// </summary>
        public int ChannelNumberToCarrierFrequency(int frequencyBand, double channelBandwidth, int channelNumber, int secondaryFactor, double channelStartingFactor, out double carrierFrequency)
        {
            int result = 0;
            carrierFrequency = 0;
            object[] paramsWrapper = { frequencyBand, channelBandwidth, channelNumber, secondaryFactor, channelStartingFactor, carrierFrequency };

            result = (int)wrapperType.InvokeMember("ChannelNumberToCarrierFrequency", System.Reflection.BindingFlags.InvokeMethod, null, wrapperObject, paramsWrapper);
            carrierFrequency = (double)paramsWrapper[5];

            return result;
        }
        public int GetDSSSDemodCarrierFrequencyOffset(string channelString, out double carrierFrequencyOffset)
        {
            int result = 0;
            carrierFrequencyOffset = 0;
            object[] paramsWrapper = { channelString, carrierFrequencyOffset };

            result = (int)wrapperType.InvokeMember("GetDSSSDemodCarrierFrequencyOffset", System.Reflection.BindingFlags.InvokeMethod, null, wrapperObject, paramsWrapper);
            carrierFrequencyOffset = (double)paramsWrapper[1];

            return result;
        }
        /// <summary>
        /// samplesPerRecord is a long, so slot 2 starts out boxed as Int64. The unboxing cast
        /// succeeds only if the target writes back an Int64, and a boxed Int32 would throw
        /// InvalidCastException.
        /// </summary>
        public int RFSAConfigureHardware(System.Runtime.InteropServices.HandleRef rFSASession, string hardwareChannelString, out long samplesPerRecord)
        {
            int result = 0;
            samplesPerRecord = 0;
            object[] paramsWrapper = { rFSASession, hardwareChannelString, samplesPerRecord };

            result = (int)wrapperType.InvokeMember("RFSAConfigureHardware", System.Reflection.BindingFlags.InvokeMethod, null, wrapperObject, paramsWrapper);
            samplesPerRecord = (long)paramsWrapper[2];

            return result;
        }
        /// <summary>
        /// A single double comes back from slot 1. GetResultSpectralMaskViolation below follows the
        /// same pattern.
        /// </summary>
        public int GetSpectralMaskMargin(string channelString, out double value)
        {
            int result = 0;
            value = 0;
            object[] paramsWrapper = {channelString, value};

            result = (int)wrapperType.InvokeMember("GetSpectralMaskMargin", System.Reflection.BindingFlags.InvokeMethod, null, wrapperObject, paramsWrapper);
            value = (double)paramsWrapper[1];
            return result;
        }
        /// <summary>
        /// The spectral-mask vector getters from here on share one layout: channel string, caller
        /// buffer, capacity, and then the count read back from slot 3.
        /// </summary>
        public int  GetSpectralMaskMarginFrequencyVector(string channelString, double[] dataArray, int dataArraySize, out int actualNumDataArrayElements)
        {
            int result = 0;
            actualNumDataArrayElements = 0;
            object[] paramsWrapper = { channelString, dataArray, dataArraySize, actualNumDataArrayElements };

            result = (int)wrapperType.InvokeMember("GetSpectralMaskMarginFrequencyVector", System.Reflection.BindingFlags.InvokeMethod, null, wrapperObject, paramsWrapper);
            actualNumDataArrayElements = (int)paramsWrapper[3];
            return result;
        }
        public int GetSpectralMaskMarginPowerSpectralDensityVector(string channelString, double[] dataArray, int dataArraySize, out int actualNumDataArrayElements)
        {
            int result = 0;
            actualNumDataArrayElements = 0;
            object[] paramsWrapper = { channelString, dataArray, dataArraySize, actualNumDataArrayElements };

            result = (int)wrapperType.InvokeMember("GetSpectralMaskMarginPowerSpectralDensityVector", System.Reflection.BindingFlags.InvokeMethod, null, wrapperObject, paramsWrapper);

            actualNumDataArrayElements = (int)paramsWrapper[3];

            return result;
        }
        public int GetSpectralMaskFrequencyOffsetsUsed(string channelString, double[] dataArray, int dataArraySize, out int actualNumDataArrayElements)
        {
            int result = 0;
            actualNumDataArrayElements = 0;
            object[] paramsWrapper = { channelString, dataArray, dataArraySize, actualNumDataArrayElements };

            result = (int)wrapperType.InvokeMember("GetSpectralMaskFrequencyOffsetsUsed", System.Reflection.BindingFlags.InvokeMethod, null, wrapperObject, paramsWrapper);
            actualNumDataArrayElements = (int)paramsWrapper[3];

            return result;
        }
        public int GetSpectralMaskPowerOffsetsUsed(string channelString, double[] dataArray, int dataArraySize, out int actualNumDataArrayElements)
        {
            int result = 0;
            actualNumDataArrayElements = 0;
            object[] paramsWrapper = { channelString, dataArray, dataArraySize, actualNumDataArrayElements };

            result = (int)wrapperType.InvokeMember("GetSpectralMaskPowerOffsetsUsed", System.Reflection.BindingFlags.InvokeMethod, null, wrapperObject, paramsWrapper);
            actualNumDataArrayElements = (int)paramsWrapper[3];

            return result;
        }
        public int GetResultSpectralMaskViolation(string channelString, out double value)
        {
            int result = 0;
            value = 0;
            object[] paramsWrapper = { channelString, value };

            result = (int)wrapperType.InvokeMember("GetResultSpectralMaskViolation", System.Reflection.BindingFlags.InvokeMethod, null, wrapperObject, paramsWrapper);
            value = (double)paramsWrapper[1];

            return result;
        }
        public int GetSpectralMaskMarginVector(string channelString, double[] dataArray, int dataArraySize, out int actualNumDataArrayElements)
        {
            int result = 0;
            actualNumDataArrayElements = 0;
            object[] paramsWrapper = { channelString, dataArray, dataArraySize, actualNumDataArrayElements };

            result = (int)wrapperType.InvokeMember("GetSpectralMaskMarginVector", System.Reflection.BindingFlags.InvokeMethod, null, wrapperObject, paramsWrapper);
            actualNumDataArrayElements = (int)paramsWrapper[3];

            return result;
        }
        /// <summary>
        /// time and preambleFrequencyError are both caller buffers that share one capacity. Their
        /// count comes back from slot 4.
        /// </summary>
        public int GetCurrentIterationOFDMDemodPreambleFrequencyErrorTrace(string channelString, double[] time, double[] preambleFrequencyError, int dataArraySize, out int actualArraySize)
        {
            int result = 0;
            actualArraySize = 0;
            object[] paramsWrapper = { channelString, time, preambleFrequencyError, dataArraySize, actualArraySize };

            result = (int)wrapperType.InvokeMember("GetCurrentIterationOFDMDemodPreambleFrequencyErrorTrace", System.Reflection.BindingFlags.InvokeMethod, null, wrapperObject, paramsWrapper);
            actualArraySize = (int)paramsWrapper[4];
            return result;
        }
        /// <summary>
        /// CPEMagnitude and CPEPhase sit after the index buffer, which pushes the count to slot 5.
        /// </summary>
        public int GetCurrentIterationOFDMDemodCommonPilotErrorTrace(string channelString, int[] index, double[] CPEMagnitude, double[] CPEPhase, int dataArraySize, out int actualArraySize)
        {
            int result = 0;
            actualArraySize = 0;
            object[] paramsWrapper = { channelString, index, CPEMagnitude, CPEPhase, dataArraySize, actualArraySize };

            result = (int)wrapperType.InvokeMember("GetCurrentIterationOFDMDemodCommonPilotErrorTrace", System.Reflection.BindingFlags.InvokeMethod, null, wrapperObject, paramsWrapper);
            actualArraySize = (int)paramsWrapper[5];
            return result;
        }
        /// <summary>
        /// f0 and df come back from slots 1 and 2. The phaseNoisePSD buffer sits in slot 3, and its
        /// count comes back from slot 5.
        /// </summary>
        public int GetCurrentIterationOFDMDemodPhaseNoisePSDTrace(string channelString, out double f0,out double df,double[] phaseNoisePSD, int dataArraySize, out int actualArraySize)
        {
            int result = 0;
            f0 = 0;
            df = 0;
            actualArraySize = 0;
            object[] paramsWrapper = { channelString, f0, df, phaseNoisePSD, dataArraySize, actualArraySize };

            result = (int)wrapperType.InvokeMember("GetCurrentIterationOFDMDemodPhaseNoisePSDTrace", System.Reflection.BindingFlags.InvokeMethod, null, wrapperObject, paramsWrapper);
            f0 = (double)paramsWrapper[1];
            df = (double)paramsWrapper[2];
            actualArraySize = (int)paramsWrapper[5];
            return result;
        }
        /// <summary>
        /// The enabled state comes back as an int from slot 1 rather than as a bool, so callers
        /// compare it numerically.
        /// </summary>
        public int Get80211AcAmpduEnabled(string channelString, out int value)
        {
            int result = 0;
            value = 0;
            object[] paramsWrapper = { channelString, value };

            result = (int)wrapperType.InvokeMember("Get80211AcAmpduEnabled", System.Reflection.BindingFlags.InvokeMethod, null, wrapperObject, paramsWrapper);
            value = (int)paramsWrapper[1];
            return result;
        }
    }
}
