using RALNOZA.QRCT.ModuleLib.Interfaces;
using RALNOZA.QRCT.ModuleLib.Targets;
using System;
using System.Collections.ObjectModel;
using System.Windows.Controls;
using System.Windows.Threading;

namespace RALNOZA.QRCT.UI.Logs
{
    /// <summary>
    /// The F3 tab of the activity area (internal builds): while the phone is connected it turns
    /// F3 capture on and lists each captured message (see F3MsgLog).
    /// </summary>
    public class F3Message : UserControl
    {
        private readonly ObservableCollection<string> m_messages = new ObservableCollection<string>();
        private readonly DispatcherTimer m_pollTimer = new DispatcherTimer { Interval = TimeSpan.FromMilliseconds(500) };
        private bool m_isCaptureEnabled;

        public F3Message()
        {
            Content = new ListBox { ItemsSource = m_messages };
            m_pollTimer.Tick += (sender, e) => ReadF3Messages();
            Loaded += (sender, e) => m_pollTimer.Start();
            Unloaded += (sender, e) => m_pollTimer.Stop();
        }

        private void ReadF3Messages()
        {
            IMSMMDM target = TargetFactory.Target.MSMMDMTarget;
            if (target == null || !target.IsPhoneConnected())
            {
                m_isCaptureEnabled = false;
                return;
            }
            if (!m_isCaptureEnabled)
                m_isCaptureEnabled = target.EnableF3MessageLogging(true) == 0;

            for (uint count = target.GetNumF3MessageLogs(); count > 0; count--)
                m_messages.Add(new F3MsgLog(target.GetF3MessageLog()).ToString());
        }
    }
}
