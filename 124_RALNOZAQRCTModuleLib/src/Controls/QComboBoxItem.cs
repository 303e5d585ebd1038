namespace RALNOZA.QRCT.ModuleLib.Controls
{
    /// <summary>
    /// One entry of a QComboBoxViewModel: the text shown and the number it stands for.
    /// </summary>
    public class QComboBoxItem
    {
        public string DisplayMember { get; set; }

        public object ValueMember { get; set; }

        public override string ToString()
        {
            return DisplayMember;
        }
    }
}
