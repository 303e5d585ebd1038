namespace RALNOZA.GlobalVariableManager
{
    /// <summary>
    /// The application's name for the global variables that the tests share: the .NET kernel
    /// interface's GlobalVariable holds them (and their error code), so the application and the
    /// test DLLs read and set the same values.
    /// </summary>
    public class QTMGlobalVariable : RALNOZA.QTMDotNetKernelInterface.GlobalVariable
    {
    }
}
