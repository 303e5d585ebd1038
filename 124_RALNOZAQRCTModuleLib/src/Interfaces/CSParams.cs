/*
 * Plain data holders: NVVariantGroup collects a named, typed list of NVRfmPathAndVariant entries,
 * and each entry ties tech, band, path, device and antenna strings to one NVItemMember.
 */
using System;
using System.Collections.Generic;

namespace RALNOZA.QRCT.ModuleLib.Interfaces
{
    public class NVRfmPathAndVariant
    {
        public string Tech { get; set; }

        public string Band { get; set; }

        public string SignalPath { get; set; }

        public string Device { get; set; }

        public string Antenna { get; set; }

        public NVItemMember Data { get; set; }
    }

    public class NVVariantGroup
    {
        public string Name { get; set; }

        public string TypeId { get; set; }

        public List<NVRfmPathAndVariant> Members { get; set; }

        /// <summary>
        /// TypeId is right-aligned in three characters, so TypeId "7" and Name "LTE" give "  7 -
        /// LTE".
        /// </summary>
        public override string ToString()
        {
            return (String.Format("{0,3} - {1}", this.TypeId, this.Name));
        }
    }
}
