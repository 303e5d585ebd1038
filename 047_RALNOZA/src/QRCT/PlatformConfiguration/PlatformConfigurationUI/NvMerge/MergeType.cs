/*
 * Wraps one NVEngineMergeAction as a bindable list item, exposing the action itself, a display
 * name and an information text.
 */
using System;
using RALNOZA.QRCT.ModuleLib.Interfaces;
using RALNOZA.QRCT.PlatformConfigurationControl.Mvvm;

namespace RALNOZA.QRCT.PlatformConfiguration.PlatformConfigurationUI.NvMerge
{
    public class MergeType: ViewModelBase
    {
        private readonly NVEngineMergeAction _mergeAction;

        public MergeType(NVEngineMergeAction mergeAction)
        {
            _mergeAction = mergeAction;
        }

        public NVEngineMergeAction Action
        {
            get { return _mergeAction; }
        }

        public string Name
        {
            get
            {
                // Only NVOverwriteOrAppend and Smart have display names; any other action value
                // yields an empty string.
                if(_mergeAction == NVEngineMergeAction.NVOverwriteOrAppend)
                {
                    return "Overwrite or Append";
                }

                if(_mergeAction == NVEngineMergeAction.Smart)
                {
                    return "Smart";
                }

                return string.Empty;
            }
        }

        public string Information
        {
            // The text is whatever EnumHelper returns as the description of this action value.
            get { return EnumHelper.GetDescriptionOfEnumValue(_mergeAction); }
        }
    }
}
