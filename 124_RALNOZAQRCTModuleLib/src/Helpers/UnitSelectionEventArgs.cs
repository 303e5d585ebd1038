using System;

namespace RALNOZA.QRCT.ModuleLib.Helpers
{
    /// <summary>
    /// Raised by TextDropDown when the user picks another unit; carries the unit picked.
    /// </summary>
    public class UnitSelectionEventArgs : EventArgs
    {
        public UnitSelectionEventArgs(string selectedUnit)
        {
            SelectedUnit = selectedUnit;
        }

        public string SelectedUnit { get; private set; }
    }
}
