/*
 * Reads or sets instrument date and time, including from the PC clock.
 */
using System;

namespace RALNOZA.TILib.GenericInterface
{
    public interface ITimeSource
    {
        DateTime GetDateAndTime();
        void SetDateAndTime(DateTime dateTime);
        void SetDateAndTimeToPCTime();
    }
}
