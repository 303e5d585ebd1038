/*
 * Four arithmetic operators, with Add as the zero default value.
 */
namespace RALNOZA.TILib.DigitalScope
{
    public enum Operator
    {
        Add,
        Subtract,
        Multiply,
        Divide,
    }
}
