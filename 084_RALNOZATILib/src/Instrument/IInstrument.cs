using System.Collections.Generic;
using RALNOZA.TILib.HWInterface;

namespace RALNOZA.TILib.Instrument
{
    /// <summary>
    /// Placeholder for commands applicable to any instrument.
    /// </summary>
    public interface IInstrument
    {
        /// <summary>
        /// The link the instrument uses; it is set after construction.
        /// </summary>
        IHWInterface HWInterface { get; set; }
        /// <summary>
        /// String pairs of optional settings for this instrument.
        /// </summary>
        Dictionary<string,string> OptionalConfigureInfoList{get;set;}
    }


}
