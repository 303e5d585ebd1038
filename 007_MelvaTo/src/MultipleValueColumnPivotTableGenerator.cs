namespace MelvaTo
{
    using QC.ZaldaLin.Libraries.ExcelLibrary;
    using QC.ZaldaLin.Libraries.DataAccessLibrary;

    /// <summary>
    /// Holds no state and has no members beyond its default constructor, so creating one has no
    /// side effects.
    /// </summary>
    public class MultipleValueColumnPivotTableGenerator
    {

        public MultipleValueColumnPivotTableGenerator() { }
    }
}
