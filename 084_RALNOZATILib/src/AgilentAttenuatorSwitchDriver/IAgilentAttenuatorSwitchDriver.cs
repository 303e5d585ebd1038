/*
 * Declares a driver contract for a switch unit that sets supply voltage per bank, counts and
 * clears relay cycles per channel, sets and reads attenuator levels in dB by location, and opens,
 * closes and queries switch paths and per-bank TTL lines.
 */
namespace RALNOZA.TILib.AgilentAttenuatorSwitchDriver
{
	/// <summary>
	/// AttenuatorLocation1 and AttenuatorLocation2 share the values 0 and 1 with X and Y, so
	/// ToString on those values may print either name. X2 and Y2 are 2 and 3.
	/// </summary>
	public enum AttenuatorLocation
	{
		X,
		Y,
		X2,
		Y2,
		AttenuatorLocation1 = X,
		AttenuatorLocation2 = Y
	}

	public enum AttenuatorType
	{
		NA,
		AG8494G,
		AG8495G,
		AG8495K,
		AG8496G,
		AG8497K,
		AG84904K,
		AG84905M,
		AG84906K,
		AG84907K,
		AG84908M
	}

	public enum Bank
	{
		A,
		B
	}

	public enum SupplyVoltage
	{
		OFF,
		P5,
		P15,
		P24,
		USER
	}

	public interface IAgilentAttenuatorSwitchDriver
	{
		void Reset();

		void CommonSetSupplyVoltage(Bank bank, SupplyVoltage supplyVoltage);
		SupplyVoltage CommonGetSupplyVoltage(Bank bank);
		double CommonGetNumberOfRelayCycles(int channel);
		void CommonClearRelayCycles(int channel);
		void CommonClearAllRelayCycles();

		void AttenuatorConfigureType(AttenuatorLocation attenuatorLocation, AttenuatorType attenuatorType);
		void AttenuatorSetLevelDB(AttenuatorLocation attenuatorLocation, double attenuationValueDB);
		double AttenuatorGetLevelDB(AttenuatorLocation attenuatorLocation);

		void SwitchClosePath(int channel);
		void SwitchCloseAllPaths();
		void SwitchOpenPath(int channel);
		void SwitchOpenAllPaths();
		bool SwitchIsPathOpen(int channel);
		bool SwitchIsPathClosed(int channel);
		void SwitchSetTtlState(Bank bank, bool state);
		bool SwitchGetTtlState(Bank bank);
	}
}
