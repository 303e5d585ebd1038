using System;

namespace RALNOZA.QSPRAutomation
{
    namespace Internal
    {
        /// <summary>
        /// This class enables a Delegate inside of an interface to be exported and used as an event
        /// handler in an external assembly external assebly (for example: QSPR).
        /// </summary>
        public class ClearLogShim : System.MarshalByRefObject
        {
            //Constructor cannot be invoked directly (all construction must be through Wrap 
            //     function below).
            private ClearLogShim()
            { }

            //Delegate which will be invoked when interface publishes event
            private RALNOZA.QSPRAutomation.Internal.ClearLogDelegate target;

            //Any parameters and return values will need to be serialized.  
            public void DoInvoke()
            {
                // This runs in the domain where the shim was created, so the handler executes
                // there and any exception it throws travels back across the boundary to the
                // caller.
                target();
            }

            public static RALNOZA.QSPRAutomation.Internal.ClearLogDelegate Wrap(RALNOZA.QSPRAutomation.Internal.ClearLogDelegate handler)
            {
                // Every call builds a new shim, so wrapping the same handler twice gives two
                // delegates that do not compare equal. Keep the delegate returned here if it must
                // later be removed from an event.
                ClearLogShim shim = new ClearLogShim();
                // The handler is stored as given and not checked, so a null handler is only
                // noticed when the event is raised.
                shim.target = handler;
                // The returned delegate points at DoInvoke on a MarshalByRefObject, so it is the
                // shim, not the handler's owner, that gets marshaled by reference to the other
                // domain. The handler's owner therefore never has to be remotable itself.
                return new RALNOZA.QSPRAutomation.Internal.ClearLogDelegate(shim.DoInvoke);
            }

            //Don't let .NET Remoting time this object out when no longer used.
            public override object InitializeLifetimeService()
            {
                // Returning null gives this object an infinite lease, so the remoting proxy held
                // by the other side stays valid however long it sits idle. Without it, the default
                // lease would lapse and later event calls would fail on a disconnected object.
                return null;
            }
        }

        /// <summary>
        /// This class enables a Delegate inside of an interface to be exported and used as an event
        /// handler in an external assembly external assebly (for example: QSPR).
        /// </summary>
        public class AppendToLogShim : System.MarshalByRefObject
        {
            //Constructor cannot be invoked directly (all construction must be through Wrap 
            //     function below).
            private AppendToLogShim()
            { }

            //Delegate which will be invoked when interface publishes event
            private RALNOZA.QSPRAutomation.Internal.AppendToLogDelegate target;

            //Any parameters and return values will need to be serialized.  
            public void DoInvoke(string logMessage)
            {
                // The string is passed by value across the boundary; the handler gets its own copy
                // in the shim's domain.
                target(logMessage);
            }

            public static RALNOZA.QSPRAutomation.Internal.AppendToLogDelegate Wrap(RALNOZA.QSPRAutomation.Internal.AppendToLogDelegate handler)
            {
                AppendToLogShim shim = new AppendToLogShim();
                shim.target = handler;
                // The result has the same delegate type as the input, so the caller can subscribe
                // it anywhere the unwrapped handler would fit.
                return new RALNOZA.QSPRAutomation.Internal.AppendToLogDelegate(shim.DoInvoke);
            }

            //Don't let .NET Remoting time this object out when no longer used.
            public override object InitializeLifetimeService()
            {
                return null;
            }
        }

        /// <summary>
        /// This class enables a Delegate inside of an interface to be exported and used as an event
        /// handler in an external assembly external assebly (for example: QSPR).
        /// </summary>
        public class SendMenuMessageToQSPRShim : System.MarshalByRefObject
        {
            //Constructor cannot be invoked directly (all construction must be through Wrap 
            //     function below).
            private SendMenuMessageToQSPRShim()
            { }

            //Delegate which will be invoked when interface publishes event
            private RALNOZA.QSPRAutomation.Internal.SendMenuMessageToQSPRDelegate target;

            //Any parameters and return values will need to be serialized.  
            public void DoInvoke(string message)
            {
                target(message);
            }

            public static RALNOZA.QSPRAutomation.Internal.SendMenuMessageToQSPRDelegate Wrap(RALNOZA.QSPRAutomation.Internal.SendMenuMessageToQSPRDelegate handler)
            {
                SendMenuMessageToQSPRShim shim = new SendMenuMessageToQSPRShim();
                shim.target = handler;
                return new RALNOZA.QSPRAutomation.Internal.SendMenuMessageToQSPRDelegate(shim.DoInvoke);
            }

            //Don't let .NET Remoting time this object out when no longer used.
            public override object InitializeLifetimeService()
            {
                return null;
            }
        }

        /// <summary>
        /// This class enables a Delegate inside of an interface to be exported and used as an event
        /// handler in an external assembly external assebly (for example: QSPR).
        /// </summary>
        public class SendSpecialMessageToQSPRShim : System.MarshalByRefObject
        {
            //Constructor cannot be invoked directly (all construction must be through Wrap 
            //     function below).
            private SendSpecialMessageToQSPRShim()
            { }

            //Delegate which will be invoked when interface publishes event
            private RALNOZA.QSPRAutomation.Internal.SendSpecialMessageToQSPRDelegate target;

            //Any parameters and return values will need to be serialized.  
            public object DoInvoke(string message, string additionalInformation)
            {
                // The returned object crosses the boundary, so it has to be serializable or derive
                // from MarshalByRefObject, or the call fails when the result is marshaled back.
                return target(message, additionalInformation);
            }

            public static RALNOZA.QSPRAutomation.Internal.SendSpecialMessageToQSPRDelegate Wrap(RALNOZA.QSPRAutomation.Internal.SendSpecialMessageToQSPRDelegate handler)
            {
                SendSpecialMessageToQSPRShim shim = new SendSpecialMessageToQSPRShim();
                shim.target = handler;
                // Since the wrapped delegate returns a value, only the last handler's result
                // reaches the caller if several are combined on one event.
                return new RALNOZA.QSPRAutomation.Internal.SendSpecialMessageToQSPRDelegate(shim.DoInvoke);
            }

            //Don't let .NET Remoting time this object out when no longer used.
            public override object InitializeLifetimeService()
            {
                return null;
            }
        }

        /// <summary>
        /// This class enables a Delegate inside of an interface to be exported and used as an event
        /// handler in an external assembly external assebly (for example: QSPR).
        /// </summary>
        public class SetGlobalVariableShim : System.MarshalByRefObject
        {
            //Constructor cannot be invoked directly (all construction must be through Wrap 
            //     function below).
            private SetGlobalVariableShim()
            { }

            //Delegate which will be invoked when interface publishes event
            private RALNOZA.QSPRAutomation.Internal.SetGlobalVariableDelegate target;

            //Any parameters and return values will need to be serialized.  
            public bool DoInvoke(string variableName, string value)
            {
                // The boolean result is marshaled back to the caller of the event, which makes
                // this call synchronous across the boundary.
                return target(variableName, value);
            }

            public static RALNOZA.QSPRAutomation.Internal.SetGlobalVariableDelegate Wrap(RALNOZA.QSPRAutomation.Internal.SetGlobalVariableDelegate handler)
            {
                SetGlobalVariableShim shim = new SetGlobalVariableShim();
                shim.target = handler;
                return new RALNOZA.QSPRAutomation.Internal.SetGlobalVariableDelegate(shim.DoInvoke);
            }

            //Don't let .NET Remoting time this object out when no longer used.
            public override object InitializeLifetimeService()
            {
                return null;
            }
        }

        /// <summary>
        /// This class enables a Delegate inside of an interface to be exported and used as an event
        /// handler in an external assembly external assebly (for example: QSPR).
        /// </summary>
        public class GetGlobalVariableShim : System.MarshalByRefObject
        {
            //Constructor cannot be invoked directly (all construction must be through Wrap 
            //     function below).
            private GetGlobalVariableShim()
            { }

            //Delegate which will be invoked when interface publishes event
            private RALNOZA.QSPRAutomation.Internal.GetGlobalVariableDelegate target;

            //Any parameters and return values will need to be serialized.  
            public string DoInvoke(string variableName)
            {
                // The string returned by the handler is copied back to the caller; a null result
                // arrives as null.
                return target(variableName);
            }

            public static RALNOZA.QSPRAutomation.Internal.GetGlobalVariableDelegate Wrap(RALNOZA.QSPRAutomation.Internal.GetGlobalVariableDelegate handler)
            {
                GetGlobalVariableShim shim = new GetGlobalVariableShim();
                shim.target = handler;
                return new RALNOZA.QSPRAutomation.Internal.GetGlobalVariableDelegate(shim.DoInvoke);
            }

            //Don't let .NET Remoting time this object out when no longer used.
            public override object InitializeLifetimeService()
            {
                return null;
            }
        }

        /// <summary>
        /// This class enables a Delegate inside of an interface to be exported and used as an event
        /// handler in an external assembly external assebly (for example: QSPR).
        /// </summary>
        public class GetTestTreeStatusShim : System.MarshalByRefObject
        {
            //Constructor cannot be invoked directly (all construction must be through Wrap 
            //     function below).
            private GetTestTreeStatusShim()
            { }

            //Delegate which will be invoked when interface publishes event
            private RALNOZA.QSPRAutomation.Internal.GetTestTreeStatusDelegate target;

            //Any parameters and return values will need to be serialized.  
            public int DoInvoke()
            {
                // The integer status is handed back unchanged; any meaning of its values is set by
                // the handler, not here.
                return target();
            }

            public static RALNOZA.QSPRAutomation.Internal.GetTestTreeStatusDelegate Wrap(RALNOZA.QSPRAutomation.Internal.GetTestTreeStatusDelegate handler)
            {
                GetTestTreeStatusShim shim = new GetTestTreeStatusShim();
                shim.target = handler;
                return new RALNOZA.QSPRAutomation.Internal.GetTestTreeStatusDelegate(shim.DoInvoke);
            }

            //Don't let .NET Remoting time this object out when no longer used.
            public override object InitializeLifetimeService()
            {
                return null;
            }
        }

        /// <summary>
        /// This class enables a Delegate inside of an interface to be exported and used as an event
        /// handler in an external assembly external assebly (for example: QSPR).
        /// </summary>
        public class SendMessageFromQSPRShim : System.MarshalByRefObject
        {
            //Constructor cannot be invoked directly (all construction must be through Wrap 
            //     function below).
            private SendMessageFromQSPRShim()
            { }

            //Delegate which will be invoked when interface publishes event
            private RALNOZA.QSPRAutomation.Internal.SendMessageFromQSPRDelegate target;

            //Any parameters and return values will need to be serialized.  
            public void DoInvoke(string serializedMessage)
            {
                // The message comes in as a string, so any structured content must already be
                // serialized by the sender and parsed by the handler.
                target(serializedMessage);
            }

            public static RALNOZA.QSPRAutomation.Internal.SendMessageFromQSPRDelegate Wrap(RALNOZA.QSPRAutomation.Internal.SendMessageFromQSPRDelegate handler)
            {
                SendMessageFromQSPRShim shim = new SendMessageFromQSPRShim();
                shim.target = handler;
                return new RALNOZA.QSPRAutomation.Internal.SendMessageFromQSPRDelegate(shim.DoInvoke);
            }

            //Don't let .NET Remoting time this object out when no longer used.
            public override object InitializeLifetimeService()
            {
                return null;
            }
        }

        /// <summary>
        /// This class enables a Delegate inside of an interface to be exported and used as an event
        /// handler in an external assembly external assebly (for example: QSPR).
        /// </summary>
        public class SetConfigInfoShim : System.MarshalByRefObject
        {
            //Constructor cannot be invoked directly (all construction must be through Wrap 
            //     function below).
            private SetConfigInfoShim()
            { }

            //Delegate which will be invoked when interface publishes event
            private RALNOZA.QSPRAutomation.Internal.SetConfigInfoDelegate target;

            //Any parameters and return values will need to be serialized.  
            public void DoInvoke(bool clearPrevious, string variableName, string value, bool includeInTestResults)
            {
                // All four arguments are forwarded in the same order they are received; changing
                // the order here would silently swap the two booleans or the two strings.
                target(clearPrevious, variableName, value, includeInTestResults);
            }

            public static RALNOZA.QSPRAutomation.Internal.SetConfigInfoDelegate Wrap(RALNOZA.QSPRAutomation.Internal.SetConfigInfoDelegate handler)
            {
                SetConfigInfoShim shim = new SetConfigInfoShim();
                shim.target = handler;
                return new RALNOZA.QSPRAutomation.Internal.SetConfigInfoDelegate(shim.DoInvoke);
            }

            //Don't let .NET Remoting time this object out when no longer used.
            public override object InitializeLifetimeService()
            {
                return null;
            }
        }

        /// <summary>
        /// This class enables a Delegate inside of an interface to be exported and used as an event
        /// handler in an external assembly external assebly (for example: QSPR).
        /// </summary>
        public class SendDebugMessageFromQSPRShim : System.MarshalByRefObject
        {
            //Constructor cannot be invoked directly (all construction must be through Wrap 
            //     function below).
            private SendDebugMessageFromQSPRShim()
            { }

            //Delegate which will be invoked when interface publishes event
            private RALNOZA.QSPRAutomation.Internal.SendDebugMessageFromQSRPDelegate target;

            //Any parameters and return values will need to be serialized.  
            public void DoInvoke(string windowName, string text, int traceLevel)
            {
                // The delegate type name is spelled with "QSRP" as it stands; this shim must use
                // exactly that type so the wrapped delegate can be assigned to it.
                target(windowName, text, traceLevel);
            }

            public static RALNOZA.QSPRAutomation.Internal.SendDebugMessageFromQSRPDelegate Wrap(RALNOZA.QSPRAutomation.Internal.SendDebugMessageFromQSRPDelegate handler)
            {
                SendDebugMessageFromQSPRShim shim = new SendDebugMessageFromQSPRShim();
                shim.target = handler;
                return new RALNOZA.QSPRAutomation.Internal.SendDebugMessageFromQSRPDelegate(shim.DoInvoke);
            }

            //Don't let .NET Remoting time this object out when no longer used.
            public override object InitializeLifetimeService()
            {
                return null;
            }
        }

        /// <summary>
        /// This class enables a Delegate inside of an interface to be exported and used as an event
        /// handler in an external assembly external assebly (for example: QSPR).
        /// </summary>
        public class GlobalVaiablesModifiedShim : System.MarshalByRefObject
        {
            //Constructor cannot be invoked directly (all construction must be through Wrap 
            //     function below).
            private GlobalVaiablesModifiedShim()
            { }

            //Delegate which will be invoked when interface publishes event
            private RALNOZA.QSPRAutomation.Internal.GlobalVaiablesModifiedDelegate target;

            //Any parameters and return values will need to be serialized.  
            public void DoInvoke(string variableName, string value)
            {
                // The variable name and value are forwarded unchanged, in that order.
                target(variableName, value);
            }

            public static RALNOZA.QSPRAutomation.Internal.GlobalVaiablesModifiedDelegate Wrap(RALNOZA.QSPRAutomation.Internal.GlobalVaiablesModifiedDelegate handler)
            {
                GlobalVaiablesModifiedShim shim = new GlobalVaiablesModifiedShim();
                shim.target = handler;
                return new RALNOZA.QSPRAutomation.Internal.GlobalVaiablesModifiedDelegate(shim.DoInvoke);
            }

            //Don't let .NET Remoting time this object out when no longer used.
            public override object InitializeLifetimeService()
            {
                return null;
            }
        }

        /// <summary>
        /// This class enables a Delegate inside of an interface to be exported and used as an event
        /// handler in an external assembly external assebly (for example: QSPR).
        /// </summary>
        public class TestMessageShim : System.MarshalByRefObject
        {
            //Constructor cannot be invoked directly (all construction must be through Wrap 
            //     function below).
            private TestMessageShim()
            { }

            //Delegate which will be invoked when interface publishes event
            private RALNOZA.QSPRAutomation.Internal.TestMessageReceivedDelegate target;

            //Any parameters and return values will need to be serialized.  
            public void DoInvoke(object message)
            {
                // The message is typed as object, so whatever is passed must be serializable or a
                // MarshalByRefObject to reach the handler across the boundary.
                target(message);
            }

            public static RALNOZA.QSPRAutomation.Internal.TestMessageReceivedDelegate Wrap(RALNOZA.QSPRAutomation.Internal.TestMessageReceivedDelegate handler)
            {
                TestMessageShim shim = new TestMessageShim();
                shim.target = handler;
                return new RALNOZA.QSPRAutomation.Internal.TestMessageReceivedDelegate(shim.DoInvoke);
            }

            //Don't let .NET Remoting time this object out when no longer used.
            public override object InitializeLifetimeService()
            {
                return null;
            }
        }

        /// <summary>
        /// This class enables a Delegate inside of an interface to be exported and used as an event
        /// handler in an external assembly external assebly (for example: QSPR).
        /// </summary>
        public class PingShim : System.MarshalByRefObject
        {
            //Constructor cannot be invoked directly (all construction must be through Wrap 
            //     function below).
            private PingShim()
            { }

            //Delegate which will be invoked when interface publishes event
            private RALNOZA.QSPRAutomation.Internal.PingDelegate target;

            //Any parameters and return values will need to be serialized.  
            public string DoInvoke(string message)
            {
                // The reply string travels back to the caller, so a round trip through this shim
                // confirms the other side is reachable and answering.
                return target(message);
            }

            public static RALNOZA.QSPRAutomation.Internal.PingDelegate Wrap(RALNOZA.QSPRAutomation.Internal.PingDelegate handler)
            {
                PingShim shim = new PingShim();
                shim.target = handler;
                // Like the other shims, this wrapper never expires, so it stays reachable for
                // pings even after long idle periods.
                return new RALNOZA.QSPRAutomation.Internal.PingDelegate(shim.DoInvoke);
            }

            //Don't let .NET Remoting time this object out when no longer used.
            public override object InitializeLifetimeService()
            {
                // A null lease keeps this shim alive as long as its domain exists; it is released
                // only when references to it are dropped and the domain unloads.
                return null;
            }
        }
    }
}
