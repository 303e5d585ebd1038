/*
 * Base hardware connection: open, close, check whether open, and dispose.
 */
using System;

namespace RALNOZA.TILib.HWInterface
{
    public interface IHWInterface : IDisposable
    {
        bool IsOpen();
        void Close();
        void Open();
    }
}
