/*
 * Supplies one process-wide QCommunicatorBase, created as a QCommunicator on the first read of
 * Instance. The lock means concurrent first reads create only one instance, and every caller
 * shares its subscriptions and broadcasts.
 */
namespace EVNEZO.CustomControls.QChart.Model.Concrete
{
    using EVNEZO.CustomControls.QCommunicator;

    /// <summary>
    /// Chart Communicator
    /// </summary>
    public class ChartCommunicator
    {
        private static QCommunicatorBase communicator;

        private static readonly object objLock = new object();

        public static QCommunicatorBase Instance 
        { 
            get 
            {
                lock (objLock)
                {
                    if (communicator == null)
                    {
                        communicator = new QCommunicator();
                    }
                }

                return communicator;
            }
        }
    }
}
