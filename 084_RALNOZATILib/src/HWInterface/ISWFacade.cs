using System;
using System.Linq;

namespace RALNOZA.TILib.HWInterface
{
    /// <summary>
    /// The key carries the proxy class name, so renaming a proxy class breaks any config that uses
    /// it.
    /// </summary>
    public interface ISWFacade : IHWInterface
    {
        /*
            pass in connection specific config info like this:
             SWFacadeVisa32Proxy.resourceName=TCPIP0::169.254.20.3::inst0::INSTR   

            note the keys for HWProxyParams use the class names of your HW Proxy classes, such as SWFacadeVisa32Proxy.resourceName, GpibProxy.ID, etc.
            if the class name changes from version to version, then you will need to change your config data. If you subclass SWFacade to provide a new class,
            it is best to leave it the same so that we don't need to edit tons of XML files to change the class names.

            Can't just have one key with many parameters since XML will look like this:    
              <HWProxyParams>
                <item key="Visa32Proxy" value="resourceName=TCPIP0::169.254.20.3::inst0::INSTR" /> 
              </HWProxyParams> 
            value is a string so you can't have a list or map.
            */
        String ConfigInfo { get; set; }
    }
}
