using System;
using System.Linq;
using System.Windows.Forms;
using SELSATRO.CYNENIA.ZigBee;
using SELSATRO.CYNENIA.ZigBee.Packets;
using SELSATRO.Framework;
using Xunit;

namespace SELSATRO.CYNENIA.ZigBee.Tests
{
    public class ScreenTests
    {
        [Fact]
        public void SendRawBytesTab_PadsOddHexAndKeepsItInTheHistory()
        {
            ZigBeeAPI api = new ZigBeeAPI(new ZigBeePacketList(), new Logger("15.4", "DUT1"), PacketReceiveMode.Asynchronous, false);
            SendRawBytesUserControl control = new SendRawBytesUserControl(new ZigBeeMainWorkerThread(new Logger("15.4", "DUT1"), api));
            using (Form form = new Form())
            {
                form.Controls.Add(control);
                form.Show();
                ComboBox combo = (ComboBox)control.Controls.Find("comboBoxRawBytes", true).Single();
                combo.Text = "ABC";
                ((Button)control.Controls.Find("buttonSendRawBytes", true).Single()).PerformClick();

                Assert.Equal("0ABC", combo.Items[0]);
                Assert.Equal("0ABC", control.GetConfiguration().GetString("RawBytePacket1", ""));
                Assert.Equal("Send Raw 15.4 Bytes", control.TabName);
                form.Close();
            }
        }

        [Theory]
        [InlineData(typeof(MlmeAssociateConfirmation), "KeySource")]
        [InlineData(typeof(MlmeDisassociateConfirmation), "DeviceAddress")]
        [InlineData(typeof(MlmeGetConfirmationMacDeviceTable), "ExtAddress")]
        [InlineData(typeof(MlmeGetConfirmationMacKeyTable), "Source")]
        [InlineData(typeof(MlmeGetConfirmationMacKeyTable), "Key")]
        [InlineData(typeof(MlmeGetConfirmationBeaconPayload), "PIBAttributeValue")]
        public void FieldValueForm_EightByteField_OpensAndWritesBackTheTypedValue(Type packetType, string fieldName)
        {
            PacketInfoBase info = ((PacketBase)Activator.CreateInstance(packetType)).Info;
            if (info.FieldInfoList.Any(f => f.ParameterName == "PIBAttributeLength"))
                Edit(info, "PIBAttributeLength", "8");
            Edit(info, fieldName, "0123456789ABCDEF");
            Assert.Equal("0123456789ABCDEF", info.FieldInfoList.Single(f => f.ParameterName == fieldName).Value);
        }

        // Edits a field as the packet view's double-click does: the form opens in the field's entry mode
        // and width, and the hex it hands back goes to the packet info.
        private static void Edit(PacketInfoBase info, string fieldName, string typed)
        {
            int index = info.FieldInfoList.FindIndex(f => f.ParameterName == fieldName);
            PacketFieldInfo field = info.FieldInfoList[index];
            using (PacketFieldValueForm form = new PacketFieldValueForm())
            {
                form.Description = "Enter new value for " + fieldName;
                form.HexValueString = field.Value;
                form.HexValueLengthInBytes = field.Length / 8;
                form.DefaultDataEntryMode = field.DataEntryMode;
                form.Show();
                form.Controls.Find("textBox", true).Single().Text = typed;
                ((Button)form.Controls.Find("buttonOK", true).Single()).PerformClick();
                info.UpdatePacketFromFieldInfo(index, form.HexValueString);
                info.UpdateFieldInfoFromPacket();
            }
        }
    }
}
