/*
 * Holds compile-time string constants: a chart data label, plus a default output file name and
 * folder.
 */
namespace RALNOZA.ELNEVIK.Plugins.OutputPlugins
{
    public static class JSONConstants
    {
        public const string LineChart = "LinearData";
        public const string DefaultJSonOutputFileName = "DataminerOuputInJson";
        /// <summary>
        /// Const values are copied into referencing assemblies when those are compiled.
        /// </summary>
        public const string DefaultJSonOutputFilePath = "C:\\Talvavan\\PritaLio\\Temp";
    }
}
