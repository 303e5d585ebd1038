/*
 * Pairs a Multiplexer node with the path a DUT uses on it, and lazily loads and configures the
 * multiplexer driver named by that node's DRIVER_DLL. The driver instance is created once and then
 * reused. Each read of MuxCtrlInterface re-applies the bus configuration and simulation flag and
 * calls Configure again.
 */
using System;
using System.IO;
using System.Reflection;
using RALNOZA.MCI;

namespace RALNOZA.MultiplexManager
{
    public class MuxCfg
    {
        private Multiplexer mux;
        public Multiplexer Mux
        {
            get { return mux; }
            set { mux = value; }
        }
        /// <summary>
        /// Path stays -1 and Port stays empty until a caller assigns them.
        /// </summary>
        private int path = -1;
        public int Path
        {
            get { return path; }
            set { path = value; }
        }
        private string port = "";
        public string Port
        {
            get { return port; }
            set { port = value; }
        }
        private MultiplexControlInterface mci;
        public MultiplexControlInterface MuxCtrlInterface
        {
            get
            {
                if (mci == null)
                {
                    // DRIVER_DLL is tried first as given, which resolves a relative name against
                    // the current directory, and then next to this assembly.
                    FileInfo driverFile = new FileInfo(Mux.DriverDLL);
                    if (!driverFile.Exists)
                    {
                        string module = System.IO.Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
                        driverFile = new FileInfo(System.IO.Path.Combine(module, Mux.DriverDLL));
                    }
                    if (!driverFile.Exists)
                    {
                        throw new Exception(Mux.DriverDLL + " does not exist!");
                    }
                    Assembly asm = Assembly.LoadFrom(driverFile.FullName);
                    Type[] asm_types = asm.GetTypes();
                    Type mci_type = typeof(MultiplexControlInterface);
                    // Instantiates, with its parameterless constructor, the first type whose
                    // direct base class has the same full name as MultiplexControlInterface; types
                    // deriving further down are not matched.
                    foreach (Type asm_type in asm_types)
                    {
                        if (asm_type.BaseType != null && asm_type.BaseType.FullName == mci_type.FullName)
                        {
                            mci = Activator.CreateInstance(asm_type) as MultiplexControlInterface; // new instance
                            break;
                        }
                    }
                    if (mci == null)
                    {
                        throw new Exception("Unable to create instance of MultiplexControlInterface for DRIVER_DLL: " + Mux.DriverDLL);
                    }
                }
                mci.BusConfiguration = Mux.BusConfig;
                // This is a case-insensitive substring test, so any value containing "yes" turns
                // simulation on.
                if (Mux.SimulationMode.ToUpper().Contains("YES"))
                {
                    mci.SimulationMode = true;
                }
                else
                {
                    mci.SimulationMode = false;
                }
                // Call before accessing any of the MultiplexControlInterface members
                if (mci.Configure() == false)
                {
                    // On failure the cached instance is discarded and null is returned, so the
                    // next read loads the driver DLL again.
                    mci = null;
                    return null;
                }
                return mci;
            }
        }
    }
}
