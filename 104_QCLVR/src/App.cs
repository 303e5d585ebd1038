/*
 * Picks a run mode from the command-line arguments. With several arguments it passes flags and a
 * path to Compression.transform, then shuts down without a window. With one argument, that
 * argument is used as the file. With none, the user picks a file, and an empty selection ends the
 * app. A file only reaches run after ValidateFile accepts it.
 */
using System;
using System.IO;
using System.Windows;

namespace QCLVR
{
    /// <summary>
    /// Interaction logic for App.xaml
    /// </summary>
    public partial class App : Application
    {
        private void App_Startup(object sender, StartupEventArgs e)
        {
            main MainApp = new main();


            if(e.Args.Length > 1)
            {
                checkFlags(e.Args);
                Application.Current.Shutdown();
                return;
            }
            if (e.Args.Length == 1)
            {
                RunApp(MainApp, e.Args[0]);
            }
            else
            {
                String SelectedFile = main.SelectFile();
                if (SelectedFile != "") { RunApp(MainApp, SelectedFile); }
                else { Current.Shutdown(); }
            }

            
        }
        private void RunApp(main MainApp, String FilePath)
        {
            if (!MainApp.ValidateFile(FilePath))
            {
                Current.Shutdown();
                return;
            }
            MainApp.setFilePath(FilePath);
            MainApp.run();
        }
        private void checkFlags(String[] Args)
        {
            bool compress = false;
            String PathOrFile = String.Empty;
            foreach (String s in Args)
            {
                // Only the flag match ignores case; the existence check below uses the argument as
                // typed.
                String flag = s.ToLower();
                switch (flag)
                {
                    case "-c":
                        compress = true;
                        break;
                    case "-d":
                        compress = false;
                        break;
                
                }
                // The last existing path wins, so in "-c a b" with both present, b is used; with
                // none, PathOrFile stays empty.
                if (Directory.Exists(s) || File.Exists(s))
                {
                    PathOrFile = s;
                }
            }
            // Later flags override earlier ones, so "-c -d" passes false.
            Compression.transform(PathOrFile, compress);
        }
    }
}
