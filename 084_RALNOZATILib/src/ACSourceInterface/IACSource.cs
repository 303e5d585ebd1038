/*
 * Declares the contract for driving an AC power source: identity, clock and local/remote control,
 * per-phase instrument selection, measurements, output enable, slew, protection limits, frequency,
 * voltage and phase settings, and status registers, along with the option enums these calls take.
 * Every Set method except SetLocal, SetRemote and SetInstrumentSelectOutput returns a string or a
 * double. No shared state or call order is defined here; both are left to the implementing class.
 */
namespace RALNOZA.TILib.ACSourceInterface
{
	public interface IACSource
	{
		void Reset();
		string GetModelNumber();
		string GetSystemError();
		string GetSystemVersion();
		void SetLocal();
		void SetRemote();

		/// <summary>
		/// Date and time parts are passed in as strings and the results come back as strings, so
		/// the caller and the implementation handle any number formatting.
		/// </summary>
		string SetDate(string yearNum, string monthNum, string dayNum);
		string GetDate();
		string SetTime(string hourNum, string minuteNum, string secondNum);
		string GetTime();

		string SetInstrumentEdit(InstrumentEdit setting);
		string GetInstrumentEdit();
		string SetInstrumentCouple(InstrumentCouple coupling);
		string GetInstrumentCouple();
		string SetInstrumentNSelect_Phase(InstrumentNSelect phase);
		string GetInstrumentNSelect_Phase();
		/// <summary>
		/// Unlike the other instrument setters, this one returns nothing, and there is no matching
		/// getter, so the selected output cannot be read back through this interface.
		/// </summary>
		void SetInstrumentSelectOutput(InstrumentSelect output);
		string SetInstrumentOneThreePhase(InstrumentPhase phase);
		string GetInstrumentOneThreePhase();

		/// <summary>
		/// Each Measure method returns a plain double. The enum argument chooses which quantity is
		/// read, and each method name ends in its unit (A, Hz, W, V).
		/// </summary>
		double MeasureCurrentA(CurrentMeasurement desiredMeasurement);
		double MeasureFrequencyHz();
		double MeasurePowerW(PowerMeasurement desiredMeasurement);
		double MeasureVoltageV(VoltageMeasurement desiredMeasurement);
		double MeasureLineV(LineMeasurement desiredMeasurement);

		string SetOutputEnableState(State onOff);
		string GetOutputEnableState();
		string SetEnableOutputRelay(State onOff);
		string GetEnableOutputRelay();
		double SetACSlewRate(double v_ms);
		double GetACSlewRate();
		double SetDCSlewRate(double v_ms);
		double GetDCSlewRate();
		double SetSlewFrequency(double hz_ms);
		double GetSlewFrequency();
		string SetOutputCoupling(OutputCoupling coupling);
		string GetOutputCoupling();
		void OutputProtectionClear();

		double SetOverCurrentProtectionLimit(double thresholdAmps);
		double GetOverCurrentProtectionLimit();
		/// <summary>
		/// The parameter is named in tenths of a second, so a 1.5 s delay would be passed as 15,
		/// even though the type is double.
		/// </summary>
		double SetOCTriggerDelay(double delay_tenthsS);
		double GetOCTriggerDelay();
		/// <summary>
		/// Inrush times are taken as short, so the largest value a caller can pass is 32767 ms,
		/// while the getters return double.
		/// </summary>
		double SetInrushMeasurementStart(short time_ms);
		double GetInrushMeasurementStart();
		double SetInrushInterval(short time_ms);
		double GetInrushInterval();
		double SetCurrentRange(CurrentRange range);
		double GetCurrentRange();

		double SetFrequency(double frequency, FrequencyEnum type);
		double GetFrequency(FrequencyEnum type);
		double SetFrequencyLimit(double maxFrequency);
		double GetFrequencyLimit();

		double SetOverPowerProtection(double powerLimit_W);
		double GetOverPowerProtection();

		double SetOutputVoltageAC(double volts);
		double GetOutputVoltageAC();
		double SetOutputVoltageDC(double volts);
		double GetOutputVoltageDC();
		double SetVoltageLimitAC(double volts);
		double GetVoltageLimitAC();
		double SetVoltageLimitDCPlus(double volts);
		double GetVoltageLimitDCPlus();
		double SetVoltageLimitDCMinus(double volts);
		double GetVoltageLimitDCMinus();
		string SetVoltageRange(VoltageRange range);
		string GetVoltageRange();

		string ConfigureInhibit(EnableDisable enableDisable);
		string ConfigureExternal(State onOff);
		string ConfigureCoupling(ConfigureCoupling coupling);
		string ConfigureExtOn(EnableDisable enableDisable);

		/// <summary>
		/// Phase angles are doubles in degrees. SetPhaseSequence, SetPhaseRelock and
		/// SetThreePhaseState instead take enums and return strings.
		/// </summary>
		double SetPhaseOnDegrees(double phase);
		double SetPhaseOffDegrees(double phase);
		double SetPhase12Degrees(double phase);
		double SetPhase13Degrees(double phase);
		string SetPhaseSequence(PhaseSequence sequence);
		string SetPhaseRelock(EnableDisable state);
		string SetThreePhaseState(ThreePhaseState phaseState);

		/// <summary>
		/// Operation status uses int with a uint enable argument. The questionable-status calls use
		/// ushort for both their inputs and their results, which limits their values to 0 to 65535.
		/// </summary>
		int StatusOperationQry();
		int StatusOperationEnable(uint byteSize);
		ushort StatusQuestionableConditionQry();
		ushort StatusQuestionableEventQry();
		ushort StatusQuestionableEnable(ushort SixteenBits);
		ushort StatusquestionableNTRansition(ushort SixteenBits);
		ushort StatusquestionablePTRansition(ushort SixteenBits);
	}

	public enum InstrumentCouple
	{
		COUPLE_NONE,
		COUPLE_ALL
	}

	public enum InstrumentEdit
	{
		EDIT_EACH,
		EDIT_ALL
	}

	public enum InstrumentNSelect
	{
		NSELECT_1,
		NSELECT_2,
		NSELECT_3
	}

	public enum InstrumentPhase
	{
		PHASE_THREE,
		PHASE_SINGLE
	}

	public enum InstrumentSelect
	{
		SELECT_OUTPUT1,
		SELECT_OUTPUT2,
		SELECT_OUTPUT3
	}

	public enum LineMeasurement
	{
		V12,
		V23,
		V31
	}

	public enum OutputCoupling
	{
		AC,
		DC,
		ACDC
	}

	public enum PhaseSequence
	{
		POSITIVE,
		NEGATIVE
	}

	public enum PowerMeasurement
	{
		AC,
		APPARENT,
		REACTIVE,
		POWERFACTOR,
		TOTAL,
		TOTAL_APPARENT
	}

	/// <summary>
	/// OFF and ON take the default values 0 and 1, so default(State) is OFF, and reordering the
	/// members would change any value cast to an integer.
	/// </summary>
	public enum State
	{
		OFF,
		ON
	}

	public enum ThreePhaseState
	{
		INDEPENDANT,
		SAMEFREQUENCY,
		BALANCED
	}

	public enum VoltageMeasurement
	{
		AC,
		DC,
		ACDC,
		AMPLITUDE_MAXIMUN
	}

	public enum VoltageRange
	{
		LOW,
		HIGH,
		AUTO
	}
}
