/*
 * Part of the LTE non-signaling panel control, plus the data shapes for its multi-SCC and
 * receive-chain settings. Input classes number their properties from 1 with Order attributes,
 * while the property classes that pair combo-box view models with numeric fields start at 0. The
 * explicit-layout structs fix the unmanaged byte layout of the multi-SCC configuration, with each
 * array marshaled inline as four elements at a set offset.
 */
using System;
using System.Runtime.InteropServices;
using System.Windows.Controls;
using System.Windows.Threading;

using System.Diagnostics;
using RALNOZA.QRCT.ModuleLib.Messages.Panel;
using RALNOZA.QRCT.ModuleLib.MessageBus;
using RALNOZA.QRCT.ModuleLib.Interfaces;
using System.Windows;
using RALNOZA.QRCT.ModuleLib.Controls;
using RALNOZA.QRCT.Technologies.Cellular.Common;
using RALNOZA.QRCT.Technologies.Cellular.Controls.NonSignaling.S11Magnitude;

namespace RALNOZA.QRCT.Technologies.Cellular.LTE.NonSignaling
{
    /// <summary>
    /// Handles the LTE non-signaling panel GUI.
    /// </summary>
    public partial class LTENonSignalingUserControl : UserControl, ISubscriber<PanelMessages>, ICommunication
    {
        #region Generic / Debug functions

        /// <summary>
        /// Signature for sending a message to a control area with a type string and an untyped
        /// payload, so a send can be passed around as a delegate.
        /// </summary>
        private delegate void DelegateMessageSend(ControlArea controlArea, string messageType, Object suppliedData);

        #endregion
    }

    internal class LTEUlcaNsMultiSccDisableIn
    {
        [Order(1)]
        public byte DlCarrierMask { get; set; }

        [Order(2)]
        public byte UlCarrierMask { get; set; }
    }

    internal class LTEUlcaNsMultiSccEnableIn
    {
        /// <summary>
        /// Carrier masks use one byte each, in the sequence given by their Order numbers.
        /// </summary>
        [Order(1)]
        public byte DlCarrierMask { get; set; }

        [Order(2)]
        public byte UlCarrierMask { get; set; }

        /// <summary>
        /// This configuration blob follows the two masks as a raw byte array, so its length and
        /// contents are set entirely by the caller.
        /// </summary>
        [Order(3)]
        public byte[] MultiSccUlDlCfg { get; set; }
    }

    internal class LTEUlcaNsMultiSccProperties
    {
        [Order(0)]
        public QComboBoxViewModel Band { get; set; }

        [Order(1)]
        public uint DlChannel { get; set; }

        [Order(2)]
        public QComboBoxViewModel UlBandwidth { get; set; }

        [Order(3)]
        public uint UlChannel { get; set; }

        [Order(4)]
        public ushort CRNTI { get; set; }

        [Order(5)]
        public byte UlLcid { get; set; }

        [Order(6)]
        public byte MaxTxPower { get; set; }

        [Order(7)]
        public byte NsValue { get; set; }
    }

    internal class LTEUlcaNsMultiSccV2Properties
    {
        [Order(0)]
        public QComboBoxViewModel Band { get; set; }

        [Order(1)]
        public uint DlChannel { get; set; }

        /// <summary>
        /// Unlike the first properties version, this one adds a downlink bandwidth and a
        /// receive-chain count, which shifts every later Order number up by two.
        /// </summary>
        [Order(2)]
        public QComboBoxViewModel DlBandwidth { get; set; }

        [Order(3)]
        public byte NumRxChain { get; set; }

        [Order(4)]
        public QComboBoxViewModel UlBandwidth { get; set; }

        [Order(5)]
        public uint UlChannel { get; set; }

        [Order(6)]
        public ushort CRNTI { get; set; }

        [Order(7)]
        public byte UlLcid { get; set; }

        [Order(8)]
        public byte MaxTxPower { get; set; }

        [Order(9)]
        public byte NsValue { get; set; }
    }

    [StructLayout(LayoutKind.Explicit, Pack = 1)]
    public struct MULTI_SCC_CFG
    {
        /// <summary>
        /// ByValArray with SizeConst 4 marshals the array inline as exactly four elements, not as a
        /// pointer.
        /// </summary>
        [FieldOffset(0)]
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 4)]
        public MULTI_SCC_DL_CFG[] multi_scc_dl_cfg;

        /// <summary>
        /// The size argument only sets the managed array length. A default-constructed value leaves
        /// the array null.
        /// </summary>
        public MULTI_SCC_CFG(int size)
        {
            multi_scc_dl_cfg = new MULTI_SCC_DL_CFG[size];
        }
    }

    [StructLayout(LayoutKind.Explicit, Pack = 1)]
    public struct MULTI_SCC_UL_DL_CFG
    {
        [FieldOffset(0)]
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 4)]
        public MULTI_SCC_DL_CFG[] multi_scc_dl_cfg;

        /// <summary>
        /// The uplink array starts at byte 20, so the four downlink entries occupy bytes 0 to 19 of
        /// the marshaled layout.
        /// </summary>
        [FieldOffset(20)]
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 4)]
        public MULTI_SCC_UL_CFG[] multi_scc_ul_cfg;

        /// <summary>
        /// Both arrays get the same managed length, so their indices line up entry by entry.
        /// </summary>
        public MULTI_SCC_UL_DL_CFG(int size)
        {
            multi_scc_dl_cfg = new MULTI_SCC_DL_CFG[size];
            multi_scc_ul_cfg = new MULTI_SCC_UL_CFG[size];
        }
    }

    [StructLayout(LayoutKind.Explicit, Pack = 1)]
    public struct MULTI_SCC_UL_DL_V2_CFG
    {
        [FieldOffset(0)]
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 4)]
        public MULTI_SCC_DL_V2_CFG[] multi_scc_dl_cfg;

        /// <summary>
        /// The V2 downlink entries take bytes 0 to 27, so the uplink array moves from offset 20 to
        /// 28.
        /// </summary>
        [FieldOffset(28)]
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 4)]
        public MULTI_SCC_UL_CFG[] multi_scc_ul_cfg;

        public MULTI_SCC_UL_DL_V2_CFG(int size)
        {
            multi_scc_dl_cfg = new MULTI_SCC_DL_V2_CFG[size];
            multi_scc_ul_cfg = new MULTI_SCC_UL_CFG[size];
        }
    }

    internal class RxChainIn
    {
        /// <summary>
        /// Five command bytes are laid out in Order 1 to 5.
        /// </summary>
        [Order(1)]
        public byte Command { get; set; }

        [Order(2)]
        public byte Command1 { get; set; }

        [Order(3)]
        public byte Command2 { get; set; }

        [Order(4)]
        public byte Command3 { get; set; }

        [Order(5)]
        public byte Command4 { get; set; }
    }

    internal class RxChainProperties
    {
        [Order(0)]
        public string SelectCarrier { get; set; }

        [Order(1)]
        public QComboBoxViewModel Carrier { get; set; }

        /// <summary>
        /// Rx0 to Rx3 are held as text, not numbers.
        /// </summary>
        [Order(2)]
        public string Rx0 { get; set; }

        [Order(3)]
        public string Rx1 { get; set; }

        [Order(4)]
        public string Rx2 { get; set; }

        [Order(5)]
        public string Rx3 { get; set; }
    }
}
