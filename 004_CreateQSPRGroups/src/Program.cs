/*
 * Prepares a Windows machine for QSPR in a fixed order. It first confirms that the .NET Framework
 * 4 Client registry value is present, then runs regasm on the automation interface DLL in each
 * install folder where it is found. It then creates two local groups and adds each member of the
 * local Administrators group to the power-users group. Each step logs through WriteLogMsg and
 * catches its own exceptions, so only the framework check can stop the run. The admin step must
 * run after the power-users group exists, because it finds that group by name.
 */
using System;
using System.Diagnostics;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using Microsoft.Win32;
using System.DirectoryServices;

namespace CreateQSPRGroups
{
    class Program
    {
        private const string SUBKEY = @"Path";
        /// <summary>
        /// The power-users name is the account name passed to Children.Add and also the name
        /// AddAdminUsersToQSPRPowerUsersGroup searches for, so both uses rely on this one value.
        /// </summary>
        private const string QTM_POWER_USERS = @"QSPR Power Users";
        private const string QTM_GROUP_DESCRIPTION = @"QSPR Power Users have Engineer Privileges to run QSPR";
        private const string QTM_TECH_USERS = @"QSPR Tech Users";
        private const string QTM_TECH_GROUP_DESCRIPTION = @"QSPR Tech Users have Technician Privileges to run QSPR";
        
        static void Main(string[] args)
        {
            WriteLogMsg("In QSPR3_Install");

            // Runs first because it throws when the Client version can't be read, which ends Main
            // before any registration or group changes.
            CheckDotNetFramework();


            // Check if the application is installed in the Program Files directory
                if (File.Exists(@"c:\Program Files\talvavan\ELBERIA\bin\QSPRAutomationInterface.dll"))
                {
                    // The two install locations are checked independently, so when both hold the
                    // DLL, regasm runs once for each root.
                    string dstPath = @"c:\Program Files\talvavan\ELBERIA";
                    RegisterAutomationInterface(dstPath);
                }
            

            // Check if the application is installed in the Program Files (x86) directory
                if (File.Exists(@"C:\Program Files (x86)\qualcomm\ELBERIA\bin\QSPRAutomationInterface.dll"))
                {
                    string dstPath = @"C:\Program Files (x86)\qualcomm\ELBERIA";
                    RegisterAutomationInterface(dstPath);
                }


            // A failure creating either group is logged inside the method, and Main still
            // continues to the next step.
            AddQSPRPowerUsersGroup();

            AddQSPRTechUsersGroup();

            AddAdminUsersToQSPRPowerUsersGroup(); 
        }


        /// <summary>
        /// Builds regasm arguments from the install root: for dst C:\X it runs regasm
        /// "C:\X\bin\QSPRAutomationInterface.dll" /tlb:"C:\X\bin\QSPRAutomationInterface.tlb"
        /// /codebase. This registers the DLL by its file location and writes a type library beside
        /// it.
        /// </summary>
        private static void RegisterAutomationInterface(string dst)
        {
            try{
            WriteLogMsg("Register automation interface");
            // This is the regasm in the 32-bit Framework v4 folder, so the registration goes into
            // the 32-bit COM view.
            ProcessStartInfo regproc = new ProcessStartInfo(@"C:\Windows\Microsoft.NET\Framework\v4.0.30319\regasm");
            regproc.WindowStyle = ProcessWindowStyle.Minimized;                               
            
            string dllDst = Path.Combine(Path.Combine(dst, "bin"), "QSPRAutomationInterface.dll");
            string tlbDst = Path.Combine(Path.Combine(dst, "bin"), "QSPRAutomationInterface.tlb");


            // Doubled quotes in the verbatim string become literal quotes, which keeps paths
            // containing spaces, such as Program Files, as single arguments.
            regproc.Arguments = string.Format(@"""{0}"" /tlb:""{1}"" /codebase", dllDst, tlbDst);
                // Process.Start returns once regasm is launched, so the log lines that follow
                // record the launch rather than regasm's result.
                Process.Start(regproc);

            WriteLogMsg("Generated tlb file " + tlbDst);
            WriteLogMsg("Registered " + dllDst);
            }
            catch (Exception ex)
            {
                WriteLogMsg(string.Format("RegisterAutomationInterface failed, Error: {0}, InnerException: {1}", ex.Message, ex.InnerException));
            }
        }

        /// <summary>
        /// Mirrors RegisterAutomationInterface with /unregister on the same bin DLL path and passes
        /// no type library argument.
        /// </summary>
        private static void UnregisterAutomationInterface(string dst)
        {
            try
            {
                WriteLogMsg("UnRegister automation interface");
                ProcessStartInfo regproc = new ProcessStartInfo(@"C:\Windows\Microsoft.NET\Framework\v4.0.30319\regasm");
                regproc.WindowStyle = ProcessWindowStyle.Minimized;
                
                string dllDst = Path.Combine(Path.Combine(dst, "bin"), "QSPRAutomationInterface.dll");
                regproc.Arguments = string.Format(@"/unregister ""{0}"" ", dllDst);
                Process.Start(regproc);

                WriteLogMsg("UnRegistered " + dllDst);
            }
            catch (Exception ex)
            {
                WriteLogMsg(string.Format("UnregisterAutomationInterface, Error: {0}, InnerException: {1}", ex.Message, ex.InnerException));
            }
        }

        /// <summary>
        /// Enumerates the Administrators members through the ADSI Members call and wraps each
        /// returned COM object in a DirectoryEntry. It then passes that member's ADsPath to the
        /// group's ADSI Add call.
        /// </summary>
        private static void AddAdminUsersToQSPRPowerUsersGroup()
        {
            try{
            WriteLogMsg("Getting admin users to add to QSPR Power Users group");

                DirectoryEntry local = new DirectoryEntry(@"WinNT://" + Environment.MachineName + ",computer");
                WriteLogMsg("Found QSPR Power Users Group");
                DirectoryEntry qspr = local.Children.Find(QTM_POWER_USERS, @"group");

                if (qspr != null)
                {
                    // In a WinNT path, "." refers to the local machine, the same machine named
                    // explicitly in the path above.
                    using (DirectoryEntry groupAdmins = new DirectoryEntry("WinNT://./Administrators,group"))
                    {
                        foreach (object admin in (System.Collections.IEnumerable)groupAdmins.Invoke("Members", new object[0]))
                        {
                            DirectoryEntry user = new DirectoryEntry(admin);
                            // Each member gets its own try, so one member that can't be added is
                            // logged with its path and the loop moves on to the rest.
                            try
                            {
                                qspr.Invoke("Add", new object[] { user.Path.ToString() });
                                WriteLogMsg("Added user " + user.Path.ToString());                            
                            }
                            catch (Exception ex)
                            {
                                WriteLogMsg(string.Format("Failed to add user,{2} Error: {0}, InnerException: {1}", ex.Message, ex.InnerException, user.Path.ToString()));
                            }
                            finally
                            {
                                // The wrapper is disposed for every member, whether the add
                                // succeeded or failed.
                                if (user != null) user.Dispose();

                            }
                        }
                    }
                }
                WriteLogMsg("Done adding admin users to QSPR Power Users group");

            }
            catch (Exception ex)
            {
                WriteLogMsg(string.Format("Failed on adding admin user to group, Error: {0}, InnerException: {1}", ex.Message, ex.InnerException));
            }
        }

        /// <summary>
        /// Children.Add only creates an entry in memory. The description is set with an ADSI Put,
        /// and nothing reaches the local account database until CommitChanges.
        /// </summary>
        private static void AddQSPRTechUsersGroup()
        {
            try{
                WriteLogMsg("Start to create QSPR Tech Users group");

                WriteLogMsg("Getting WinNT directory");
                DirectoryEntry dir = new DirectoryEntry(@"WinNT://" + Environment.MachineName + ",computer");

                WriteLogMsg("Setup QSPR Tech Users group");
                DirectoryEntry group = dir.Children.Add(QTM_TECH_USERS, @"group");

                WriteLogMsg("setup QSPR Tech Users group's description");
                group.Invoke("Put", new object[] { "Description", QTM_TECH_GROUP_DESCRIPTION });//group description
                
                WriteLogMsg("Adding QSPR Tech Users group");
                // This call writes the group. If it throws, the group isn't created and only the
                // log records why.
                group.CommitChanges();
         
                WriteLogMsg("Done creating QSPR Tech Users group");
            }
            catch (Exception ex)
            {
                WriteLogMsg(string.Format("Failed to create QSPR Tech Users group, Error: {0}, InnerException: {1}", ex.Message, ex.InnerException));
            }
        }

        /// <summary>
        /// Follows the same create, describe and commit sequence as AddQSPRTechUsersGroup, using
        /// the power-users name and description.
        /// </summary>
        private static void AddQSPRPowerUsersGroup()
        {
            try{
                WriteLogMsg("Start to create QSPR Power Users group");

                WriteLogMsg("Getting WinNT directory");
                DirectoryEntry dir = new DirectoryEntry(@"WinNT://" + Environment.MachineName + ",computer");

                WriteLogMsg("setup QSPR Power Users group");
                DirectoryEntry group = dir.Children.Add(QTM_POWER_USERS, @"group");

                WriteLogMsg("setup group description");
                group.Invoke("Put", new object[] { "Description", QTM_GROUP_DESCRIPTION });//group description
                
                WriteLogMsg("Adding QSPR Power Users group");
                group.CommitChanges();

                WriteLogMsg("Done creating QSPR Power Users group");
            }
            catch (Exception ex)
            {
                WriteLogMsg(string.Format("Failed to create QSPR Power Users group, Error: {0}, InnerException: {1}", ex.Message, ex.InnerException));
            }
        }

        /// <summary>
        /// Reads the Version value under the v4 Client setup key. If the key is absent, OpenSubKey
        /// returns null and the GetValue call throws, which lands in the catch.
        /// </summary>
        private static void CheckDotNetFramework()
        {
            try
            {
                // Check if .Net Framework 4.0 Client is installed
                RegistryKey frameWorkVersion = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Microsoft\NET Framework Setup\NDP\v4\Client");
                WriteLogMsg("open subkey to read .net framework");
                string x = frameWorkVersion.GetValue("Version").ToString();
                WriteLogMsg(".net framework version is " + x);
            }
            catch (Exception ex)
            {
                WriteLogMsg(string.Format("Failed to find .net framework 4.0 Client installation, Error: {0}, InnerException: {1}", ex.Message, ex.InnerException));
                // The thrown exception replaces the original one, whose message and inner
                // exception survive only in the log line written just before.
                throw new Exception(".NET Framework 4.0 Client Profile is REQUIRED to run the application.  Please install .NET Framework 4.0 CP from http://www.microsoft.com/en-us/download/details.aspx?id=24872. ");
            }
        }
        
        #region HELPERS
        /// <summary>
        /// Appends one timestamped line to C:\Log\QSPRInstaller.log, creating the folder when
        /// needed. The file is opened and closed for every message, and earlier runs are kept
        /// because append is true. Any I/O error is swallowed, so logging never interrupts the
        /// steps that call it.
        /// </summary>
        private static void WriteLogMsg(string text)
        {
            try
            {
                string path = @"C:\Log";
                if (!Directory.Exists(path)) Directory.CreateDirectory(path);

                using (StreamWriter w = new StreamWriter(@"C:\Log\QSPRInstaller.log", true))
                {
                    // DateTime.Now is formatted with the current culture, so the timestamp layout
                    // depends on the machine's regional settings.
                    w.WriteLine(string.Format("{0} - ", DateTime.Now) + text);
                }
            }
            catch { //swallow this exception; it is ok
                }
        }
        #endregion HELPERS
    }
}
