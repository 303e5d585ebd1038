using System;
using System.IO;
using System.Threading;
using RALNOZA.QSPRAutomation.Internal;
using RALNOZA.QSPRAutomationInterface;
using Xunit;

namespace QSPRAutomation.Tests
{
    /// <summary>QTM started through the automation interface as its callers start it, the operator at its login.</summary>
    public sealed class StartedQtm : IDisposable
    {
        public readonly OperatorAtLogin Operator = new OperatorAtLogin();
        public readonly string PassTree = QtmStation.WriteTree("Pass", "QTMCodingSample.TreeParamInfo.CurrentTreeInfo");
        public readonly string FailTree = QtmStation.WriteTree("Fail", "QTMCodingSample.TreeParamInfo.FailedTest");
        public readonly Application Qspr;

        public StartedQtm()
        {
            QtmStation.Configure(QtmStation.Folder);
            // A port of its own (a free one the interface picks), the tree opened, QTM's own exe.
            Qspr = new Application(false, PassTree, null, -1, QtmStation.Exe);
        }

        public void Dispose()
        {
            Qspr.Exit();
            Operator.Dispose();
        }
    }

    /// <summary>
    /// The automation interface driving QTM (QSPR.exe of 129's build, its plug-in 130's) over remoting
    /// on this machine (127.0.0.1), as the go/no-go stations do. Needs a display (Xvfb).
    /// </summary>
    public class AutomationPluginTests : IClassFixture<StartedQtm>
    {
        private readonly StartedQtm qtm;

        public AutomationPluginTests(StartedQtm qtm)
        {
            this.qtm = qtm;
        }

        [Fact]
        public void QtmStartsItsServerOnThePortItsCallerPassedAsAGlobalVariable()
        {
            // /gv:AUTOMATION_SERVER_PORT_NUMBER=… is a global variable of QTM's, and its plug-in serves there.
            string port = qtm.Qspr.GetGlobalVariable("AUTOMATION_SERVER_PORT_NUMBER");
            RemoteableObject remote = (RemoteableObject)Activator.GetObject(typeof(RemoteableObject), "tcp://127.0.0.1:" + port + "/QSPRAutomationPlugin");
            Assert.Contains("QSPR.exe", File.ReadAllText("/proc/" + remote.Ping("PID") + "/cmdline"));

            Assert.Equal(1, qtm.Qspr.SetGlobalVariable("AUTO_BAND", "PCS"));
            Assert.Equal("PCS", qtm.Qspr.GetGlobalVariable("AUTO_BAND"));
        }

        [Fact]
        public void GoNoGoRunsTheTreeAndReportsPassThenFail()
        {
            // GoNoGoStatus answers in the older version's tree states: 6 pass, 7 fail.
            Assert.Equal(1, Verdict(qtm.Qspr.OpenXTT(qtm.PassTree)));
            Assert.Equal(6, qtm.Qspr.ActiveDocument.GoNoGoStatus);

            Assert.Equal(0, Verdict(qtm.Qspr.OpenXTT(qtm.FailTree)));
            Assert.Equal(7, qtm.Qspr.ActiveDocument.GoNoGoStatus);
        }

        /// <summary>Runs the tree as 113 does (the unit's serial number, GoNoGo) and waits for its verdict.</summary>
        private int Verdict(XTTDocument document)
        {
            int verdict = -1;
            ManualResetEvent done = new ManualResetEvent(false);
            XTTDocument.EventTargetGoNoGoDone handler = pass => { verdict = pass; done.Set(); };
            document.GoNoGoDone += handler;
            Assert.Equal(1, qtm.Qspr.SetGlobalVariable("SN", "1234"));
            Assert.Equal(1, document.GoNoGo());
            Assert.True(done.WaitOne(120000), "no GoNoGoDone");
            document.GoNoGoDone -= handler;
            return verdict;
        }
    }
}
