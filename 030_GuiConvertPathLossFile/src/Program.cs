using System;
using System.Windows.Forms;

namespace GuiConvertPathLossFile
{
    static class Program
    {
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.Run(new Form1());
        }
    }
}
