/*
 * Event handler signature for NV engine events, carrying NVDataEngineEventArgs.
 */
using System;

namespace RALNOZA.QRCT.ModuleLib.Interfaces
{
    public delegate void NVEngineEventHandler(Object sender, NVDataEngineEventArgs e);
}
