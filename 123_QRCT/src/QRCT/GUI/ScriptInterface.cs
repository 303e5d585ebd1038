/*
 * Runs the RFFE batch scripts for a UI page. A ScriptsLoader loads the scripts. Executing a tree
 * node's Block sends each command through one shared Run object, pushes one comma-separated row
 * per command to the page grid, and records a copy of the block with results in lstRBlock.
 * GenerateOutputXML wraps all recorded blocks in one RFFEScript and passes it to the loader. The
 * cmd and blk fields are shared: ExecuteCommand sets cmd and fills run before
 * PopulateGridWithResult reads both, so the grid call must follow each command's execution.
 * Nothing in this class clears lstRBlock, so the output holds every block run since construction.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace QRCT.GUI
{
    public class ScriptInterface
    {
        pageRFFEBatchReadWrite uiPage;
        ScriptsLoader scriptLoader;

        /// <summary>
        /// Result blocks, one per ExecuteCommand call, each tagged with the loop index it ran
        /// under.
        /// </summary>
        List<Block> lstRBlock = new List<Block>();
        RFFEScript rffeScript = new RFFEScript();

        public ScriptInterface(pageRFFEBatchReadWrite ui)
        {
            uiPage = ui;

            scriptLoader = new ScriptsLoader(this);
            // uiPage is assigned before this call, so the page is already set if loading goes
            // through GetPath or PopulateScriptsToUI; run is still unassigned at this point.
            scriptLoader.LoadScripts();

            run = new Run();
        }

        public string GetPath()
        {
            return uiPage.GetPathToScripts();
        }

        public void GenerateOutputXML()
        {
            rffeScript.ScriptName = "RFFEBatchReadWriteResult";
            // Takes a snapshot of every block recorded so far, replacing any earlier Block array
            // on the reused rffeScript.
            rffeScript.Block = lstRBlock.ToArray();

            scriptLoader.GenerateOutputXML(rffeScript);
        }

        public void PopulateScriptsToUI(List<RFFEScript> RFFEScript)
        {
            uiPage.PopulateScriptsToUI(RFFEScript);
        }

        Block blk;
        Command cmd;

        public Command Cmd
        {
            get { return cmd; }
            set { cmd = value; }
        }

        Run run;

        /// <summary>
        /// The node's Tag must be a Block, or the cast throws. Each source command becomes a new
        /// result Command, so the script's own commands are left unchanged.
        /// </summary>
        public void ExecuteCommand(TreeNode nodeToRun, int loopIndex)
        {
            bool status = false;

            blk = (Block)nodeToRun.Tag;

            Block bk = new Block();
            List<Command> lstCmd = new List<Command>();

            bk.name = blk.name;

            foreach (var item in blk.Command)
            {
                cmd = item;

                Command rCmd = new Command();

                if (item.type.ToLower() == "read")
                {
                    run.iReadWrite = 1;
                    run.iExtMode = Convert.ToByte(item.UseExtended);

                    run.iChannel = Convert.ToByte(item.channel);

                    run.iSlave = Convert.ToByte(item.slaveID);
                    // The address is read as hex with or without a "0x" prefix, so "0x1C" and "1C"
                    // both give 28.
                    if (item.address.StartsWith("0x"))
                    {
                        run.iAddress = UInt16.Parse(item.address.Substring(2), System.Globalization.NumberStyles.HexNumber);
                    }
                    else
                    {
                        run.iAddress = UInt16.Parse(item.address, System.Globalization.NumberStyles.HexNumber);
                    }

                    // iData is zeroed before the read, and its value after the read becomes the
                    // reported data in two-digit hex: 10 gives "0A".
                    run.iData = 0;

                    run.iHalfSpeed = Convert.ToByte(item.speed);

                    status = run.ExecuteReadCommand();

                    rCmd.type = item.type;
                    rCmd.UseExtended = item.UseExtended;
                    rCmd.channel = item.channel;
                    rCmd.slaveID = item.slaveID;
                    rCmd.address = item.address;
                    rCmd.data = run.iData.ToString("X2");
                    rCmd.speed = item.speed;
                    rCmd.value = "-";

                    rCmd.result = status ? "PASS" : "FAIL";
                }
                else if (item.type.ToLower() == "write")
                {
                    run.iReadWrite = 0;
                    run.iExtMode = Convert.ToByte(item.UseExtended);

                    run.iChannel = Convert.ToByte(item.channel);

                    run.iSlave = Convert.ToByte(item.slaveID);
                    if (item.address.StartsWith("0x"))
                    {
                        run.iAddress = UInt16.Parse(item.address.Substring(2), System.Globalization.NumberStyles.HexNumber);
                    }
                    else
                    {
                        run.iAddress = UInt16.Parse(item.address, System.Globalization.NumberStyles.HexNumber);
                    }

                    if (item.data.StartsWith("0x"))
                    {
                        run.iData = Byte.Parse(item.data.Substring(2), System.Globalization.NumberStyles.HexNumber);
                    }
                    else
                    {
                        run.iData = Byte.Parse(item.data, System.Globalization.NumberStyles.HexNumber);
                    }
                    
                    // Writes always send half-speed 0 whatever item.speed holds, which is why the
                    // result's speed is "-".
                    run.iHalfSpeed = 0;

                    status = run.ExecuteWriteCommand();

                    rCmd.type = item.type;
                    rCmd.UseExtended = item.UseExtended;
                    rCmd.channel = item.channel;
                    rCmd.slaveID = item.slaveID;
                    rCmd.address = item.address;
                    rCmd.data = item.data;
                    rCmd.speed = "-";
                    rCmd.value = "-";

                    rCmd.result = status ? "PASS" : "FAIL";
                }
                else if (item.type.ToLower() == "delay")
                {
                    // The delay value is read as decimal, unlike addresses and data, and its
                    // result is "-" rather than PASS or FAIL.
                    run.delay = Convert.ToUInt16(item.value);
                    status = run.ExecuteWaitCommand();

                    rCmd.type = item.type;
                    rCmd.UseExtended = "-";
                    rCmd.channel = "-";
                    rCmd.slaveID = "-";
                    rCmd.address = "-";
                    rCmd.data = "-";
                    rCmd.speed = "-";
                    rCmd.value = item.value;

                    rCmd.result = "-";
                }
                else
                {
                    // An unknown type still adds an all-default rCmd, and the grid call below then
                    // sends an empty row.
                    status = false;
                }

                lstCmd.Add(rCmd);

                PopulateGridWithResult(item.type.ToLower());

            }

            bk.Command = lstCmd.ToArray();
            // The loop index goes into loops, so repeated runs of the same block stay separate
            // entries.
            bk.loops = Convert.ToString(loopIndex);

            lstRBlock.Add(bk);

        }

        internal void PopulateGridWithResult(string cmdType)
        {
            string strOutData = "";
            if (cmdType == "delay")
            {
                // Rows have nine columns: type, extended, channel, slave, address, data, speed,
                // delay and comment. Delay rows fill only the type, delay and comment columns.
                strOutData = cmd.type + ",-,-,-,-,-,-," + run.delay + "," + cmd.comment;
            }
            else if (cmdType == "write" || cmdType == "read")
            {
                // The data column shows run.iData as X2, so a write of "0x5" appears as "05".
                // Speed shows "Full" when cmd.speed parses to 0 and "Half" otherwise; writes show
                // "-".
                strOutData = cmd.type + "," + cmd.UseExtended + "," + cmd.channel + "," + cmd.slaveID + "," + cmd.address + "," + run.iData.ToString("X2")
                                + "," + (cmdType == "read" ? Convert.ToUInt16(cmd.speed)==0?"Full":"Half"  : "-") + ",-," + cmd.comment;

            }

            uiPage.PopulateGridWithResult(strOutData);
        }

        /// <summary>
        /// Only an RFFEScript tag returns false. Any other tag type counts as a block, and a null
        /// Tag throws.
        /// </summary>
        public bool IsSelectedNodeBlock(TreeNode selectedNode)
        {
            if (selectedNode.Tag.GetType().Equals(typeof(RFFEScript)))
                return false;
            return true;
        }

        /// <summary>
        /// Builds the same row layout from the unexecuted script. Data is shown as written in the
        /// script and the delay column takes the value. Commands of unknown type are skipped rather
        /// than sent as empty rows. The shared blk field is overwritten here as well.
        /// </summary>
        public List<string> GetGridData(TreeNode selectedNode)
        {
            List<string> lstStr = new List<string>();
            
            blk = (Block)selectedNode.Tag;

            for (int i = 0; i < blk.Command.Length; i++)
            {
                if (blk.Command[i].type.ToLower() == "delay")
                {
                    lstStr.Add(blk.Command[i].type + ",-,-,-,-,-,-," + blk.Command[i].value + "," + blk.Command[i].comment);
                }
                else if (blk.Command[i].type.ToLower() == "read" || blk.Command[i].type.ToLower() == "write")
                {
                    lstStr.Add(blk.Command[i].type + "," + blk.Command[i].UseExtended + "," + blk.Command[i].channel + "," + blk.Command[i].slaveID + "," + blk.Command[i].address + "," + blk.Command[i].data
                        + "," + (blk.Command[i].type.ToLower() == "read" ? Convert.ToUInt16(blk.Command[i].speed) == 0 ? "Full" : "Half" : "-") + ",-," + blk.Command[i].comment);
                }
            }
            return lstStr;
        }
    }
}
