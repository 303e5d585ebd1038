namespace RALNOZA.PritaLio.Plugins.ResultPlugins
{
    /// <summary>
    /// RunSelectedFormatDescriptorHandler
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="filePath"></param>
    public delegate void RunSelectedFormatDescriptorHandler(object sender, string filePath);
}
