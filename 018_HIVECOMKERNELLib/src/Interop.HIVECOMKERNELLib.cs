/*
 * Exposes a COM test kernel to managed code: IHKernel declares its dual-interface methods,
 * HKernelClass binds each of those methods to the COM object through extern calls the runtime
 * marshals, and the two event types relay the object's outgoing callbacks to managed delegates.
 * Subscribing through an add_ method on _IHKernelEvents_EventProvider lazily finds a connection
 * point on the weakly held container. It then advises a fresh _IHKernelEvents_SinkHelper holding
 * just that one delegate and records the helper with its cookie. A remove_ method unadvises the
 * first matching helper and, when it was the last one, releases the connection point so the next
 * subscription reconnects. The provider's helper list and connection point are shared by every
 * add_ and remove_ method and are only touched while the provider's own monitor is held.
 */
namespace HIVECOMKERNELLib {
    using System;
    using System.Runtime.InteropServices;
    using System.Runtime.InteropServices.ComTypes;
    
    
    /// <summary>
    ///Defines the  "dual" mode IHKernel interface.
    ///</summary>
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.GuidAttribute("2019F18F-0A93-4FBD-9A01-E8923D4D9092")]
    [System.Runtime.InteropServices.TypeLibTypeAttribute((System.Runtime.InteropServices.TypeLibTypeFlags.FDispatchable | System.Runtime.InteropServices.TypeLibTypeFlags.FDual))]
    public interface IHKernel {
        /// <summary>
        /// Dispatch ids 1 to 16 are the numbers late-bound callers use to reach each member through
        /// IDispatch, so they must keep matching the COM type library and the identical ids on
        /// HKernelClass. Here DLLName goes in as a BSTR, and ListOfTests is passed by reference so
        /// the COM side can write a new BSTR back into the caller's variable.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void LoadTestDLL([System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string DLLName, [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] ref string ListOfTests);
        
        /// <summary>
        /// Both object arguments are marshalled as VARIANTs by reference: whatever the caller puts
        /// in arrayParam and TestDetails is sent in, and the COM side may replace either before
        /// returning, so their values are read from the same variables after the call.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(2)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void RunTest([System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string strTestName, [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)] ref object arrayParam, [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)] ref object TestDetails);
        
        /// <summary>
        /// Takes the test name as a BSTR and hands back data through arrayParam, a by-reference
        /// VARIANT whose contents the COM side decides; a failing HRESULT from the COM object is
        /// turned into an exception by the runtime.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(3)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void GetAllParamInfo([System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string strTestName, [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)] ref object arrayParam);
        
        /// <summary>
        /// Unlike the other parameter queries it takes no test name, so the only input is whatever
        /// arrayParam already holds when the call is made.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(4)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void GetResultsParamInfo([System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)] ref object arrayParam);
        
        /// <summary>
        /// Takes the name in the same BSTR form that LoadTestDLL takes; nothing in these bindings
        /// checks that the name was loaded first, so any such rule is enforced by the COM object.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(5)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void UnloadTestDLL([System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string DLLName);
        
        /// <summary>
        /// A one-way call: the tree name is marshalled as a BSTR and nothing comes back except a
        /// failure HRESULT, which surfaces as an exception.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(6)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void SetTreeName([System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string TestTreeName);
        
        /// <summary>
        /// Takes no arguments; any state it acts on is held by the COM object, not passed from
        /// here.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(7)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void StopTest();
        
        /// <summary>
        /// Like LoadTestDLL but with a second by-reference BSTR, so the COM side can fill both
        /// ListOfTests and ListOfTestsToBeShown in one round trip.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(8)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void LoadTestDLLEx([System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string DLLName, [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] ref string ListOfTests, [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] ref string ListOfTestsToBeShown);
        
        /// <summary>
        /// TestDesc is in and out: a value the caller passes is sent to COM and replaced by
        /// whatever BSTR the COM side writes back.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(9)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void GetTestDescription([System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string TestName, [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] ref string TestDesc);
        
        /// <summary>
        /// Both the variable name and value travel as plain BSTRs; there is no typed value, so
        /// numbers or other data must be formatted as text by the caller.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(10)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void SendGlobalVariable([System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string gvName, [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string gvValue);
        
        /// <summary>
        /// The parameter is a plain 32-bit int with no MarshalAs attribute, so a C# bool cannot be
        /// passed directly and the caller chooses the numeric value.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(11)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void IsInAutomation(int IsInAutomation);
        
        /// <summary>
        /// Same int convention as IsInAutomation; the meaning of each number is defined on the COM
        /// side.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(12)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void TraceLogs(int enableTrace);
        
        /// <summary>
        /// Takes an int by value, marshalled unchanged as a 32-bit integer.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(13)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void EnableSUITEOutParam(int enable);
        
        /// <summary>
        /// Sends only the event name as a BSTR and returns nothing, so any effect is observed
        /// through other calls or through the event sink.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(14)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void NotifyEventListeners([System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string eventName);
        
        /// <summary>
        /// The flag is passed by reference as a 32-bit int, so the caller must supply a variable
        /// and read the result from it after the call returns.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(15)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void IsSafeToExit(ref int isSafeToExitFlag);
        
        /// <summary>
        /// arrayProperties works like arrayParam in GetAllParamInfo: a by-reference VARIANT that
        /// the COM side can replace for the named test.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(16)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void GetTestProperties([System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string strTestName, [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)] ref object arrayProperties);
    }
    
    /// <summary>
    ///Implements the "dual" mode IHKernel interface and the event/notification interface (sink interface).
    ///</summary>
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.ClassInterfaceAttribute(System.Runtime.InteropServices.ClassInterfaceType.None)]
    [System.Runtime.InteropServices.GuidAttribute("F7413577-F70D-4D2E-8B70-B0B1FEFC0860")]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(System.Runtime.InteropServices.TypeLibTypeFlags.FCanCreate)]
    [System.Runtime.InteropServices.ComSourceInterfacesAttribute("HIVECOMKERNELLib._IHKernelEvents\0\0")]
    public class HKernelClass : IHKernel, HKernel, _IHKernelEvents_Event {
        
        /// <summary>
        /// Every member here is extern with MethodImplOptions.InternalCall and has no body: the
        /// runtime forwards the call to the underlying COM object, so behaviour lives entirely
        /// there. The virtual slots, dispatch ids and marshalling attributes mirror IHKernel one
        /// for one and must stay in step with it.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void LoadTestDLL([System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string DLLName, [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] ref string ListOfTests);
        
        /// <summary>
        /// ref object means a VARIANT passed by reference: the managed value is converted on the
        /// way in, and whatever the COM side leaves there is converted back into the same variable
        /// on return.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(2)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void RunTest([System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string strTestName, [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)] ref object arrayParam, [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)] ref object TestDetails);
        
        [System.Runtime.InteropServices.DispIdAttribute(3)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void GetAllParamInfo([System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string strTestName, [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)] ref object arrayParam);
        
        [System.Runtime.InteropServices.DispIdAttribute(4)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void GetResultsParamInfo([System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)] ref object arrayParam);
        
        /// <summary>
        /// Takes the DLL name in the same form as LoadTestDLL; with no out parameter, a failed
        /// unload can only show up as an exception from a failing HRESULT.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(5)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void UnloadTestDLL([System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string DLLName);
        
        [System.Runtime.InteropServices.DispIdAttribute(6)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void SetTreeName([System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string TestTreeName);
        
        /// <summary>
        /// No parameters and no return value; the request is interpreted entirely against the COM
        /// object's current state.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(7)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void StopTest();
        
        [System.Runtime.InteropServices.DispIdAttribute(8)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void LoadTestDLLEx([System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string DLLName, [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] ref string ListOfTests, [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] ref string ListOfTestsToBeShown);
        
        [System.Runtime.InteropServices.DispIdAttribute(9)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void GetTestDescription([System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string TestName, [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] ref string TestDesc);
        
        [System.Runtime.InteropServices.DispIdAttribute(10)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void SendGlobalVariable([System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string gvName, [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string gvValue);
        
        [System.Runtime.InteropServices.DispIdAttribute(11)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void IsInAutomation(int IsInAutomation);
        
        [System.Runtime.InteropServices.DispIdAttribute(12)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void TraceLogs(int enableTrace);
        
        [System.Runtime.InteropServices.DispIdAttribute(13)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void EnableSUITEOutParam(int enable);
        
        [System.Runtime.InteropServices.DispIdAttribute(14)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void NotifyEventListeners([System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string eventName);
        
        /// <summary>
        /// Marshalled as a pointer to a 32-bit int, so the COM side writes directly into the
        /// caller's variable.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(15)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void IsSafeToExit(ref int isSafeToExitFlag);
        
        [System.Runtime.InteropServices.DispIdAttribute(16)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void GetTestProperties([System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string strTestName, [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)] ref object arrayProperties);
    }
    
    /// <summary>
    ///SinkHelper class for the notification/events sink interface.
    ///</summary>
    [System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
    [System.Runtime.InteropServices.TypeLibType(System.Runtime.InteropServices.TypeLibTypeFlags.FHidden)]
    public sealed class _IHKernelEvents_SinkHelper : _IHKernelEvents {
        
        /// <summary>
        /// One delegate slot per callback on _IHKernelEvents. Each add_ method of the event
        /// provider sets exactly one of these on a fresh helper, so any one helper forwards only
        /// one kind of callback and drops the rest.
        /// </summary>
        public _IHKernelEvents_TestDoneEventHandler m_TestDoneDelegate;
        
        public _IHKernelEvents_OnTextOutEventHandler m_OnTextOutDelegate;
        
        public _IHKernelEvents_OnPrintMsgEventHandler m_OnPrintMsgDelegate;
        
        public _IHKernelEvents_OnTPLWindowMsgEventHandler m_OnTPLWindowMsgDelegate;
        
        public _IHKernelEvents_OnHTMLWindowMsgEventHandler m_OnHTMLWindowMsgDelegate;
        
        public _IHKernelEvents_SetSUITETestParamDetailsEventHandler m_SetSUITETestParamDetailsDelegate;
        
        public _IHKernelEvents_OnSetGlobalVariableEventHandler m_OnSetGlobalVariableDelegate;
        
        /// <summary>
        /// Cookie returned by IConnectionPoint.Advise for this helper; the remove_ methods pass it
        /// to Unadvise, so it must be stored right after Advise succeeds. It stays zero until then.
        /// </summary>
        public int m_dwCookie;
        
        /// <summary>
        /// Called by the COM object through the sink interface. The null check matters because a
        /// helper is advised before its delegate is assigned, so a callback arriving in that gap,
        /// or one of a kind this helper was not created for, is silently dropped.
        /// </summary>
        public void TestDone(string testName, int result) {
            if ((this.m_TestDoneDelegate != null)) {
                m_TestDoneDelegate(testName, result);
            }
        }
        
        /// <summary>
        /// Forwards source and text in the order received; by the same null check, an OnTextOut
        /// from the kernel is ignored by every helper created for another event.
        /// </summary>
        public void OnTextOut(string source, string text) {
            if ((this.m_OnTextOutDelegate != null)) {
                m_OnTextOutDelegate(source, text);
            }
        }
        
        /// <summary>
        /// All four arguments are passed through unchanged, including sTime, which arrives as a
        /// string rather than a parsed time.
        /// </summary>
        public void OnPrintMsg(string windowCaption, string sTime, string filter, string logText) {
            if ((this.m_OnPrintMsgDelegate != null)) {
                m_OnPrintMsgDelegate(windowCaption, sTime, filter, logText);
            }
        }
        
        /// <summary>
        /// msgID and the four string parameters are relayed as they came; this layer gives them no
        /// meaning, so a handler must interpret them itself.
        /// </summary>
        public void OnTPLWindowMsg(int msgID, string windowCaption, string param1, string param2, string param3, string param4) {
            if ((this.m_OnTPLWindowMsgDelegate != null)) {
                m_OnTPLWindowMsgDelegate(msgID, windowCaption, param1, param2, param3, param4);
            }
        }
        
        /// <summary>
        /// Relays messageType, title and content unchanged to the handler, if one is set.
        /// </summary>
        public void OnHTMLWindowMsg(int messageType, string title, string content) {
            if ((this.m_OnHTMLWindowMsgDelegate != null)) {
                m_OnHTMLWindowMsgDelegate(messageType, title, content);
            }
        }
        
        /// <summary>
        /// The value and both limits arrive as strings, not numbers, so a handler comparing value
        /// against minLimit or maxLimit must parse them first.
        /// </summary>
        public void SetSUITETestParamDetails(int dataInfo, int id, string paramName, string value, string units, string minLimit, string maxLimit) {
            if ((this.m_SetSUITETestParamDetailsDelegate != null)) {
                m_SetSUITETestParamDetailsDelegate(dataInfo, id, paramName, value, units, minLimit, maxLimit);
            }
        }
        
        /// <summary>
        /// Passes the global variable name and value through as strings, the same pair of arguments
        /// SendGlobalVariable sends in the other direction.
        /// </summary>
        public void OnSetGlobalVariable(string gvName, string gvValue) {
            if ((this.m_OnSetGlobalVariableDelegate != null)) {
                m_OnSetGlobalVariableDelegate(gvName, gvValue);
            }
        }
        
        /// <summary>
        /// Internal, so only code in this assembly creates helpers, here the provider's add_
        /// methods; every slot starts null and the cookie starts at zero until Advise returns one.
        /// </summary>
        internal _IHKernelEvents_SinkHelper() {
            this.m_dwCookie = 0;
            this.m_TestDoneDelegate = null;
            this.m_OnTextOutDelegate = null;
            this.m_OnPrintMsgDelegate = null;
            this.m_OnTPLWindowMsgDelegate = null;
            this.m_OnHTMLWindowMsgDelegate = null;
            this.m_SetSUITETestParamDetailsDelegate = null;
            this.m_OnSetGlobalVariableDelegate = null;
        }
    }
    
    /// <summary>
    ///Event provider for the notification/event sink interface.
    ///</summary>
    internal sealed partial class _IHKernelEvents_EventProvider : System.IDisposable , _IHKernelEvents_Event {
        
        /// <summary>
        /// Weak reference to the COM object that owns the connection points, so subscribing through
        /// this provider does not keep that object alive; Init reads Target when it needs the
        /// container.
        /// </summary>
        private WeakReference m_wkConnectionPointContainer;
        
        /// <summary>
        /// Sink helpers currently advised, in subscription order. Null before the first add and
        /// again after the last helper is removed; the remove_ methods treat null as nothing
        /// subscribed.
        /// </summary>
        private System.Collections.ArrayList m_aEventSinkHelpers;
        
        /// <summary>
        /// Connection point obtained by Init. Null means not yet connected, and each add_ method
        /// calls Init in that case; the remove_ methods release it and reset it to null once the
        /// last helper is removed.
        /// </summary>
        private IConnectionPoint m_ConnectionPoint;
        
        /// <summary>
        /// Called only from add_ methods while the monitor is held, and only when m_ConnectionPoint
        /// is null. It asks the container for the connection point matching a fixed interface id
        /// and starts a new empty helper list, so the two fields are set together and cleared
        /// together.
        /// </summary>
        private void Init() {
            IConnectionPoint tmpConnectionPoint = null;
            // The interface id is built from a fixed 16-byte array; FindConnectionPoint takes it
            // by reference as the identifier of the outgoing interface to look up.
            System.Guid tmpIID = new System.Guid(new byte[] { 210, 192, 126, 79, 252, 125, 148, 75, 182, 41, 78, 254, 139, 87, 28, 150 });
            
            
            ((IConnectionPointContainer)(m_wkConnectionPointContainer.Target)).
                FindConnectionPoint(ref tmpIID, out tmpConnectionPoint);
            // Reached only if the lookup succeeded. If the weak reference's Target had been
            // collected, the cast gives null and the call throws NullReferenceException; if the
            // container reports failure, the call throws too. Either way both fields stay
            // unchanged and no helper is advised.
            m_ConnectionPoint = tmpConnectionPoint;
            // A fresh list each time, so helpers from an earlier connection, already unadvised,
            // are never mixed with ones on the new connection point.
            m_aEventSinkHelpers = new System.Collections.ArrayList();
        }
        
        /// <summary>
        /// Subscribes a TestDone handler by giving it its own sink helper and its own Advise
        /// cookie, rather than one shared sink with a combined delegate. The ref-flag overload of
        /// Monitor.Enter lets the finally block exit only if the lock was actually taken. Adding
        /// the same handler twice creates two helpers, and TestDone then reaches it twice.
        /// </summary>
        public void add_TestDone(_IHKernelEvents_TestDoneEventHandler handler) {
            _IHKernelEvents_SinkHelper tmpSinkHelper;
            int dwCookie;
            bool bMonitorTaken = false;
            try {
                System.Threading.Monitor.Enter(this, ref bMonitorTaken);
                // Lazy connection: the first subscription, or the first after the last handler was
                // removed, finds the connection point.
                if ((m_ConnectionPoint == null)) {
                    this.Init();
                }
                tmpSinkHelper = new _IHKernelEvents_SinkHelper();
                dwCookie = 0;
                // Advise hands the helper to COM before the delegate is stored; if Advise throws,
                // the helper is neither kept nor listed, and nothing else changes.
                m_ConnectionPoint.Advise(tmpSinkHelper, out dwCookie);
                // The cookie must be kept so that remove_TestDone can later pass it to Unadvise
                // for this exact helper.
                tmpSinkHelper.m_dwCookie = dwCookie;
                tmpSinkHelper.m_TestDoneDelegate = handler;
                // Listing the helper keeps it reachable from managed code and lets the remove_
                // methods find it by delegate.
                m_aEventSinkHelpers.Add(tmpSinkHelper);
            }
            finally {
                if (bMonitorTaken) {
                    System.Threading.Monitor.Exit(this);
                }
            }
        }
        
        /// <summary>
        /// Unsubscribes by scanning the helper list for the first one whose TestDone delegate
        /// equals handler. Delegate Equals compares target and method, so a new delegate built from
        /// the same instance method matches the one that was added, while a delegate for a
        /// different method does not. A handler that was never added, or a null list, leaves
        /// everything unchanged.
        /// </summary>
        public void remove_TestDone(_IHKernelEvents_TestDoneEventHandler handler) {
            int index;
            int count;
            _IHKernelEvents_SinkHelper tmpSinkHelper;
            bool bMonitorTaken = false;
            try {
                System.Threading.Monitor.Enter(this, ref bMonitorTaken);
                // Null means no helper is advised at all, either before any add or after the last
                // removal released the connection point.
                if ((m_aEventSinkHelpers != null)) {
                    // count is taken before removal and is what decides below whether any helper
                    // remains afterwards.
                    count = m_aEventSinkHelpers.Count;
                    for (index = 0; (index < count); index = (index + 1)) {
                        tmpSinkHelper = ((_IHKernelEvents_SinkHelper)(m_aEventSinkHelpers[index]));
                        // Helpers made for other events have a null TestDone slot and are skipped,
                        // since one provider list holds helpers for every event kind.
                        if (((tmpSinkHelper.m_TestDoneDelegate != null) 
                                    && tmpSinkHelper.m_TestDoneDelegate.Equals(handler))) {
                            // The helper leaves the list first and is then disconnected with its
                            // stored cookie; the loop breaks straight after, so the indices
                            // shifted by RemoveAt are never visited.
                            m_aEventSinkHelpers.RemoveAt(index);
                            m_ConnectionPoint.Unadvise(tmpSinkHelper.m_dwCookie);
                            // Example: with three helpers, count is 3, so after this removal two
                            // remain and the connection stays open. With one helper, count is 1,
                            // the list is now empty, and the else branch tears the connection
                            // down.
                            if ((count > 1)) {
                                break;
                            }
                            else {
                                // Releasing the runtime callable wrapper and nulling both fields
                                // returns the provider to its initial state, so the next add_ call
                                // for any event runs Init again.
                                System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                m_aEventSinkHelpers = null;
                                break;
                            }
                        }
                    }
                }
            }
            finally {
                if (bMonitorTaken) {
                    System.Threading.Monitor.Exit(this);
                }
            }
        }
        
        /// <summary>
        /// Same sequence as add_TestDone, except the new helper carries only an OnTextOut delegate;
        /// it shares the provider's one list and connection point with helpers for every other
        /// event.
        /// </summary>
        public void add_OnTextOut(_IHKernelEvents_OnTextOutEventHandler handler) {
            _IHKernelEvents_SinkHelper tmpSinkHelper;
            int dwCookie;
            bool bMonitorTaken = false;
            try {
                System.Threading.Monitor.Enter(this, ref bMonitorTaken);
                if ((m_ConnectionPoint == null)) {
                    this.Init();
                }
                tmpSinkHelper = new _IHKernelEvents_SinkHelper();
                dwCookie = 0;
                // Each subscription costs its own Advise call and cookie, so N handlers across all
                // events mean N separate sinks on the one connection point.
                m_ConnectionPoint.Advise(tmpSinkHelper, out dwCookie);
                tmpSinkHelper.m_dwCookie = dwCookie;
                tmpSinkHelper.m_OnTextOutDelegate = handler;
                m_aEventSinkHelpers.Add(tmpSinkHelper);
            }
            finally {
                if (bMonitorTaken) {
                    System.Threading.Monitor.Exit(this);
                }
            }
        }
        
        /// <summary>
        /// Matches only on the OnTextOut slot, so a delegate registered for another event is not
        /// touched here even if it is the same object.
        /// </summary>
        public void remove_OnTextOut(_IHKernelEvents_OnTextOutEventHandler handler) {
            int index;
            int count;
            _IHKernelEvents_SinkHelper tmpSinkHelper;
            bool bMonitorTaken = false;
            try {
                System.Threading.Monitor.Enter(this, ref bMonitorTaken);
                if ((m_aEventSinkHelpers != null)) {
                    count = m_aEventSinkHelpers.Count;
                    for (index = 0; (index < count); index = (index + 1)) {
                        tmpSinkHelper = ((_IHKernelEvents_SinkHelper)(m_aEventSinkHelpers[index]));
                        if (((tmpSinkHelper.m_OnTextOutDelegate != null) 
                                    && tmpSinkHelper.m_OnTextOutDelegate.Equals(handler))) {
                            m_aEventSinkHelpers.RemoveAt(index);
                            m_ConnectionPoint.Unadvise(tmpSinkHelper.m_dwCookie);
                            // count covers helpers of all event kinds, so removing the last
                            // OnTextOut handler still keeps the connection while a TestDone helper
                            // remains: count 2 takes this break.
                            if ((count > 1)) {
                                break;
                            }
                            else {
                                System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                m_aEventSinkHelpers = null;
                                break;
                            }
                        }
                    }
                }
            }
            finally {
                if (bMonitorTaken) {
                    System.Threading.Monitor.Exit(this);
                }
            }
        }
        
        /// <summary>
        /// Holding the monitor across Init, Advise and Add keeps a concurrent remove_ call from
        /// nulling m_ConnectionPoint or the list between these steps.
        /// </summary>
        public void add_OnPrintMsg(_IHKernelEvents_OnPrintMsgEventHandler handler) {
            _IHKernelEvents_SinkHelper tmpSinkHelper;
            int dwCookie;
            bool bMonitorTaken = false;
            try {
                System.Threading.Monitor.Enter(this, ref bMonitorTaken);
                if ((m_ConnectionPoint == null)) {
                    this.Init();
                }
                tmpSinkHelper = new _IHKernelEvents_SinkHelper();
                dwCookie = 0;
                m_ConnectionPoint.Advise(tmpSinkHelper, out dwCookie);
                tmpSinkHelper.m_dwCookie = dwCookie;
                tmpSinkHelper.m_OnPrintMsgDelegate = handler;
                m_aEventSinkHelpers.Add(tmpSinkHelper);
            }
            finally {
                if (bMonitorTaken) {
                    System.Threading.Monitor.Exit(this);
                }
            }
        }
        
        /// <summary>
        /// Only one helper is removed per call; if the same handler was added twice, a second call
        /// is needed to detach the other.
        /// </summary>
        public void remove_OnPrintMsg(_IHKernelEvents_OnPrintMsgEventHandler handler) {
            int index;
            int count;
            _IHKernelEvents_SinkHelper tmpSinkHelper;
            bool bMonitorTaken = false;
            try {
                System.Threading.Monitor.Enter(this, ref bMonitorTaken);
                if ((m_aEventSinkHelpers != null)) {
                    count = m_aEventSinkHelpers.Count;
                    for (index = 0; (index < count); index = (index + 1)) {
                        tmpSinkHelper = ((_IHKernelEvents_SinkHelper)(m_aEventSinkHelpers[index]));
                        if (((tmpSinkHelper.m_OnPrintMsgDelegate != null) 
                                    && tmpSinkHelper.m_OnPrintMsgDelegate.Equals(handler))) {
                            m_aEventSinkHelpers.RemoveAt(index);
                            m_ConnectionPoint.Unadvise(tmpSinkHelper.m_dwCookie);
                            if ((count > 1)) {
                                break;
                            }
                            else {
                                // Only the connection point wrapper is released here; the
                                // container itself is held only weakly and is not touched.
                                System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                m_aEventSinkHelpers = null;
                                break;
                            }
                        }
                    }
                }
            }
            finally {
                if (bMonitorTaken) {
                    System.Threading.Monitor.Exit(this);
                }
            }
        }
        
        /// <summary>
        /// Subscribes a handler for the six-argument OnTPLWindowMsg callback by the same
        /// one-helper-per-handler pattern; a null handler is stored as is, so that helper stays
        /// advised but forwards nothing.
        /// </summary>
        public void add_OnTPLWindowMsg(_IHKernelEvents_OnTPLWindowMsgEventHandler handler) {
            _IHKernelEvents_SinkHelper tmpSinkHelper;
            int dwCookie;
            bool bMonitorTaken = false;
            try {
                System.Threading.Monitor.Enter(this, ref bMonitorTaken);
                if ((m_ConnectionPoint == null)) {
                    this.Init();
                }
                tmpSinkHelper = new _IHKernelEvents_SinkHelper();
                dwCookie = 0;
                m_ConnectionPoint.Advise(tmpSinkHelper, out dwCookie);
                tmpSinkHelper.m_dwCookie = dwCookie;
                tmpSinkHelper.m_OnTPLWindowMsgDelegate = handler;
                m_aEventSinkHelpers.Add(tmpSinkHelper);
            }
            finally {
                if (bMonitorTaken) {
                    System.Threading.Monitor.Exit(this);
                }
            }
        }
        
        /// <summary>
        /// The Equals test runs only on a non-null slot, so helpers of other event kinds never
        /// reach the comparison.
        /// </summary>
        public void remove_OnTPLWindowMsg(_IHKernelEvents_OnTPLWindowMsgEventHandler handler) {
            int index;
            int count;
            _IHKernelEvents_SinkHelper tmpSinkHelper;
            bool bMonitorTaken = false;
            try {
                System.Threading.Monitor.Enter(this, ref bMonitorTaken);
                if ((m_aEventSinkHelpers != null)) {
                    count = m_aEventSinkHelpers.Count;
                    for (index = 0; (index < count); index = (index + 1)) {
                        tmpSinkHelper = ((_IHKernelEvents_SinkHelper)(m_aEventSinkHelpers[index]));
                        if (((tmpSinkHelper.m_OnTPLWindowMsgDelegate != null) 
                                    && tmpSinkHelper.m_OnTPLWindowMsgDelegate.Equals(handler))) {
                            m_aEventSinkHelpers.RemoveAt(index);
                            m_ConnectionPoint.Unadvise(tmpSinkHelper.m_dwCookie);
                            if ((count > 1)) {
                                break;
                            }
                            else {
                                System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                m_aEventSinkHelpers = null;
                                break;
                            }
                        }
                    }
                }
            }
            finally {
                if (bMonitorTaken) {
                    System.Threading.Monitor.Exit(this);
                }
            }
        }
        
        /// <summary>
        /// If Init throws, the finally still exits the monitor because bMonitorTaken was already
        /// set, and m_ConnectionPoint stays null so the next add tries again.
        /// </summary>
        public void add_OnHTMLWindowMsg(_IHKernelEvents_OnHTMLWindowMsgEventHandler handler) {
            _IHKernelEvents_SinkHelper tmpSinkHelper;
            int dwCookie;
            bool bMonitorTaken = false;
            try {
                System.Threading.Monitor.Enter(this, ref bMonitorTaken);
                if ((m_ConnectionPoint == null)) {
                    this.Init();
                }
                tmpSinkHelper = new _IHKernelEvents_SinkHelper();
                dwCookie = 0;
                m_ConnectionPoint.Advise(tmpSinkHelper, out dwCookie);
                tmpSinkHelper.m_dwCookie = dwCookie;
                tmpSinkHelper.m_OnHTMLWindowMsgDelegate = handler;
                m_aEventSinkHelpers.Add(tmpSinkHelper);
            }
            finally {
                if (bMonitorTaken) {
                    System.Threading.Monitor.Exit(this);
                }
            }
        }
        
        /// <summary>
        /// After either break the method falls through to finally, so the monitor is released on
        /// both the keep-connection and teardown paths.
        /// </summary>
        public void remove_OnHTMLWindowMsg(_IHKernelEvents_OnHTMLWindowMsgEventHandler handler) {
            int index;
            int count;
            _IHKernelEvents_SinkHelper tmpSinkHelper;
            bool bMonitorTaken = false;
            try {
                System.Threading.Monitor.Enter(this, ref bMonitorTaken);
                if ((m_aEventSinkHelpers != null)) {
                    count = m_aEventSinkHelpers.Count;
                    for (index = 0; (index < count); index = (index + 1)) {
                        tmpSinkHelper = ((_IHKernelEvents_SinkHelper)(m_aEventSinkHelpers[index]));
                        if (((tmpSinkHelper.m_OnHTMLWindowMsgDelegate != null) 
                                    && tmpSinkHelper.m_OnHTMLWindowMsgDelegate.Equals(handler))) {
                            m_aEventSinkHelpers.RemoveAt(index);
                            m_ConnectionPoint.Unadvise(tmpSinkHelper.m_dwCookie);
                            if ((count > 1)) {
                                break;
                            }
                            else {
                                System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                m_aEventSinkHelpers = null;
                                break;
                            }
                        }
                    }
                }
            }
            finally {
                if (bMonitorTaken) {
                    System.Threading.Monitor.Exit(this);
                }
            }
        }
        
        /// <summary>
        /// The helper made here relays the seven-argument parameter callback; its value and limits
        /// arrive as strings, as the sink helper's SetSUITETestParamDetails shows.
        /// </summary>
        public void add_SetSUITETestParamDetails(_IHKernelEvents_SetSUITETestParamDetailsEventHandler handler) {
            _IHKernelEvents_SinkHelper tmpSinkHelper;
            int dwCookie;
            bool bMonitorTaken = false;
            try {
                System.Threading.Monitor.Enter(this, ref bMonitorTaken);
                if ((m_ConnectionPoint == null)) {
                    this.Init();
                }
                tmpSinkHelper = new _IHKernelEvents_SinkHelper();
                dwCookie = 0;
                m_ConnectionPoint.Advise(tmpSinkHelper, out dwCookie);
                tmpSinkHelper.m_dwCookie = dwCookie;
                tmpSinkHelper.m_SetSUITETestParamDetailsDelegate = handler;
                m_aEventSinkHelpers.Add(tmpSinkHelper);
            }
            finally {
                if (bMonitorTaken) {
                    System.Threading.Monitor.Exit(this);
                }
            }
        }
        
        /// <summary>
        /// Teardown happens only when count was 1, and count covers helpers of all kinds, so
        /// subscriptions to other events keep their connection when this one is removed.
        /// </summary>
        public void remove_SetSUITETestParamDetails(_IHKernelEvents_SetSUITETestParamDetailsEventHandler handler) {
            int index;
            int count;
            _IHKernelEvents_SinkHelper tmpSinkHelper;
            bool bMonitorTaken = false;
            try {
                System.Threading.Monitor.Enter(this, ref bMonitorTaken);
                if ((m_aEventSinkHelpers != null)) {
                    count = m_aEventSinkHelpers.Count;
                    for (index = 0; (index < count); index = (index + 1)) {
                        tmpSinkHelper = ((_IHKernelEvents_SinkHelper)(m_aEventSinkHelpers[index]));
                        if (((tmpSinkHelper.m_SetSUITETestParamDetailsDelegate != null) 
                                    && tmpSinkHelper.m_SetSUITETestParamDetailsDelegate.Equals(handler))) {
                            m_aEventSinkHelpers.RemoveAt(index);
                            m_ConnectionPoint.Unadvise(tmpSinkHelper.m_dwCookie);
                            if ((count > 1)) {
                                break;
                            }
                            else {
                                System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                m_aEventSinkHelpers = null;
                                break;
                            }
                        }
                    }
                }
            }
            finally {
                if (bMonitorTaken) {
                    System.Threading.Monitor.Exit(this);
                }
            }
        }
        
        /// <summary>
        /// Subscribes to the callback that carries a global variable name and value as strings,
        /// coming out of the COM object rather than going in as with SendGlobalVariable.
        /// </summary>
        public void add_OnSetGlobalVariable(_IHKernelEvents_OnSetGlobalVariableEventHandler handler) {
            _IHKernelEvents_SinkHelper tmpSinkHelper;
            int dwCookie;
            bool bMonitorTaken = false;
            try {
                System.Threading.Monitor.Enter(this, ref bMonitorTaken);
                if ((m_ConnectionPoint == null)) {
                    this.Init();
                }
                tmpSinkHelper = new _IHKernelEvents_SinkHelper();
                dwCookie = 0;
                m_ConnectionPoint.Advise(tmpSinkHelper, out dwCookie);
                tmpSinkHelper.m_dwCookie = dwCookie;
                tmpSinkHelper.m_OnSetGlobalVariableDelegate = handler;
                m_aEventSinkHelpers.Add(tmpSinkHelper);
            }
            finally {
                if (bMonitorTaken) {
                    System.Threading.Monitor.Exit(this);
                }
            }
        }
        
        /// <summary>
        /// Like the other remove_ methods, this changes nothing when handler is absent or the list
        /// is null, and removes at most one helper.
        /// </summary>
        public void remove_OnSetGlobalVariable(_IHKernelEvents_OnSetGlobalVariableEventHandler handler) {
            int index;
            int count;
            _IHKernelEvents_SinkHelper tmpSinkHelper;
            bool bMonitorTaken = false;
            try {
                System.Threading.Monitor.Enter(this, ref bMonitorTaken);
                if ((m_aEventSinkHelpers != null)) {
                    count = m_aEventSinkHelpers.Count;
                    for (index = 0; (index < count); index = (index + 1)) {
                        tmpSinkHelper = ((_IHKernelEvents_SinkHelper)(m_aEventSinkHelpers[index]));
                        if (((tmpSinkHelper.m_OnSetGlobalVariableDelegate != null) 
                                    && tmpSinkHelper.m_OnSetGlobalVariableDelegate.Equals(handler))) {
                            m_aEventSinkHelpers.RemoveAt(index);
                            m_ConnectionPoint.Unadvise(tmpSinkHelper.m_dwCookie);
                            if ((count > 1)) {
                                break;
                            }
                            else {
                                // Example: add_OnSetGlobalVariable then remove_OnSetGlobalVariable
                                // with no other subscriptions gives count 1, so the wrapper is
                                // released and a later add for any event calls Init anew.
                                System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                m_aEventSinkHelpers = null;
                                break;
                            }
                        }
                    }
                }
            }
            finally {
                if (bMonitorTaken) {
                    System.Threading.Monitor.Exit(this);
                }
            }
        }
        
        /// <summary>
        /// The cast throws InvalidCastException when container does not implement
        /// IConnectionPointContainer, so a provider is never built around an object of the wrong
        /// type. No connection point is looked up here; that waits for the first add_ call.
        /// </summary>
        public _IHKernelEvents_EventProvider(object container) {
            // trackResurrection is false, so the reference stops resolving once the container has
            // been finalized.
            m_wkConnectionPointContainer = new WeakReference(((IConnectionPointContainer)(container)), false);
        }
        
        /// <summary>
        /// Dispose runs the finalizer cleanup directly, then suppresses the finalizer so the garbage collector
        /// does not run it a second time.
        /// </summary>
        public void Dispose() {
            this.ReleaseSinks();
            System.GC.SuppressFinalize(this);
        }
    }
}
