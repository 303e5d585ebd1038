/*
 * Bundles a test with a System.Threading.Timer; it has no behavior of its own.
 */
using System.Threading;
namespace RALNOZA.QTMApplication
{
    class SimulationData
    {
        public BaseTest Test;
        public Timer timer;
    }
}
