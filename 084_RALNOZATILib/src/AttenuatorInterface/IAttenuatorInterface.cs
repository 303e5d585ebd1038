/*
 * Declares a device-name query and per-channel attenuation set and get, where the channel defaults
 * to 1.
 */
namespace RALNOZA.TILib.AttenuatorInterface
{
    public interface IAttenuatorInterface
    {
        #region Attenuator/Amplifier Commands

        string GetDeviceName();
        void SetAttenuation(double attenuation, int channel = 1);
        double GetAttenuation(int channel = 1);

        #endregion
    }
}
