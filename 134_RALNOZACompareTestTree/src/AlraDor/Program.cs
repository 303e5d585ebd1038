using System;
using System.Windows.Forms;

namespace AlraDor
{
    /// <summary>
    /// The tree comparer QTM starts from Tools > Compare Test Trees
    /// (Tools\QTMTreeCompare\QTMTreeCompare.exe): its compare form.
    /// </summary>
    static class Program
    {
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.Run(new frmCompare());
        }
    }
}
