using System;
using System.IO;
using System.Windows.Forms;

namespace QFPT
{
    static class Program
    {
        /// <summary>
        /// Shows the splash and opens the component editor, on the component XML file given as the
        /// first argument when there is one.
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            new SplashScreen_External().ShowSplash();
            ComponentEditor editor = new ComponentEditor();
            editor.SetELBERIAInstallPath(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ProgramFiles), "Talvavan\\ELBERIA"));
            if (args.Length > 0)
            {
                editor.SetCurrentComponentFile(args[0]);
            }
            Application.Run(editor);
        }
    }
}
