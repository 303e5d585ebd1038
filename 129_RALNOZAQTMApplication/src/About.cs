using System.Windows.Forms;

namespace RALNOZA.QTMApplication
{
    /// <summary>Help > About QSPR: the program's name and version.</summary>
    public class About : InputDialog
    {
        public About() : base("About QSPR")
        {
            AddField(null, new Label { Text = "QSPR " + Application.ProductVersion, Height = 40 });
            AddButtons("OK");
        }
    }
}
