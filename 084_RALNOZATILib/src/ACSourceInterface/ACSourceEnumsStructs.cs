using RALNOZA.TILib.ACSourceInterface;

namespace RALNOZA.TILib.ACSourceInterface
{
	#region ENUMS

	/// <summary>
	/// Defines EnableDisable mode
	/// </summary>
	public enum EnableDisable
	{
		/// <summary>Disables extra properties</summary>
		DISABLE = 0,
		/// <summary>Enable extra properties</summary>
		ENABLE
	}

	/// <summary>
	/// Defines FrequencyEnum for specifying presets
	/// </summary>
	public enum FrequencyEnum
	{
		/// <summary>No Preset define</summary>
		NO_TYPE = 0,
		/// <summary>Fixed sine wave single tone</summary>
		CW,
		/// <summary>Full single tone frequency span</summary>
		IMMediate
	}

	/// <summary>
	/// Defines the ACSource's output measureCurrent
	/// </summary>
	public enum CurrentMeasurement
	{
		// defines an alternating current.  Unit: amperes
		AC = 0,
		// defines a direct current.  Unit: amperes
		DC,
		// defines a root mean square value of a net AC and DC current .  Unit: amperes
		ACDC,
		// defines a maximum value of the voltage waveform.  Unit: amperes
		AMPLITUDE_MAXIMUM,
		// the ratio of the maximum value of a waveform to it’s root-mean-square value on a given time.  Unit: unitless
		CRESTFACTOR,
		// The surge of current into the device and its associated loads that each initially have zero stored energy.  Unit: amperes
		INRUSH
	}

	/// <summary>
	/// Defines the ACSource's measureCurrent's current range.  This value will be auto-selected if Auto is chosen.
	/// </summary>
	public enum CurrentRange
	{
		/// <summary>
		/// Auto must stay after the fixed ranges, because its value 3 depends on One to Three
		/// holding 0 to 2.
		/// </summary>
		One = 0,
		Two,
		Three,
		Auto
	}

	/// <summary>
	/// Defines the ACSource's configureCoupling to be either AC or DC
	/// </summary>
	public enum ConfigureCoupling
	{
		/// <summary>
		/// The values 0 and 1 are set on purpose and match the AC and DC order in
		/// CurrentMeasurement. Reordering the members changes their numeric values.
		/// </summary>
		AC = 0,
		DC
	}
	#endregion
}
