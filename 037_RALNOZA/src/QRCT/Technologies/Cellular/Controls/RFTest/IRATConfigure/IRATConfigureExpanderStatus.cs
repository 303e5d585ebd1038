/*
 * Tracks expanded flags for two target and three source expanders, all starting false.
 */
namespace RALNOZA.QRCT.Technologies.Cellular.Controls.RFTest.IRATConfigure
{
    class IRATConfigureExpanderStatus
    {
        public bool[] TgtExpander { get; set; }
        public bool[] SrcExpander { get; set; }

        public IRATConfigureExpanderStatus()
        {
            this.TgtExpander = new bool[2];
            this.SrcExpander = new bool[3];
            // One loop covers both arrays: indices 0 to 2 clear the source flags, and the index
            // check limits target flags to 0 and 1.
            for(int indx = 0; indx < 3; indx++)
            {
                this.SrcExpander[indx] = false;
                if (indx < 2)
                    this.TgtExpander[indx] = false;
            }
        }
    }
}
