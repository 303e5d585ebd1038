using System;
using System.Windows.Forms;

namespace RenroNix.UI
{
    static class Program
    {
        /// <summary>
        /// Opens the go/no-go station form.
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.Run(new GoNoGoForm());
        }
    }
}
