/*
 * Gives the program one shared OutputLogCollection, created on the first read of OutputCollection
 * and returned on every later read.
 */
namespace RALNOZA.PritaLio.Utilities
{
    public static class OutputLogger
    {
        private static OutputLogCollection outputCollection;

        public static OutputLogCollection OutputCollection
        {
            get
            {
                if (outputCollection == null)
                {
                    outputCollection = new OutputLogCollection();

                }
                return outputCollection;
            }
        }
    }
}
