using System;
using System.Linq;
using System.Reflection;
using RALNOZA.QRCT.ModuleLib.Interfaces;
using RALNOZA.QRCT.QMCCInterfaceLib.Targets;
using QrctModules.Tests;
using Xunit;

namespace Bluetooth.Tests
{
    [Collection("phone")]
    public class BluetoothTests : IDisposable
    {
        static readonly Assembly Module = Assembly.Load("ModuleBluetooth");
        const string Ns = "RALNOZA.QRCT.Technologies.Bluetooth.";
        // The target the module library loads for IUDTBluetooth, through which BluetoothQRCTBase.CallAPI sends.
        readonly IUDTBluetooth target = new UDTBluetooth();

        public BluetoothTests() { target.ConnectToDUT("standin"); }

        public void Dispose() { target.DisconnectDUT(); }

        string Send(string api, object input, object output)
        {
            string sent = "", received = "";
            target.CallAPI(api, ref sent, ref received, Kit.Sorted(Module, Ns + "Common.CommandObjectParser", input), input, Kit.Sorted(Module, Ns + "Common.CommandObjectParser", output), output);
            return sent;
        }

        [Fact]
        public void ModuleOffersTheBluetoothScreens()
        {
            var module = Kit.ScanModule(Module);
            Assert.Equal("Bluetooth", module.Item1);
            Assert.Equal(new[] { "BluetoothCSR", "BluetoothEPTM", "BluetoothHCICommands", "BluetoothLE", "BluetoothListMode", "BluetoothNVMandPatch", "BluetoothQHS" },
                         module.Item2.Select(s => s.Item2));
            Assert.Equal("Bluetooth Non-Signaling (EPTM)", module.Item2[1].Item1);
        }

        [Fact]
        public void CsrBerTestCountsTheBitsOfThePacketsSet()
        {
            Assert.Equal("QLIB_FTM_BT_CSR8811_SetPacketType(4, 27 )",
                         Send("QLIB_FTM_BT_CSR8811_SetPacketType", Kit.Options(Module, Ns + "Bluetooth_CSR_PacketType", "PacketType", (ushort)4, "PayloadLength", (ushort)27), null));
            Send("QLIB_FTM_BT_CSR8811_Rx_BER_ON", Kit.Options(Module, Ns + "Bluetooth_CSR_BEROn", "RXFreq", (ushort)2402, "RXPackets", (ushort)1000), null);
            object stats = Kit.Options(Module, Ns + "Bluetooth_CSROut_RxStats");
            Send("QLIB_FTM_BT_CSR8811_Get_Rx_Stats", null, stats);

            Assert.Equal(216000UL, Kit.Get(stats, "totalBitsReceived"));
            Assert.Equal(0UL, Kit.Get(stats, "bitsInError"));
        }
    }
}
