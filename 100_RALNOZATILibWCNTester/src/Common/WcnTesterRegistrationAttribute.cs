using System;

namespace RALNOZA.TILib.WCNTester.Common
{
    /// <summary>
    /// Names the tester device and the technology module a WCN tester driver class implements.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = false, Inherited = false)]
    public sealed class WcnTesterRegistrationAttribute : Attribute
    {
        public string DeviceName { get; set; }

        public string ModuleName { get; set; }
    }
}
