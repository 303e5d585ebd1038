/*
 * Drives an Android device over adb. The constructor resolves the device serial; later calls run
 * shell commands through base-class helpers to start and track background jobs, kill or look up
 * processes, read build properties and check installed packages. The deviceId, prompt and busybox
 * settings set in the constructor are shared by every later call, so a serial of "" or "AUTO" must
 * resolve before any method is used. Background work follows a fixed order:
 * StartBackgroundShellCommand returns a PID, and WaitForBackgroundShellCommandToComplete polls
 * that PID with ps and kills it on timeout.
 */
using System;
using System.Text.RegularExpressions;
using System.Threading;
using CSTCore.CommonEnums;
using CSTCore.Logging;

namespace CSTCore.Utils
{
    /// <summary>
    /// Process lookups read ps output by column, taking the second whitespace-separated field as
    /// the PID; both the wait loop and KillProcessByName depend on that layout.
    /// </summary>
    public class AdbWrapperLinuxAndroid : AdbWrapperBase
    {
        public AdbWrapperLinuxAndroid(string deviceId, bool runShellCommandsInteractively)
        {
            this.deviceId = deviceId;
            this.runShellCommandsInteractively = runShellCommandsInteractively;
            this.UseBusyBox = true;
            // Matched as a regular expression, not literally; it is the prompt handed to
            // interactive runs such as the one in StartBackgroundShellCommand.
            this.prompt = "root@.*#";
 // An empty or "AUTO" id is replaced by the first ready device listed by adb devices.
 if(deviceId.CompareTo("")==0 || deviceId.CompareTo("AUTO")==0)
 {
     string response=AdbWrapperBase.RunAdbCommand("devices");
     
     Logger.EnqueueVerboseText("adb devices returned: " + response);
     // Matches the first line that ends in "device" followed by CRLF. The header line and entries
     // in other states do not match, and with several devices the first one listed wins. LF-only
     // output gives no match.
     Match devId =Regex.Match(response, ".*device\r\n");
     // Each entry is serial, tab, state, so the text before the last tab is the serial, e.g.
     // "ABC123\tdevice" gives "ABC123". With no match, Value is empty, LastIndexOf returns -1 and
     // Substring throws ArgumentOutOfRangeException.
     this.deviceId = devId.Value.Substring(0, devId.Value.LastIndexOf("\t"));
     Logger.EnqueueVerboseText("Found device: " + this.deviceId);
 }
        
 }
        public override int StartBackgroundShellCommand(string command)
        {
            // Appending & makes the shell background the command and print a job line that the
            // regex below parses.
            string response = RunAdbCommandInteractively(command + @" &", deviceId, prompt);
            // Captures job number and PID from a line such as "[1] 4321"; each is 1 to 6 digits.
            string regExp = @"\[(\d{1,6})\] (\d{1,6})";
            Match m = Regex.Match(response, regExp);
            if (!m.Success)
            {
                throw new Exception("Error getting process ID for background shell command " + command);
            }
            // Group 1 is the job number and group 2 the PID, so "[1] 4321" returns 4321.
            return Convert.ToInt32(m.Groups[2].Value);
        }

        /// <summary>
        /// Polls every 100 ms and returns normally once the PID is gone from ps output. After
        /// timeoutMs it kills the process and throws whether or not the kill succeeded, so a
        /// timeout always ends in an exception. The timeout is tested only after a poll, so at
        /// least one ps runs even when timeoutMs is 0.
        /// </summary>
        public override void WaitForBackgroundShellCommandToComplete(int processId, int timeoutMs)
        {
            StopWatch stopWatch = new StopWatch();
            do
            {
                string response = RunShellCommand("ps " + processId);
                string[] responseLines = TextParsing.SplitStringIntoLines(response, StringSplitOptions.RemoveEmptyEntries);
                if (responseLines.Length < 1)
                {
                    Logger.EnqueueVerboseText("No lines in ps response");
                    // In a do-while, continue jumps straight to the timeout test and skips the 100
                    // ms sleep, so empty output is retried at once.
                    continue;
                }
                string[] fields = responseLines[0].Split(new Char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
                // The header must name PID as its second column; otherwise the rows below cannot
                // be read by position and the poll is retried.
                if (fields.Length < 2 || fields[1] != "PID")
                {
                    Logger.EnqueueVerboseText("Unexpected first line in ps response: " + responseLines[0]);
                    continue;
                }
                bool foundProcessId = false;
                // Row 0 is the header; any later row whose second column equals the PID means the
                // process is still alive.
                for (int i = 1; i < responseLines.Length; i++)
                {
                    fields = responseLines[i].Split(new Char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
                    if (fields.Length >= 2 && fields[1] == processId.ToString())
                    {
                        foundProcessId = true;
                    }
                }
                if (!foundProcessId)
                {
                    return;
                }
                Thread.Sleep(100);
            } while (stopWatch.GetElapsedTime().TotalMilliseconds < timeoutMs);
            try
            {
                KillProcessById(processId);
            }
            catch (Exception ex)
            {
                // The kill error is folded into the message text only; the original exception is
                // not attached.
                throw new Exception(String.Format("Process ID {0} didn't finish within {1} ms; killing it may have failed with error: {2}", processId, timeoutMs, ex.Message));
            }
            throw new Exception(String.Format("Process ID {0} didn't finish within {1} ms; killed it", processId, timeoutMs));
        }

        public override void KillProcessById(int processId)
        {
            // SIGKILL cannot be caught or ignored, so the process gets no chance to clean up.
            RunShellCommand("kill -KILL " + processId.ToString());
        }

        public override void KillProcessByName(string processName)
        {
            // use an android-specific command to get the PID
            string response = "";
            // grep matches the name anywhere in a ps line, so every process whose line contains
            // processName is targeted, not just exact names.
            if(useBusyBox)
            {
                response = RunShellCommand("ps | busybox grep " + processName);
            }
            else
            {
                response = RunShellCommand("ps | grep " + processName);
            }
            string[] responseLines = TextParsing.SplitStringIntoLines(response, StringSplitOptions.RemoveEmptyEntries);
            foreach (string responseLine in responseLines)
            {
                string[] fields = TextParsing.SplitStringIntoFields(responseLine, ' ', StringSplitOptions.RemoveEmptyEntries);
                // fields[1] is the PID column. A non-numeric second field makes Convert.ToInt32
                // throw; that error and any kill failure are swallowed, so the remaining lines are
                // still tried.
                if (fields.Length >= 2)
                {
                    try
                    {
                        int pid = Convert.ToInt32(fields[1]);
                        // The kill goes through busybox whatever useBusyBox says.
                        RunShellCommandWithBusyBox("kill -KILL " + pid);
                    }
                    catch (Exception)
                    {
                    }
                }
            }
        }

        public override bool IsProcessRunning(string processName)
        {
            // use an android-specific command to see if it in the list of processes running
            if(useBusyBox)
            {
                string response="";
                
                // When busyboxlocation is set it is the directory holding the busybox binary;
                // otherwise busybox is looked up on the shell's PATH.
                if(string.IsNullOrEmpty(busyboxlocation))
                {
                 response = RunShellCommand("ps | busybox grep " + processName);
                }
                else
                {
                  response = RunShellCommand("ps | "+busyboxlocation+"/busybox grep " + processName);  
                }
                // A plain substring test on the whole output, so a partial name such as a prefix
                // also counts as running.
                return response.Contains(processName);
            }
            string response1 = RunShellCommand("ps | grep " + processName);
            bool processfound1 =response1.Contains(processName);
            return processfound1;
                
        }
        
        /// <summary>
        /// Classifies the build by the uppercased first character of ro.build.id. L followed by W
        /// or D gives LinuxWearable, and any other L gives LRelease. J and K both give KitKat, and
        /// anything else gives Other; e.g. a reply starting "lw" gives LinuxWearable. An empty
        /// reply or a lone "L" makes the indexing throw IndexOutOfRangeException.
        /// </summary>
        public AndroidBranch GetAndroidBranchID(int timeoutMs=60000)
        {
        	AndroidBranch branchId=AndroidBranch.Other;
        	// A one-shot adb -s <serial> shell call, not the interactive session, so it relies on
        	// the resolved deviceId.
        	string cmd=String.Format("-s {0} shell getprop ro.build.id",this.deviceId);
        	string rsp=AdbWrapperBase.RunAdbCommand(cmd);
        	Logger.EnqueueVerboseText("getprop ro.build.id response = "+rsp);
        	char ch=Char.ToUpper(rsp[0]);
        	switch(ch)
        	{
        		case 'L':
        			if((Char.ToUpper(rsp[1])=='W') || (Char.ToUpper(rsp[1])=='D'))
        			{
        				branchId=AndroidBranch.LinuxWearable;
        			}
        			else
        			{
        				branchId=AndroidBranch.LRelease;
        			}
        			break;
        		case 'J':
        			branchId=AndroidBranch.KitKat;
        			break;
        		case 'K':
        			branchId=AndroidBranch.KitKat;
        			break;
        		default:
        			branchId=AndroidBranch.Other;
        			break;
				}
        	return branchId;          
        }
        
        /// <summary>
        /// Returns MSM8994 when ro.build.product contains that text in any letter case, otherwise
        /// Unspecified.
        /// </summary>
        public MobileDevicePlatformID GetMobileDevicePlatformID(int timeoutMs=60000)
        {
        	MobileDevicePlatformID platformID=MobileDevicePlatformID.Unspecified;
        	string cmd=String.Format("-s {0} shell getprop ro.build.product",this.deviceId);
        	string rsp=AdbWrapperBase.RunAdbCommand(cmd);
        	Logger.EnqueueVerboseText("getprop ro.build.product response = "+rsp);
        	
        	if(rsp.ToUpper().Contains("MSM8994"))
        	{
        		platformID=MobileDevicePlatformID.MSM8994;
        	}
        	else
        	{
        		platformID=MobileDevicePlatformID.Unspecified;
        	}
        	return platformID;
        }
        
        /// <summary>
        /// Reports 64-bit only when both the primary ABI and the 64-bit ABI list contain arm64-v8a;
        /// if either property lacks it, the result is 32-bit.
        /// </summary>
        public AppsCPUType GetMobileDeviceAppsCPUType(int timeoutMs=60000)
        {
        	AppsCPUType cpuType=AppsCPUType._32bit;
        	string cmd=String.Format("-s {0} shell getprop ro.product.cpu.abi",this.deviceId);
        	string rsp=AdbWrapperBase.RunAdbCommand(cmd);
        	Logger.EnqueueVerboseText("getprop ro.product.cpu.abi response = "+rsp);
        	
        	string cmd1=String.Format("-s {0} shell getprop ro.product.cpu.abilist64",this.deviceId);
        	string rsp1=AdbWrapperBase.RunAdbCommand(cmd1);
        	Logger.EnqueueVerboseText("getprop ro.product.cpu.abilist64 response1 = "+rsp1);
        	
        	if(rsp.Contains("arm64-v8a") && rsp1.Contains("arm64-v8a"))
        	{
        		cpuType=AppsCPUType._64bit;
        	}
        	else
        	{
        		cpuType=AppsCPUType._32bit;
        	}
        	return cpuType;
        }
        
        /// <summary>
        /// Unlike IsProcessRunning, this always pipes through busybox grep. grep only narrows the
        /// list; the result comes from TextParsing.OneLineInStringEquals applied to the filtered
        /// output and the exact pm form "package:&lt;name&gt;".
        /// </summary>
        public bool IsApkInstalled(string apkName)
		{
			string rslt;
			if(String.IsNullOrEmpty(busyboxlocation))
			{
			 rslt=RunShellCommand("pm list package | busybox grep " + apkName);
			}
			else
			{
			 rslt=RunShellCommand("pm list package | "+busyboxlocation+"/busybox grep " + apkName);
			}
			string tktName="package:"+apkName;
			return TextParsing.OneLineInStringEquals(rslt, tktName);
		}
    }
}
