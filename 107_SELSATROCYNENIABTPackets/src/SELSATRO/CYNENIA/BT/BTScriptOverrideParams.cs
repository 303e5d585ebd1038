/*
 * Watches outgoing packets from the BT API and turns chosen fields of seven command packet types
 * into text values, which it hands to the scripter as override parameter variables. The
 * constructor registers a notifier with the API, fills a map from enum integers to the Description
 * names, and binds each of the seven packet types to txPacketsStoreOverrideParams. That handler
 * picks a branch by packet type and formats each field as "0x"-prefixed hex or as a quoted string
 * of space-separated hex bytes. It finds each variable name through the map, so the map must be
 * filled before any bound packet is handled.
 */
using System;
using System.Collections.Generic;
using SELSATRO.CYNENIA.BT.Packets;
using SELSATRO.Framework;
using System.ComponentModel;

namespace SELSATRO.CYNENIA.BT
{
    // this class makes the parsed information available to the scripting system.
    public class BTScriptOverrideParams
    {
        // the scripter to communicate with
        private ScripterBase scripter;
        // the API to hook into
        private BTAPI btapi;
        // data model to API mapping
        protected Dictionary<int, string> overrideVariableNameMap = new Dictionary<int, string>();

        // the notifier to get tx packets from
        private SpecificPacketNotifier txPacketNotifier = new SpecificPacketNotifier();

        // this enum is used to know which variables are overridden
        protected enum BTOverrideVariables
        {
            /// <summary>
            /// Each Description text is the variable name passed to the scripter. The member's
            /// implicit integer value (BDAddress = 0 up to MinPeriodLen = 11) is its key in
            /// overrideVariableNameMap.
            /// </summary>
            [Description("BD_ADDR")]
            BDAddress,
            [Description("connectionHandle")]
            ConnectionHandle,
            [Description("PageScanRepMode")]
            PageScanRepMode,
            [Description("PageScanMode")]
            PageScanMode,
            [Description("Packet_Type")]
            PacketType,
            [Description("pinCode")]
            PinCode,
            [Description("keyCode")]
            KeyCode,
            [Description("numResponses")]
            NumResponses,
            [Description("lap")]
            Lap,
            [Description("inqLength")]
            InqLength,
            [Description("maxPeriodLen")]
            MaxPeriodLen,
            [Description("minPeriodLen")]
            MinPeriodLen
        }

        /// <summary>
        /// The mapping is filled before any packet type is bound to the handler. Every branch of
        /// the handler indexes overrideVariableNameMap, which would throw KeyNotFoundException for
        /// a name that was never added.
        /// </summary>
        public BTScriptOverrideParams( ScripterBase scripter, BTAPI btapi )
        {
            this.scripter = scripter;
            this.btapi = btapi;

            // register to transmit packets from the API
            btapi.RegisterSendPacketObserver( txPacketNotifier );

            // add all variables to the mapping
            AddOverrideVariablesFromEnum( typeof( BTOverrideVariables ) );

            // add specific tx packet notifications and the functions they should call.
            txPacketNotifier.AddPacketNotification( typeof( ReadRemoteVersionInformation ), new SpecificPacketNotifier.PacketNotifier( txPacketsStoreOverrideParams ) );
            txPacketNotifier.AddPacketNotification( typeof( ChangeConnectionPacketType ), new SpecificPacketNotifier.PacketNotifier( txPacketsStoreOverrideParams ) );
            txPacketNotifier.AddPacketNotification( typeof( CreateConnection ), new SpecificPacketNotifier.PacketNotifier( txPacketsStoreOverrideParams ) );
            txPacketNotifier.AddPacketNotification( typeof( PinCodeRequestReply ), new SpecificPacketNotifier.PacketNotifier( txPacketsStoreOverrideParams ) );
            txPacketNotifier.AddPacketNotification( typeof( LinkKeyRequestReply ), new SpecificPacketNotifier.PacketNotifier( txPacketsStoreOverrideParams ) );
            txPacketNotifier.AddPacketNotification( typeof( Inquiry ), new SpecificPacketNotifier.PacketNotifier( txPacketsStoreOverrideParams ) );
            txPacketNotifier.AddPacketNotification( typeof( PeriodicInquiryMode ), new SpecificPacketNotifier.PacketNotifier( txPacketsStoreOverrideParams ) );
        }

        // This method adds the override variables depending on the content of the enum
        private void AddOverrideVariablesFromEnum( Type enumType )
        {
            // Each value is unboxed to int, which only works for an enum whose underlying type is
            // int. It is then parsed back from its name to get an Enum object whose Description
            // can be read. Dictionary.Add throws if the same integer key shows up twice.
            Array enumValues = Enum.GetValues( enumType );
            foreach( int enumValue in enumValues )
            {
                object enumVal = Enum.Parse( enumType, Enum.GetName( enumType, enumValue ) );
                string description = HelperUtils.GetDescriptionOfEnum( (Enum)enumVal );
                overrideVariableNameMap.Add( enumValue, description );
            }
        }

        #region packet_notifiers
        public void rxPacketsStoreOverrideParams( PacketBase pkt )
        {
        }

        /// <summary>
        /// Branches are tested in order by runtime type. Every branch except the
        /// ReadRemoteVersionInformation one ends with a return or comes last, so a packet of one of
        /// the later types sets only its own variables.
        /// </summary>
        public void txPacketsStoreOverrideParams( PacketBase pkt )
        {
            if( pkt is ReadRemoteVersionInformation )
            {
                // "X4" pads the connection handle to four hex digits, so a handle of 0x2A is sent
                // as "0x002A".
                ReadRemoteVersionInformation vPkt = (ReadRemoteVersionInformation)pkt;

                // get the connection handle
                scripter.SetOverrideParamVariable(
                    overrideVariableNameMap[(int)BTOverrideVariables.ConnectionHandle],
                    "0x" + vPkt.UserFields.ConnectionHandle.ToString( "X4" ) );
            }

            if( pkt is ChangeConnectionPacketType )
            {
                ChangeConnectionPacketType pktType = (ChangeConnectionPacketType)pkt;
                // get the connection handle
                scripter.SetOverrideParamVariable(
                    overrideVariableNameMap[(int)BTOverrideVariables.ConnectionHandle],
                    "0x" + pktType.UserFields.ConnectionHandle.ToString( "X4" ) );
                return;
            }

            if( pkt is CreateConnection )
            {
                CreateConnection create = (CreateConnection)pkt;

                ulong address = create.UserFields.BdAddress;

                // Only the low 48 bits are used, and the most significant byte comes first. For
                // example, 0x001122334455 becomes the quoted text "00 11 22 33 44 55" with no
                // trailing space. Any bits above bit 47 are masked away.
                string addrString = "\"" +
                    ((byte)( ( address & 0xFF0000000000 ) >> 40 )).ToString( "X2" ) + " " +
                    ((byte)( ( address & 0x00FF00000000 ) >> 32 )).ToString( "X2" ) + " " +
                    ((byte)( ( address & 0x0000FF000000 ) >> 24 )).ToString( "X2" ) + " " +
                    ((byte)( ( address & 0x000000FF0000 ) >> 16 )).ToString( "X2" ) + " " +
                    ((byte)( ( address & 0x00000000FF00 ) >> 8 )).ToString( "X2" ) + " " +
                    ((byte)( ( address & 0x0000000000FF ) >> 0 )).ToString( "X2" ) + "\"";

                // get the general value parameters
                scripter.SetOverrideParamVariable(
                    overrideVariableNameMap[(int)BTOverrideVariables.BDAddress], addrString );
                scripter.SetOverrideParamVariable(
                    overrideVariableNameMap[(int)BTOverrideVariables.PageScanRepMode],
                    "0x" + create.UserFields.PageScanRepetitionMode.ToString( "X2" ) );
                // The PageScanMode variable is filled from the packet's Reserved field.
                scripter.SetOverrideParamVariable(
                    overrideVariableNameMap[(int)BTOverrideVariables.PageScanMode],
                    "0x" + create.UserFields.Reserved.ToString( "X2" ) );
                // "X2" sets a minimum of two digits, not a maximum. A mask of 0xCC18 is sent as
                // "0xCC18".
                scripter.SetOverrideParamVariable(
                    overrideVariableNameMap[(int)BTOverrideVariables.PacketType],
                    "0x" + create.UserFields.PacketTypeMask.ToString( "X2" ) );
                return;
            }

            if( pkt is PinCodeRequestReply )
            {
                PinCodeRequestReply requestReply = (PinCodeRequestReply)pkt;

                // The first PinCodeLength entries are written in list order, and each one is
                // followed by a space. Bytes 0x31 and 0x32 give the quoted text "31 32 ", with a
                // trailing space before the closing quote. A length of zero gives just the two
                // quote marks.
                string pinString = "\"";
                for( int i = 0; i < requestReply.UserFields.PinCodeLength; i++ )
                {
                    pinString += requestReply.UserFields.PinCodeList[i].ToString( "X2" ) + " ";
                }
                pinString += "\"";
                scripter.SetOverrideParamVariable(
                    overrideVariableNameMap[(int)BTOverrideVariables.PinCode], pinString );
                return;
            }

            if( pkt is LinkKeyRequestReply )
            {
                LinkKeyRequestReply requestReply = (LinkKeyRequestReply)pkt;

                string linkKeyString = "\"";
                // The link key is written in reverse list order over the whole list. A list of 01,
                // 02, 03 gives the quoted text "03 02 01 ", again with a trailing space.
                for( int i = requestReply.UserFields.LinkKeyList.Count - 1; i >= 0; i-- )
                {
                    linkKeyString += requestReply.UserFields.LinkKeyList[i].ToString( "X2" ) + " ";
                }
                linkKeyString += "\"";
                scripter.SetOverrideParamVariable(
                    overrideVariableNameMap[(int)BTOverrideVariables.KeyCode], linkKeyString );
                return;
            }

            if( pkt is Inquiry )
            {
                Inquiry inquiry = (Inquiry)pkt;
                // The low 24 bits of the LAP are split into three bytes, most significant first.
                // For example, 0x9E8B33 becomes the quoted text "9E 8B 33".
                string lapString = "\"" +
                    ( ( inquiry.UserFields.Lap & 0xFF0000 ) >> 16 ).ToString( "X2" ) + " " +
                    ( ( inquiry.UserFields.Lap & 0x00FF00 ) >> 8 ).ToString( "X2" ) + " " +
                    ( ( inquiry.UserFields.Lap & 0x0000FF ) >> 0 ).ToString( "X2" ) + "\"";
                // set the value parameters
                scripter.SetOverrideParamVariable(
                    overrideVariableNameMap[(int)BTOverrideVariables.NumResponses],
                    "0x" + inquiry.UserFields.NumResponses.ToString( "X2" ) );
                // NumResponses is set just before this in "0x" form. The LAP is sent as the quoted
                // byte string built above, not as a single hex number.
                scripter.SetOverrideParamVariable(
                    overrideVariableNameMap[(int)BTOverrideVariables.Lap],
                    lapString );
                scripter.SetOverrideParamVariable(
                    overrideVariableNameMap[(int)BTOverrideVariables.InqLength],
                    "0x" + inquiry.UserFields.InquiryLength.ToString( "X2" ) );
                return;
            }

            if( pkt is PeriodicInquiryMode )
            {
                PeriodicInquiryMode periodicInquiry = (PeriodicInquiryMode)pkt;
                // set the value parameters
                scripter.SetOverrideParamVariable(
                    overrideVariableNameMap[(int)BTOverrideVariables.MaxPeriodLen],
                    "0x" + periodicInquiry.UserFields.MaxPeriodLength.ToString( "X2" ) );
                scripter.SetOverrideParamVariable(
                    overrideVariableNameMap[(int)BTOverrideVariables.MinPeriodLen],
                    "0x" + periodicInquiry.UserFields.MinPeriodLength.ToString( "X2" ) );
            }
        }
        #endregion
    }
}
