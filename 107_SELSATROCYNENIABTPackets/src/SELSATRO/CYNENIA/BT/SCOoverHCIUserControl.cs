using System;
using System.Drawing;
using System.Windows.Forms;
using SELSATRO.Framework;

namespace SELSATRO.CYNENIA.BT
{
    /// <summary>
    /// The SCO over HCI tab: sends a generated tone over the current SCO link and records what the
    /// remote device sends back into a WAV file, through an SCODataQueue on that link. The gooier
    /// enables it while a SCO link is up and gives it the link's handles and the remote address.
    /// </summary>
    public class SCOoverHCIUserControl : UserControlBase
    {
        private readonly SpecificPacketNotifier specificPacketNotifier;
        private readonly Logger logger;
        private readonly BTAPI btAPI;
        private SCODataQueue scoDataQueue;

        private readonly NumericUpDown numericFrequency = new NumericUpDown { Maximum = 4000, Value = 1000 };
        private readonly NumericUpDown numericAmplitude = new NumericUpDown { Maximum = 1, Value = 1 };
        private readonly NumericUpDown numericDuration = new NumericUpDown { Minimum = 1, Maximum = 600, Value = 10 };
        private readonly Button buttonStartTx = new Button { Text = "Start Tx" };
        private readonly Button buttonStopTx = new Button { Text = "Stop Tx" };
        private readonly Button buttonEnableRx = new Button { Text = "Record Rx" };

        private const uint sampleSizeBits = 16;
        private const uint sampleRateHz = 8000;

        public int AclConnectionHandle { get; set; }

        private int currentSCOConnectionHandler = -1;
        public int CurrentSCOConnectionHandler
        {
            get { return currentSCOConnectionHandler; }
            set
            {
                currentSCOConnectionHandler = value;
                // A new link gets its own queue on first use.
                scoDataQueue = null;
            }
        }

        private string remoteBDAddress = "";
        public string RemoteBDAddress
        {
            set { remoteBDAddress = value; }
        }

        public SCOoverHCIUserControl(BTMainWorkerThread btMainWorkerThread, SpecificPacketNotifier specificPacketNotifier, Logger logger, BTAPI btAPI, BTGooier btGooier)
            : base("SCO over HCI")
        {
            this.specificPacketNotifier = specificPacketNotifier;
            this.logger = logger;
            this.btAPI = btAPI;

            AddRow("Tone frequency (Hz)", numericFrequency, 12);
            AddRow("Amplitude", numericAmplitude, 42);
            AddRow("Duration (s)", numericDuration, 72);
            buttonStartTx.Location = new Point(12, 110);
            buttonStopTx.Location = new Point(100, 110);
            buttonEnableRx.Location = new Point(188, 110);
            Controls.AddRange(new Control[] { buttonStartTx, buttonStopTx, buttonEnableRx });
            buttonStartTx.Click += (s, e) => Run(q => q.StartScoOverHciTx((uint)numericFrequency.Value, (uint)numericAmplitude.Value, sampleSizeBits, sampleRateHz, (uint)numericDuration.Value));
            buttonStopTx.Click += (s, e) => Run(q => q.StopScoOverHciTx());
            buttonEnableRx.Click += (s, e) => Run(q => q.EnableRx());
        }

        private void AddRow(string label, Control control, int top)
        {
            Controls.Add(new Label { Text = label, AutoSize = true, Location = new Point(12, top + 3) });
            control.Location = new Point(160, top);
            Controls.Add(control);
        }

        private void Run(Action<SCODataQueue> action)
        {
            try
            {
                if (currentSCOConnectionHandler < 0)
                    throw new Exception("No SCO connection");
                if (scoDataQueue == null)
                    scoDataQueue = new SCODataQueue(currentSCOConnectionHandler, specificPacketNotifier, btAPI, logger);
                scoDataQueue.RemoteBDAddress = remoteBDAddress;
                action(scoDataQueue);
            }
            catch (Exception ex)
            {
                logger.Enqueue(new LogMessage(LogMessageType.ERROR, ex));
                MessageBoxes.ShowErrorBox("Error in SCO over HCI: " + ex.Message);
            }
        }
    }
}
