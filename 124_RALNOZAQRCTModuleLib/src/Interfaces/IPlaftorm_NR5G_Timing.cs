/*
 * An RF configuration extension that builds a user control for a given NR5G timing file.
 */
using System;
using System.Windows.Controls;

namespace RALNOZA.QRCT.ModuleLib.Interfaces
{
    public interface IPlaftorm_NR5G_Timing : IRFConfig
    {
       UserControl GetControlForFile(String rfc_NR5G_Timing_File);
    }
}
