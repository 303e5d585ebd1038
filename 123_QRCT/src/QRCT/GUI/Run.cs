/*
 * Sends single RFFE register reads and writes through the QMSL command center, and performs timed
 * waits. The caller sets the public parameter fields first, then calls one of the Execute methods.
 * Each read or write builds a fresh command center, pushes the same seven parameters in a fixed
 * order and makes one API call. A nonzero return is treated as success.
 */
using System;
using System.Windows.Forms;
using System.Threading;

namespace QRCT.GUI
{
    public class Run
    {
        /// <summary>
        /// Replaced with a new instance on every read or write, so no parameter state carries over
        /// between commands.
        /// </summary>
        private ELBERIA.QMSL_CommandCenter.QMSL_CommandCenter qmslCmdCtr;

        //Standard Extended Register Write parameters
        public byte iExtMode;
        public byte iReadWrite;
        public byte iChannel;
        public byte iSlave;
        public UInt16 iAddress;
        /// <summary>
        /// Input value for a write; after a successful read it holds the byte read back.
        /// </summary>
        public byte iData;
        public byte iHalfSpeed;
        public UInt16 delay;
        public byte status;

        /// <summary>
        /// Call Standard/Extended RFFE Readwrite API when Read command is given
        /// </summary>
        internal bool ExecuteReadCommand()
        {
            qmslCmdCtr = new ELBERIA.QMSL_CommandCenter.QMSL_CommandCenter();

            // Cleared so the read goes out with a zero data byte rather than a value left over
            // from an earlier command.
            iData = 0;

            bool commandResult = false;

            qmslCmdCtr.Reset();

            // Parameters are passed by position, so this order has to match the API's parameter
            // list.
            qmslCmdCtr.AddParamUnsignedChar(iExtMode);
            qmslCmdCtr.AddParamUnsignedChar(iReadWrite);
            qmslCmdCtr.AddParamUnsignedChar(iChannel);
            qmslCmdCtr.AddParamUnsignedChar(iSlave);
            qmslCmdCtr.AddParamUnsignedShort(iAddress);
            qmslCmdCtr.AddParamUnsignedChar(iData);
            qmslCmdCtr.AddParamUnsignedChar(iHalfSpeed);

            status = qmslCmdCtr.APICall("QLIB_FTM_RFFE_READWRITE_CMD");

            if (status != 0)
            {
                // Only fetched when the call reports success, so a failed read returns false and
                // iData stays 0.
                iData = qmslCmdCtr.GetParamUnsignedChar();
                commandResult = true;
            }

            return commandResult;
        }

        /// <summary>
        /// Call Standard/Extended RFFE Readwrite API when Write command is given
        /// </summary>
        internal bool ExecuteWriteCommand()
        {
            qmslCmdCtr = new ELBERIA.QMSL_CommandCenter.QMSL_CommandCenter();

            byte result = 0;

            bool commandResult = false;

            qmslCmdCtr.Reset();

            qmslCmdCtr.AddParamUnsignedChar(iExtMode);
            qmslCmdCtr.AddParamUnsignedChar(iReadWrite);
            qmslCmdCtr.AddParamUnsignedChar(iChannel);
            qmslCmdCtr.AddParamUnsignedChar(iSlave);
            qmslCmdCtr.AddParamUnsignedShort(iAddress);
            qmslCmdCtr.AddParamUnsignedChar(iData);
            qmslCmdCtr.AddParamUnsignedChar(iHalfSpeed);

            result = qmslCmdCtr.APICall("QLIB_FTM_RFFE_READWRITE_CMD");

            if (result != 0)
            {
                commandResult = true;
            }

            return commandResult;
        }

        /// <summary>
        /// Execute delay
        /// </summary>
        internal bool ExecuteWaitCommand()
        {
            // Blocks the calling thread for delay milliseconds; as a UInt16 the wait is at most
            // 65535 ms.
            Thread.Sleep((int)(delay));
            return true;
        }
    }
}
