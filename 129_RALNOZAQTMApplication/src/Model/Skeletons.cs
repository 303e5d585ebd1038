using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;

namespace RALNOZA.QTMApplication
{
    public class SupportedKernels { public bool CTSKernel; public bool HiveKernel; public bool ScriptKernel; public bool LabViewKernel; public bool DotNetKernel; }
    public delegate void OnNodeSelectedDelegate(BaseTest test);
}
namespace RALNOZA.QTMApplication.Registry
{
}
namespace RALNOZA.QTMApplication
{
    public class OpenFileUITypeEditor : System.Drawing.Design.UITypeEditor { }
    public class ParamCollectionConverter : System.ComponentModel.TypeConverter { }
}
namespace ManagedQSPR
{
    /// <summary>A double parameter of a Hive test, in the layout of HIVEUI_CInt.</summary>
    [System.Serializable()]
    [System.Xml.Serialization.XmlType(AnonymousType = true)]
    public class HIVEUI_CDouble
    {
        public int ObjectSize { get; set; }
        public uint Schema { get; set; }
        [System.Xml.Serialization.XmlElement("HIVEUI_CDataType")]
        public HIVEUI_ParamDetails HIVEUI_CDataType { get; set; }
        public int NumberOfArrayElements { get; set; }
        public string Data { get; set; }
        public string UpperLimit { get; set; }
        public string LowerLimit { get; set; }
    }
}
