namespace RALNOZA.QTMInterface
{
    /// <summary>
    /// Whole display-hint values of a parameter (DisplayHints bits combined): an enumerated list,
    /// and check boxes shown as True/False, as the constraints' own two texts, On/Off or Yes/No.
    /// </summary>
    public static class ParamDisplayHint
    {
        public const int DISPHINT_ENUM_LIST_BOX = (int)DisplayHints.CTST_DISPHINT_ENUM_LIST;
        public const int DISPHINT_CHK_BOX_CAPS = (int)(DisplayHints.CTST_DISPHINT_CHECK | DisplayHints.CTST_DISPHINT_TRUEFALSE);
        public const int DISPHINT_CHK_BOX_USER_DFN = (int)(DisplayHints.CTST_DISPHINT_CHECK | DisplayHints.CTST_DISPHINT_CONSTRAINS);
        public const int DISPHINT_CHK_BOX_ON_OFF = (int)(DisplayHints.CTST_DISPHINT_CHECK | DisplayHints.CTST_DISPHINT_ONOFF);
        public const int DISPHINT_CHK_BOX_YES_NO = (int)(DisplayHints.CTST_DISPHINT_CHECK | DisplayHints.CTST_DISPHINT_YESNO);
    }
}
