using System;
using System.Windows.Forms;

namespace MFG_GoNoGoApp.UI
{
    static class Program
    {
        /// <summary>
        /// Opens the go/no-go application form.
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.Run(new GoNoGoForm());
        }
    }
}
