using System;

namespace RALNOZA.TILib.ArbitraryWaveformGenerator
{
	/// <summary>
	/// The path the AWG10002/AWG70000A uses to determine the reference
	/// oscillator frequency and multiplication values used by the clock
	/// system.
	/// </summary>
	public enum ReferenceOscillatorType
	{
		/// <summary>
		/// The reference oscillator exhibits a locked or steady state;
		/// frequency changes of the reference oscillator are not allowed.
		/// </summary>
		Fixed,

		/// <summary>
		/// The reference oscillator exhibits drift within a tolerance range;
		/// frequency changes of the reference oscillator are allowed. 
		/// </summary>
		Variable
	};

	/// <summary>
	/// Various AWG10002/AWG70000A commands can result in an immediate jump to a specific
	/// index (e.g. CONTrol:MODE SEQUENCE, this:TRIGger:SEQuence:IMMediate).
	/// The type of jump is determined by the jump type setting of the instrument.
	/// This class describes the value(s) which can be used to specify the jump type.
	/// </summary>
	public enum JumpType
	{
		/// <summary>The jump occurs at the next sample point boundary in the index.</summary>
		Synchronous,

		/// <summary>The jump occurs immediately; a delay maybe unavoidable because of
		/// interpolation or sampling rate conversion.</summary>
		Asynchronous
	};

	/// <summary>
	/// Contains the jump target type an element in the sequence. Some sequence functions
	/// may indicate <v>Off</v> as the possible value.
	/// </summary>
	public enum JumpTargetType
	{
		/// <summary>Returned from sequence query functions when the sequence is longer than 1
		/// and the trigger count is 1 or more; jumping is disabled in such a situation and
		/// a SCPI Execution Error results if such a setting is attempted.</summary>
		Off,

		/// <summary>
		/// Index and Next come after Off, so the default value 0 of a JumpTargetType means Off,
		/// which disables jumping.
		/// </summary>
		Index,
		Next
	};

	/// <summary>
	/// Specifies the import normalization type as described by IMPort:NORMalize.
	/// This setting is applied upon import of a waveform file.
	/// </summary>
	public enum NormalizationType
	{
		/// <summary>Source waveform is not normalized; the DAC value for each
		/// point is passed to the Arbitrary Waveform Generator as a real number without
		/// change but with checking for range and other errors.</summary>
		None,

		/// <summary>Normalization at full scale identifies the peak excursion above and 
		/// below the user-defined zero reference, and then adjusts it to a setting 
		/// based on the current resolution.</summary>
		FullScale,

		/// <summary>
		/// Normalization at zero reference let you identify which vertical level is
		/// zero to make sure it is mapped to output zero volts. The zero
		/// reference point is the exact center of the raw digitizing level range;
		/// thus, if the resolution is 14 bits, the range shifts from 0 to 16383 to a
		/// zero-centered range of -8192 to +8192.
		/// </summary>
		ZReference
	};

	/// <summary>
	/// Identifies a slope; a rising edge is <v>Positive</v> and a falling edge
	/// is <v>Negative</v>.
	/// </summary>
	public enum Polarity
	{
		/// <summary>
		/// Polarity and Slope hold the same two members in the same order, so both map to the same
		/// numeric values.
		/// </summary>
		Positive,
		Negative
	};

	/// <summary>
	/// Specifies the source of the reference oscillator.
	/// </summary>
	public enum ReferenceOscillatorSource
	{
		Internal,
		External
	};

	/// <summary>
	/// Identifies the run mode of the instrument.
	/// </summary>
	public enum RunMode
	{
		Continuous,
		Triggered,
		Gated,
		Sequence
	};

	/// <summary>
	/// Identifies the run state of the instrument.
	/// </summary>
	public enum RunState
	{
		Stopped,
		WaitingForTrigger,
		Running
	};

	/// <summary>
	/// Identifies a slope; either <v>Positive</v> or <v>Negative</v>.
	/// </summary>
	public enum Slope
	{
		Positive,
		Negative
	};

	/// <summary>Identifies the output type of a waveform file.</summary>
	public enum WaveformType
	{
		Integer,
		Real
	};

	public enum ImportFileType
	{
		/// <summary>
		/// The order of these members fixes their numeric values, so keep it unchanged wherever
		/// they are cast or used as indexes.
		/// </summary>
		ISF, TDS, TXT, TXT8, TXT10, TXT14, WFM, PAT, TFW
	}

	/// <summary>
	/// Specifies the source of the trigger; <v>Internal</v> uses the internal trigger
	/// system and <v>External</v> looks for edges on the SMB connector labeled "Trigger".
	/// </summary>
	public enum TriggerSequenceSource
	{
		Internal,
		External
	};

	public enum ClockSource
	{
		Internal, External
	}

	public enum WaveformValueWhileWaiting
	{
		First, Last
	}


	/// <summary>
	/// General Purpose Interface Bus (GPIB) interface to Zalrotor AWG700 over the LAN network.
	/// </summary>
	public interface IArbitraryWaveformGenerator_Zalrotor
	{
		/// <summary>
		/// Resets the instrument by sending a *RST command. The instrument
		/// internal state conditions are set to factory default.
		/// </summary>
		void Reset();

		/// <summary>
		/// ControlGet and ControlSet form matching pairs; a value written by a setter can be read
		/// back with the getter of the same name.
		/// </summary>
		ClockSource ControlGetClockSource();

		RunMode ControlGetRunMode();

		RunState ControlGetRunState();

		void ControlSetClockSource(ClockSource clockSource);

		void ControlSetRunMode(RunMode runMode);

		/// <summary>
		/// Pass true to start the output and false to stop it; use ControlGetRunState to read the
		/// resulting state.
		/// </summary>
		void ControlSetRunState(bool run);

		void ControlSettingsRestore(string filenameOnAWG);

		void ControlSettingsSave(string filenameOnAWG);

		void DiagnosticRunAllSelfTests();

		void MassMemoryCreateDirectory(string directoryOnAWG);

		void MassMemoryDelete(string filenameOnAWG);

		/// <summary>Returns a string of wrapped 512 characters per line.</summary>
		/// <returns>Returns a string of wrapped 512 characters per line.</returns>
		string MassMemoryGetCatalog();

		/// <summary>
		/// Copies a file from the instrument's mass memory to a path on the local machine;
		/// MassMemorySetData copies in the opposite direction.
		/// </summary>
		void MassMemoryGetData(string filenameOnAWG, string filenameOnLocalMachine);

		string MassMemoryGetDirectory();

		string MassMemoryGetStorageDevice();

		void MassMemorySetData(string filenameOnAWG, string filenameOnLocalMachine);

		void MassMemorySetDirectory(string directoryOnAWG);

		void MassMemorySetStorageDevice(string storageDeviceOnAWG);

		void MiscAbort();

		void MiscDisableErrorChecking();

		void MiscEnableErrorChecking();

		void MiscWaitForPendingOperations();

		double OutputGetLowPassFilterFrequency();

		bool OutputGetState();

		void OutputSetLowPassFilterFrequency(double frequency);

		/// <summary>
		/// Removes the low-pass filter limit entirely, which cannot be expressed as a finite value
		/// in OutputSetLowPassFilterFrequency.
		/// </summary>
		void OutputSetLowPassFilterFrequencyInfinite();

		void OutputSetState(bool on);

		double SourceGetAmplitudeVolts();

		/// <summary>
		/// Markers are identified by an integer number that is passed unchanged to the
		/// implementation.
		/// </summary>
		double SourceGetMarkerHighLevelVolts(int marker);

		double SourceGetMarkerLowLevelVolts(int marker);

		ReferenceOscillatorSource SourceGetReferenceOscillatorSource();

		/// <summary>
		/// The flag selects the older AWG400 to 700 file naming, and it must match the flag used in
		/// SourceSetWaveform.
		/// </summary>
		string SourceGetWaveform(bool awg400to700File);

		void SourceSetAmplitudeVolts(double amplitudeVolts);

		void SourceSetMarkerHighLevelVolts(int marker, double highLevelVolts);

		void SourceSetMarkerLowLevelVolts(int marker, double lowLevelVolts);

		void SourceSetReferenceOscillatorSource(ReferenceOscillatorSource referenceOscillatorSource);

		void SourceSetWaveform(bool awg400to700File, string waveformName);

		bool SystemGetKeyboardLockState();

		string SystemGetScpiVersion();

		void SystemSetKeyboardLock(bool on);

		/// <summary>used by the AWG70000A and AWG70000A</summary>
		/// <returns></returns>
		double TriggerSequenceGetImpedanceOhms();

		/// <summary>
		/// Queries the state of the trigger level associated with the active trigger source.
		/// If TRIGger:SEQuence:SOURce INTernal is specified then it queries :INTernal:
		/// result; if TRIGger:SEQuence:SOURce EXTernal is configured then it queries ':EXTernal:'.
		/// The signal environment and trigger level must match; otherwise unpredictable AWG
		/// behavior results.
		/// </summary>
		/// <returns>Returns the trigger level in volts.</returns>
		double TriggerSequenceGetLevelVolts();

		/// <summary>Queries the trigger slope of a signal.</summary>
		/// <returns>Returns the trigger slope/polarity of a signal; polarity is a numeric
		/// (output) that defines the slope of the trigger as Positive (+) or Negative (-).</returns>
		Polarity TriggerSequenceGetPolarity();

		/// <summary>Queries the slope of a signal.</summary>
		/// <returns>Returns one of TriggerSlope's enumeration constants.</returns>
		Slope TriggerSequenceGetSlope();

		/// <summary>
		/// Queries the trigger source to see which one is enabled.
		/// The source is reported as either TrigSrc.Internal or TrigSrc.External.
		/// </summary>
		/// <returns>Returns the trigger source.</returns>
		TriggerSequenceSource TriggerSequenceGetSource();

		/// <summary>
		/// Queries the AWA70000A/AWG10002 to determine the present (as set using
		/// :TRIGger:SEQuence:TIMer) timer interval of the trigger system.
		/// The timer interval is expressed as a real number in seconds.
		/// </summary>
		/// <returns>Returns the timer interval in seconds.</returns>
		double TriggerSequenceGetTimerSeconds();

		/// <summary>Used to force an immediate trigger (software trigger) signal to generate.</summary>
		void TriggerSequenceImmediate();

		/// <summary>
		/// Specifies trigger impedance to either 50 Ohms or 1000 Ohms.
		/// </summary>
		/// <param name="impedanceOhms">Specify a value of either <term>50</term> or
		/// <term>1000</term>. This value is rounded to the closest value supported
		/// by the AWG; other values cause an SCPI parameter error.</param>
		void TriggerSequenceSetImpedanceOhms(double impedanceOhms);

		/// <summary>
		/// Specifies a trigger level for the AWG70000A/AWG10002.
		/// </summary>
		/// <param name="triggerInputLevelVolts">Expressed in volts.</param>
		void TriggerSequenceSetLevelVolts(double triggerInputLevelVolts);

		/// <summary>
		/// Specifies the waveform output polarity.
		/// </summary>
		/// <param name="polarity">Specifies the polarity of the signal.</param>
		void TriggerSequenceSetPolarity(Polarity polarity);

		/// <summary>
		/// The trigger setters pair with the TriggerSequenceGet methods documented above; the timer
		/// value is in seconds.
		/// </summary>
		void TriggerSequenceSetSlope(Slope slope);
		void TriggerSequenceSetSource(TriggerSequenceSource triggerSequenceSource);
		void TriggerSequenceSetTimerSeconds(double timerSeconds);
	}

	/// <summary>
	/// General Purpose Interface Bus (GPIB) interface to a Zalrotor AWG70000A over the LAN network.
	/// </summary>
	public interface IArbitraryWaveformGenerator_Zalrotor_7000 : IArbitraryWaveformGenerator_Zalrotor
	{
		/// <summary>
		/// Extends the base AWG contract with the sequencer, event, waveform-list and marker
		/// commands of the larger instruments.
		/// </summary>
		int ControlGetAvailableChannelCount();
		int ControlGetClockDividerRate();
		double ControlGetDcOutputLevelOffsetVolts();
		/// <summary>
		/// Returns true if the DC output that ControlSetDcState switches is on.
		/// </summary>
		bool ControlGetDcState();

		/// <summary>
		/// Determines whether data is or isn't outputted as two 64 bit words. When the interleave state
		/// is on then the sample rate has been doubled over the previous rate since interleaving adds
		/// the points between a given two points.
		/// </summary>
		/// <returns>Returns true if interleaving is on.</returns>
		bool ControlGetInterleaveState();

		/// <summary>
		/// If interleaving mode is on then when this command is invoked the zero ordered hold interpolation
		/// results in output of two constant values for the duration of two output sample periods.
		/// </summary>
		/// <returns></returns>
		bool ControlGetInterleaveZeroing();
		bool ControlGetRawDacWaveformOutputState();
		double ControlGetRepetitionRate();
		bool ControlGetRepetitionRateHold();
		/// <summary>
		/// used only on the AWG70000A and AWG10002
		/// Queries the current sequencer position. Returns 1 to 20,000 for
		///  the AWG70000A and 1 to 20,000 for the AWG10002.
		/// </summary>
		/// <returns></returns>
		int ControlGetSequencerPosition();
		/// <summary>
		/// Hardware or Software, as described on SequencerType below.
		/// </summary>
		SequencerType ControlGetSequencerType();
		string ControlGetSetupFilenameOnAWG();

		void ControlSetClockDividerRate(int clockDividerRate);
		void ControlSetDcOutputOffsetLevelVolts(double offsetLevelVolts);
		void ControlSetDcState(bool on);
		void ControlSetInterleaveState(bool on);
		void ControlSetInterleaveZeroing(bool on);
		void ControlSetRawDacWaveformOutputState(bool on);
		void ControlSetRepetitionRate(double repetitionRate);
		void ControlSetRepetitionRateHold(bool on);

		bool DisplayGetSequenceWindowState();
		bool DisplayGetWaveformWindowState();
		void DisplaySetSequenceWindowState(bool restored);
		void DisplaySetWaveformWindowState(bool restored);

		/// <summary>Generates a wait event, which only the A71000A/AWG10002 uses, to
		/// immediately jump to the next step in a sequence.</summary>
		void EventForceImmediate();

		double EventGetImpedanceOhms();
		JumpType EventGetJumpType();

		double EventGetLevelVolts();
		Polarity EventGetPolarity();

		void EventSetImpedanceOhms(double impedanceOhms);
		void EventSetJumpType(JumpType jumpType);
		void EventSetLevelVolts(double levelVolts);
		void EventSetPolarity(Polarity polarity);

		CouplingType InstrumentGetCoupling();
		void InstrumentSetCoupling(CouplingType couplingType);

		NormalizationType MassMemoryGetImportNormalizeType();
		bool MassMemoryGetImportUpdateFrequencyState();
		bool MassMemoryGetImportUpdateLevelState();

		/// <summary>
		/// The specified file is added to the bottom of the current file waveform list;
		/// if the file name matches one that already exists in the instrument then the
		/// file name specified in this command is altered by adding "_1" to the end of
		/// the name. If that file name also exists then a "_2" is added and so on until
		/// the name doesn't match any other waveform names which exist.
		/// </summary>
		/// <param name="waveformName">
		/// The name of the waveform in the AWG10002/AWG70000A. If the name matches another
		/// one in the list then the name "_1" is added to the end of the name; if that name
		/// also exists then "_2" is added, etc. until the name is unique.
		/// </param>
		/// <param name="filenameOnAWG">
		/// Specifies the name of the file on the AWG70000A/AWG10002 to be imported. There
		/// can only be one source file in a given import command in this release. Multiple
		/// sources results in the instrument setting the filenameOnLocalMachine and subsequent
		/// sources to a default waveform that is created on the instrument.
		/// </param>
		/// <param name="importFileType">Specifies the type of audiotory waveform file to import.</param>
		void MassMemoryImport(string waveformName, string filenameOnAWG, ImportFileType importFileType);
		void MassMemorySetImportNormalizeType(NormalizationType normalizationType);
		void MassMemorySetImportUpdateFrequencyState(bool updateSamplingRate);
		void MassMemorySetImportUpdateLevelState(bool modifyAmplitudeAndOffset);
		/// <summary>
		/// Sequence element methods take an elementIndex, which ControlGetSequencerPosition reports
		/// as starting at 1; stay within SequenceGetLength.
		/// </summary>
		int SequenceGetElementGotoIndex(int elementIndex);
		bool SequenceGetElementGotoState(int elementIndex);
		int SequenceGetElementJumpTargetIndex(int elementIndex);
		JumpTargetType SequenceGetElementJumpTargetType(int elementIndex);
		int SequenceGetElementLoopCount(int elementIndex);
		bool SequenceGetElementLoopInfinite(int elementIndex);
		bool SequenceGetElementTriggerWaitState(int elementIndex);
		string SequenceGetElementWaveform(int elementIndex);
		int SequenceGetLength();

		/// <summary>Forces an immediate jump in the sequenceList to the
		/// element indicated.</summary>
		/// <param name="elementIndex">An element in the sequenceList.</param>
		void SequenceJumpImmediate(int elementIndex);

		/// <summary>
		/// Set the element's target type to Index before its jump target index has any effect; the
		/// Off target type disables jumping.
		/// </summary>
		void SequenceSetElementGotoIndex(int elementIndex, int gotoIndex);
		void SequenceSetElementGotoState(int elementIndex, bool on);
		void SequenceSetElementJumpTargetIndex(int elementIndex, int jumpIndex);
		void SequenceSetElementJumpTargetType(int elementIndex, JumpTargetType jumpTargetType);
		void SequenceSetElementLoopCount(int elementIndex, int loopCount);
		void SequenceSetElementLoopInfinite(int elementIndex, bool on);
		void SequenceSetElementTriggerWaitState(int elementIndex, bool on);
		void SequenceSetElementWaveform(int elementIndex, string waveformName);
		/// <summary>
		/// Resizing the sequence changes which element indexes are valid for the per-element
		/// methods above.
		/// </summary>
		void SequenceSetLength(int length);
		int SourceGetDacResolutionBits();
		double SourceGetDelayAdjustSeconds();
		double SourceGetDelayPoints();
		double SourceGetHighLevelVolts();
		HoldParameter SourceGetHoldParameter();
		double SourceGetLowLevelVolts();
		double SourceGetMarkerAmplitudeVolts(int marker);


		/// <summary>
		/// Accesses the picosecond skew of a marker output signals relative to the waveform.
		/// </summary>
		/// <param name="marker"></param>
		/// <returns>Returns a skew value in seconds. This value is expressed in seconds.</returns>
		double SourceGetMarkerDelaySeconds(int marker);
		double SourceGetMarkerOffsetVolts(int marker);
		double SourceGetOffsetVolts();
		double SourceGetPhaseDegrees();
		double SourceGetReferenceOscillatorFrequencyHz();
		int SourceGetReferenceOscillatorMultiplier();
		ReferenceOscillatorType SourceGetReferenceOscillatorType();

		/// <summary>
		/// Gets the sample rate being output by the instrument. If both interleaving hardware
		/// and software are used then the returned value is 2-4 times the default sampling
		/// rate of the instrument; the multiplier is ControlGetInterleaveZeroing() ? 4 : 2.
		/// </summary>
		/// <returns>Returns the sampling rate in hertz.</returns>
		double SourceGetSamplingFrequencyHz();
		/// <summary>
		/// Skew is given in picoseconds here, while the marker delay methods use seconds; 1 ps is
		/// 1e-12 s.
		/// </summary>
		double SourceGetSkewPicoSeconds();
		void SourceSetDacResolutionBits(int resolutionBits);
		void SourceSetDelayAdjustSeconds(double delayAdjustSeconds);

		/// <summary>
		/// Used only by the AWG10002 and AWG70000A.
		/// Adjusts the delay of the markers and enables normalization to zero reference for export.
		/// </summary>
		/// <param name="delayPoints"></param>
		void SourceSetDelayPoints(double delayPoints);

		/// <summary>
		/// used only on the AWG70000A and AWG10002
		/// On the instrument choices are
		/// [SOURce[1]]:GAIN =
		///   AMPLitude | HVOLtage |
		///  LOW=          HLEVel
		/// </summary>
		/// <param name="highLevelVolts"></param>
		void SourceSetHighLevelVolts(double highLevelVolts);
		void SourceSetHoldParameter(HoldParameter holdParameter);
		void SourceSetLowLevelVolts(double lowLevelVolts);

		/// <summary>
		/// Sets the maximum amplitude of the marker as defined by the instrument's OFFSet setting.
		/// </summary>
		/// <param name="marker"></param>
		/// <param name="amplitudeVolts"></param>
		void SourceSetMarkerAmplitudeVolts(int marker, double amplitudeVolts);

		/// <summary>
		/// Accesses the picosecond skew of a marker output signal relative to the waveform.
		/// </summary>
		/// <param name="marker"></param>
		/// <param name="delaySeconds"></param>
		void SourceSetMarkerDelaySeconds(int marker, double delaySeconds);

		/// <summary>
		/// Sets the offset of the specified marker signal.
		/// </summary>
		/// <param name="marker"></param>
		/// <param name="offsetVolts"></param>
		void SourceSetMarkerOffsetVolts(int marker, double offsetVolts);
		/// <summary>
		/// Sets the output offset.
		/// </summary>
		/// <param name="offsetVolts">expressed in volts.</param>
		void SourceSetOffsetVolts(double offsetVolts);
		void SourceSetPhaseDegrees(double phaseDegrees);
		void SourceSetReferenceOscillatorFrequencyHz(double referenceOscillatorFrequencyHz);
		/// <summary>
		/// The resulting clock is the reference oscillator frequency times this multiplier; for
		/// example, 10 MHz times 8 gives 80 MHz.
		/// </summary>
		void SourceSetReferenceOscillatorMultiplier(int referenceOscillatorMultiplier);
		void SourceSetReferenceOscillatorType(ReferenceOscillatorType referenceOscillatorType);
		void SourceSetSamplingFrequencyHz(double samplingFrequencyHz);
		void SourceSetSkewPicoSeconds(double skewPicoSeconds);
		WaveformValueWhileWaiting TriggerSequenceGetWaveformValueWhileWaiting();
		void TriggerSequenceSetWaveformValueWhileWaiting(WaveformValueWhileWaiting waveformValueWhileWaiting);

		/// <summary>Deletes all the waveforms that exist in the Arbitrary Waveform
		/// Generator's (AWG) instrument waveformList.</summary>
		void WaveformListDeleteAllWaveforms();

		/// <summary>Deletes the specified waveform in the instrument's waveform list. It is
		/// recommended that this function should be combined with a query of the current waveform
		/// list using :WLIST:LIST? to ensure that the selected waveform was actually deleted.</summary>
		/// <param name="waveformName">The waveform in the waveformList to be deleted.</param>
		void WaveformListDeleteWaveform(string waveformName);


		/// <summary>
		/// Used to iterate through each waveform in the waveformList and get its name.
		/// </summary>
		/// <param name="waveformIndex"></param>
		/// <returns></returns>
		string WaveformListGetName(int waveformIndex);

		/// <summary>Gets the number of waveforms currently in the instrument's waveform list.</summary>
		/// <returns>Returns the number.</returns>
		int WaveformListGetSize();

		/// <summary>Gets the data for a user-specified waveform from the instrument's waveform list.</summary>
		/// <param name="waveformName"></param>
		/// <param name="filenameOnLocalMachine"></param>
		void WaveformListGetWaveformData(string waveformName, string filenameOnLocalMachine);

		/// <summary>
		/// Tells how many points comprise the specified waveform in the instrument's waveformList.
		/// </summary>
		/// <param name="waveformName"></param>
		/// <returns>Returns the integer number of waveform points.</returns>
		int WaveformListGetWaveformLengthPoints(string waveformName);
		/// <summary>
		/// Returns the predefined status as a raw integer rather than as a bool.
		/// </summary>
		int WaveformListGetWaveformPredefinedStatus(string waveformName);

		string WaveformListGetWaveformTimestamp(string waveformName);

		WaveformType WaveformListGetWaveformType(string waveformName);

		/// <summary>
		/// Creates an empty waveform of the given size in points, which WaveformListSetWaveformData
		/// can then fill from a local file.
		/// </summary>
		void WaveformListNewWaveform(string waveformName, int size, WaveformType waveformType);

		void WaveformListSetWaveformData(string waveformName, string filenameOnLocalMachine);
	}

	/// <summary>Specifies the hardware or software sequencer to be used for
	/// executing the sequenceList by the instrument.</summary>
	public enum SequencerType
	{
		/// <summary>Specifies the hardware sequencer; supports all event targets (goto)
		/// jump targets for the work products are checked against the previous 16 M of 
		/// waveform samples; a run-time error will occur if the event target
		/// index is not found.</summary>
		Hardware,

		/// <summary>Specifies the software sequencer; selecting this mode provides
		/// the same sequencing capability as in the 800XX series of Arbitrary Waveform
		/// Generators. This mode is determined when all of the waveforms which comprise
		/// the sequence are 12 bits or less; selecting this mode provides more flexible
		/// jump controls such as events with infinite counts.</summary>
		Software
	};

	/// <summary>
	/// Defined here, but the Display window methods use bool instead, where true means the window
	/// is restored.
	/// </summary>
	public enum WindowState
	{
		Minimized, Restored
	};

	/// <summary>D/A resolution full scale output level modifier.</summary>
	public enum HoldParameter
	{
		Phase,
		Delay,
		Point
	}

	public enum CouplingType
	{
		/// <summary>No coupling between corresponding channels.</summary>
		None,

		/// <summary>Pairs of corresponding channels are coupled with each other; three pairs
		/// exist; note on the AWG5014 two pairs of channels are supported.</summary>
		Pair,

		/// <summary>All channels are coupled to all other channels.</summary>
		All
	}
}
