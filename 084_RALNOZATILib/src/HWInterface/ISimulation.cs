namespace RALNOZA.TILib.HWInterface
{
    /// <summary>
    /// Marks a hardware interface class that simulates its bus; the resource manager requires it
    /// of the interface class it picks when a configuration runs in simulation mode.
    /// </summary>
    public interface ISimulation
    {
    }
}
