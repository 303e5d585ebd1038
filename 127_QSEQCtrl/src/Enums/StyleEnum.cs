namespace QSEQCtrl.Enums
{
    /// <summary>
    /// Selects between a general style and a form style.
    /// </summary>
    public enum StyleEnum
    {
        General,
        Form
    }
}
