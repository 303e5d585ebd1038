/*
 * Gives fixed integer identifiers to the sync pulse, trigger master session and sample clock delay
 * attributes.
 */
namespace RALNOZA.TILib.SignalGenerator
{
    #region Using directives
    using global::System;
    using global::System.Runtime.InteropServices;

    using global::RALNOZA.TILib.InterfaceDefinitions;
    #endregion

    public enum niTclkPropertiesMirror
    {
         	AttrSyncPulseSource = 1,
         	AttrExportedSyncPulseOutputTerminal = 2,
         	AttrStartTriggerMasterSession = 3,
         	AttrRefTriggerMasterSession = 4,
         	AttrScriptTriggerMasterSession = 5,
         	AttrPauseTriggerMasterSession = 6,
         	/// <summary>
         	/// Values 7 to 9 have no member, and renumbering any member would change the integer
         	/// code it stands for.
         	/// </summary>
         	AttrSyncPulseClockSource = 10,
         	AttrSampleClockDelay = 11
    }
}
