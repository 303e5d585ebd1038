namespace GuiConvertPathLossFile.Properties
{
    internal class Resources
    {
        private static global::System.Resources.ResourceManager resourceMan;

        internal static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (resourceMan == null)
                    resourceMan = new global::System.Resources.ResourceManager("GuiConvertPathLossFile.Properties.Resources", typeof(Resources).Assembly);
                return resourceMan;
            }
        }

        internal static System.Drawing.Bitmap copy_414445 { get { return (System.Drawing.Bitmap)ResourceManager.GetObject("copy_414445"); } }
        internal static System.Drawing.Bitmap file_transfer_414445 { get { return (System.Drawing.Bitmap)ResourceManager.GetObject("file_transfer_414445"); } }
        internal static System.Drawing.Bitmap folder_414445 { get { return (System.Drawing.Bitmap)ResourceManager.GetObject("folder_414445"); } }
        internal static System.Drawing.Bitmap save_414445 { get { return (System.Drawing.Bitmap)ResourceManager.GetObject("save_414445"); } }
    }
}
