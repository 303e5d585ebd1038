namespace QSEQCtrl.Enums
{
    /// <summary>
    /// Selects how a panel is shown: a general or form style, and the action or colour its
    /// buttons take.
    /// </summary>
    public enum StyleEnum
    {
        General,
        Form,
        ADD,
        ASSIGN,
        BLACK,
        Basic,
        Create,
        DARK_BLUE,
        EDIT,
        Edit,
        New,
        System,
        UPDATE
    }
}
