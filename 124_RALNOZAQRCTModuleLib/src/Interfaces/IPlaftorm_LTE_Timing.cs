/*
 * An RF configuration extension that builds a user control for a given LTE timing file.
 */
using System;
using System.Windows.Controls;

namespace RALNOZA.QRCT.ModuleLib.Interfaces
{
    public interface IPlaftorm_LTE_Timing : IRFConfig
    {
       UserControl GetControlForFile(String rfc_LTE_Timing_File);

    }

}
