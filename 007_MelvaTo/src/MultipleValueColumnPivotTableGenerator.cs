/*
 * Declares a class with only an empty public constructor.
 */
namespace MelvaTo
{
    using RALNOZA.ZaldaLin.Libraries.ExcelLibrary;

    public class MultipleValueColumnPivotTableGenerator
    {

        public MultipleValueColumnPivotTableGenerator() { }
    }
}
