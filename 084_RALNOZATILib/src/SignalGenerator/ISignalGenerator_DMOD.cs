/*
 * Lists carrier formats for digital modulation and extends the base generator contract with ARB,
 * multi-carrier, IQ filter, modulation filter, clock, data and trigger settings. Every member here
 * is a setter or an action, with no getters, so nothing set through this interface can be read
 * back through it. Custom setups are passed as file names: a carrier file, a user FIR file, a
 * saved or loaded format file, and a data file.
 */
namespace RALNOZA.TILib.SignalGenerator
{
        /// <summary>
        /// The enum has separate NONE, CUSTOM and User members, so code that maps these values must
        /// treat each one on its own.
        /// </summary>
        public enum SGDMODMCarrierType
        {
            GSM,
            NADC,
            PDC,
            PHS,
            DECT,
            AC4F,
            ACQP,
            CDPD,
            PWT,
            EDGE,
            TETRA,
            CUSTOM,
            APCO25_C4FM,
            APCO25_CQPSK,
            APCO25_CQPSK_DIRMOD,
            APCO25_CQPSK_FDMA,
            APCO25_LSM,
            CDMA2K,
            GSM_EDGE,
            NADC_TDMA,
            NONE,
            P25,
            TD_SCDMA,
            WCDMA,
            XARB,
            XMSK,
            XPSK,
            User,
        }

        public interface ISignalGenerator_DMOD : ISignalGenerator
        {
            void DMOD_EnableARB(bool onOff);

            void DMOD_SetDModFormatType(SGDMODMCarrierType type);

            /// <summary>
            /// Both multi-carrier setups share the carrier count, spacing and fixedPhase flag; the
            /// custom variant takes a carrier file name in place of a format type.
            /// </summary>
            void DMOD_SetupMultiCarrier(SGDMODMCarrierType type, int numCarriers, double freqSpacing, bool fixedPhase);

            void DMOD_SetupCustomMultiCarrier(
                string carrierFileName, int numCarriers, double freqSpacing, bool fixedPhase);

            void DMOD_SetIQExternalFilter(DMODIQExtFilterTypeOption filter);

            void DMOD_EnalbeIQExternalFilterAuto(bool onOff);

            /// <summary>
            /// FSK deviation comes with an explicit SGFrequencyUnits, while MSK deviation is a
            /// plain value in degrees.
            /// </summary>
            void DMOD_SetFSKDeviation(double deviation, SGFrequencyUnits units);

            void DMOD_SetMSKDeviation(double degrees);

            void DMOD_SetModulationType(DModModulationTypeOption type);

            /// <summary>
            /// The filter choice and a user FIR file name go together in one call; the alpha value
            /// is set by a separate call.
            /// </summary>
            void DMOD_SetDModFilter(DModFilterTypeOption filter, string userFIRFileName);

            void DMOD_SetDModFilterAlpha(double alpha);

            void DMOD_EnableIQModAttenAuto(bool onOff);

            void DMOD_EnableIQModFilterAuto(bool onOff);
            void DMOD_SetIQModFilter(DMODIQModFilterTypeOption filter);

            /// <summary>
            /// Units are fixed by the parameter names: sample clock in MHz, symbol rate in Msps.
            /// </summary>
            void DMOD_SetSampleClockRate(double rateMHz); 

            void DMOD_SetSymbolRate(double rateMsps); 

            void DMOD_SaveDMODSetupToFile(string fileName);

            void DMOD_SetCustomDMODFormat(string fileName);

            void DMOD_SetCustomData(DModDataType type, string filename, int fix4Pattern);

            /// <summary>
            /// Trigger setup is spread over several calls: type, continuous-trigger type, gate
            /// polarity, source, external source, external delay with its own on/off flag, and
            /// external slope.
            /// </summary>
            void DMOD_SetTriggerType(DMODTriggerType type);

            void DMOD_SetContTriggerType(DMODContTriggerType type);

            void DMOD_SetGateTriggerPolarity(DMODGateTriggerPolarity type);

            void DMOD_SetTriggerSource(DMODTriggerSource source);

            void DMOD_SetExtTriggerSource(DMODExtTriggerSource source);

            void DMOD_SetExtTriggerDelay(bool onOff, double delay);

            void DMOD_SetExtTriggerSlope(DMODExtTriggerSlope slope);
        }
}
