using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using SELSATRO.Framework;
using SELSATRO.CYNENIA.ZigBee.Packets;

namespace SELSATRO.CYNENIA.ZigBee
{
    /// <summary>
    /// Sends data packets to an associated remote device through the main worker thread and counts
    /// the data indications that come back. Transmit is possible only while a device is associated.
    /// </summary>
    public class ZigBeeDataTransferUserControl : UserControlBase, SELSATRO.Framework.IObserver<PacketBase>
    {
        private readonly ZigBeeMainWorkerThread mainWorkerThread;
        private readonly ZigBeeRemoteDeviceInfo remoteDeviceInfo;
        private readonly ComboBox comboBoxDevice = new ComboBox();
        private readonly NumericUpDown numericUpDownPacketLength = new NumericUpDown();
        private readonly NumericUpDown numericUpDownPackets = new NumericUpDown();
        private readonly Button buttonTx = new Button();
        private readonly Button buttonStop = new Button();
        private readonly Label labelReceived = new Label();
        private int indicationsReceived;
        private long bytesReceived;

        public ZigBeeDataTransferUserControl(ZigBeeMainWorkerThread mainWorkerThread, ZigBeeGooier gooier, Logger logger,
            ZigBeeAPI api, ZigBeeRemoteDeviceInfo remoteDeviceInfo)
            : base("Data Transfer")
        {
            this.mainWorkerThread = mainWorkerThread;
            this.remoteDeviceInfo = remoteDeviceInfo;

            AddRow("Destination", comboBoxDevice, 12);
            comboBoxDevice.DropDownStyle = ComboBoxStyle.DropDownList;
            AddRow("Packet length", numericUpDownPacketLength, 42);
            numericUpDownPacketLength.Minimum = 1;
            numericUpDownPacketLength.Maximum = 102;
            numericUpDownPacketLength.Value = 20;
            AddRow("Packets", numericUpDownPackets, 72);
            numericUpDownPackets.Minimum = 1;
            numericUpDownPackets.Maximum = 65535;
            numericUpDownPackets.Value = 10;
            buttonTx.Text = "Tx";
            buttonTx.Location = new Point(12, 104);
            buttonTx.Click += buttonTx_Click;
            buttonStop.Text = "Stop";
            buttonStop.Location = new Point(94, 104);
            buttonStop.Click += (s, e) => this.mainWorkerThread.StopDataTransfer();
            labelReceived.AutoSize = true;
            labelReceived.Location = new Point(12, 140);
            Controls.AddRange(new Control[] { buttonTx, buttonStop, labelReceived });
            ShowReceived();
            CheckEnableTxButtonForAssociatedDevice();
        }

        private void AddRow(string label, Control control, int top)
        {
            Controls.Add(new Label { Text = label, AutoSize = true, Location = new Point(12, top + 3) });
            control.Location = new Point(120, top);
            control.Width = 180;
            Controls.Add(control);
        }

        /// <summary>
        /// Lists the associated devices as destinations; Tx is enabled only when there is one.
        /// </summary>
        public void CheckEnableTxButtonForAssociatedDevice()
        {
            if (InvokeRequired)
            {
                BeginInvoke((MethodInvoker)CheckEnableTxButtonForAssociatedDevice);
                return;
            }
            comboBoxDevice.Items.Clear();
            foreach (ZigBeeRemoteDeviceInfo.RemoteDevice device in remoteDeviceInfo.Devices.Where(d => d.Associated))
                comboBoxDevice.Items.Add(device.AddressMode == DutaddressmodeEnum.ShortAddress_16_BIT
                    ? device.ShortAddress.ToString("X4") : device.ExtendedAddress.ToString("X16"));
            if (comboBoxDevice.Items.Count > 0) comboBoxDevice.SelectedIndex = 0;
            buttonTx.Enabled = comboBoxDevice.Items.Count > 0;
        }

        private void buttonTx_Click(object sender, EventArgs e)
        {
            ZigBeeRemoteDeviceInfo.RemoteDevice device = remoteDeviceInfo.Devices.Where(d => d.Associated).ElementAtOrDefault(comboBoxDevice.SelectedIndex);
            if (device == null) return;
            bool shortAddress = device.AddressMode == DutaddressmodeEnum.ShortAddress_16_BIT;
            mainWorkerThread.StartDataTransfer(0, device.AddressMode, device.AddressMode,
                (long)(shortAddress ? device.ShortAddress : device.ExtendedAddress), device.PanId, device.ChannelId,
                (uint)numericUpDownPacketLength.Value, 0, (int)numericUpDownPackets.Value,
                false, true, false, true, false, false);
        }

        /// <summary>
        /// Counts the data indications and their MSDU bytes.
        /// </summary>
        public void NotifyObserver(PacketBase packet)
        {
            McpsDataIndication indication = packet as McpsDataIndication;
            if (indication == null) return;
            indicationsReceived++;
            bytesReceived += indication.UserFields.Msdulength;
            if (IsHandleCreated) BeginInvoke((MethodInvoker)ShowReceived);
        }

        private void ShowReceived()
        {
            labelReceived.Text = String.Format("Received {0} packets, {1} bytes", indicationsReceived, bytesReceived);
        }
    }
}
