/*
 * VISA stream chosen by a resource string, with raw unsigned attribute get and set.
 */
using System;

namespace RALNOZA.TILib.HWInterface
{
    public interface IVisa32 : IHWStream
    {
        String Resource { get; set; }
        void SetAttribute(uint attributeName, uint attributeValue);
        void GetAttribute(uint attributeName, ref uint attributeValue);
    }
}
