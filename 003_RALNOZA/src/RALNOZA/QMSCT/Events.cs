/*
 * Declares the callback reporting a serial number's programming result and message.
 */
using System;
using RALNOZA.QTMInterface;

namespace RALNOZA.QMSCT
{
    public delegate void ProgrammingComplete(string serialNumber, TestResult testResult, String resultMessage);
}
