/*
 * Small shared types: GVData, a serializable pair of name and value strings, and two enums with
 * explicitly fixed integer values.
 */
using System;
using RALNOZA.QTMInterface;

namespace RALNOZA.QTMDotNetKernelInterface
{
    [Serializable]
    public struct GVData
    {
        public string Name;
        public string Value;
    }

    public enum ParameterIOType
    {
        Input = 0,
        Output = 1
    }

    public enum QTMMessages
    {
        CurrentGoNoGOStatus = 0,
        TreeID = 1
    }
}
