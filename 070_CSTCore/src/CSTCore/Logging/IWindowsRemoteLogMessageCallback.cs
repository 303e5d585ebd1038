/*
 * WCF callback contract whose one-way call pushes a LogMessage without waiting for a reply.
 */
using System.ServiceModel;

namespace CSTCore.Logging
{
    [ServiceContract]
    public interface IWindowsRemoteLogMessageCallback
    {
        [OperationContract(IsOneWay = true)]
        void EnqueueLogMessage(LogMessage logMessage);
    }
}
