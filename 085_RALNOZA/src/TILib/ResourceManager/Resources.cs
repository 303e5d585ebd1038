/*
 * Declares a stop-check callback, a choice of when a device gets opened, and a record tying an
 * instrument to its hardware interface, driver and configuration.
 */
using System.Xml.Serialization;
using System.Runtime.CompilerServices;
using RALNOZA.TILib.ResourceManager;
using RALNOZA.TILib.Logger;
using RALNOZA.TILib.HWInterface;
using RALNOZA.TILib.Instrument;
using RALNOZA.TILib.InstrumentConfigureFile;

namespace RALNOZA.TILib.ResourceManager
{
    public delegate bool CheckForStopDelegate();
    enum DeviceOpenTimeOption { AtLoadConfigFile=0, AtGetInstrument = 1, At1stFunctionCall = 2 };
    /// <summary>
    /// A value type, so assigning or passing an item copies all of its fields.
    /// </summary>
    struct ResourceItem
    {
        public IInstrument Resource;
        public IHWInterface HWInterface;
        public string ModelName;
        public string RequiredInterfaces;
        public string DriverDLLName;
        public DeviceOpenTimeOption DeviceOpenTime;
        public InterfaceConf InterfaceConfig;
        public OptionalConfigInfoList OptionalConfigureInfoList;
    }
}
