using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;

namespace QSPRAutomation.Tests
{
    /// <summary>
    /// A go/no-go station as the README sets it up: QTM's build (QSPR.exe, its plug-in folder beside
    /// it) installed where its callers look, a tree of 132's tests, and the operator at QTM's login.
    /// Linked into the go/no-go applications' tests (112, 113).
    /// </summary>
    public static class QtmStation
    {
        /// <summary>QTM's build output (the tests' own configuration), from the tests' folder.</summary>
        public static readonly string Folder = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory,
            "../../../../../129_RALNOZAQTMApplication/bin", new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory).Parent.Name, "net48"));

        public static string Exe
        {
            get { return Path.Combine(Folder, "QSPR.exe"); }
        }

        /// <summary>
        /// Installs the build as the README says. Mono reports Program Files empty, so the callers
        /// start Talvavan\ELBERIA\bin\QSPR.exe from the root: /Talvavan/ELBERIA/bin is a link to the
        /// build's folder. Mono's process start passes that backslash path on unresolved, so QTM's
        /// assemblies are found only when the caller runs in QTM's folder (the station's bin), and QTM
        /// takes its own path as that folder's Talvavan/ELBERIA/bin/QSPR.exe: its plug-in folder
        /// ..\QSPRPlugins\ from there is a link to the build's. Returns the folder to start the callers in.
        /// </summary>
        public static string Install()
        {
            Directory.CreateDirectory("/Talvavan/ELBERIA");
            Link(Folder, "/Talvavan/ELBERIA/bin");
            string seenFrom = Path.Combine(Folder, "Talvavan", "ELBERIA", "bin");
            Directory.CreateDirectory(seenFrom);
            Link(Path.Combine(Folder, "../QSPRPlugins"), Path.Combine(Folder, "Talvavan", "ELBERIA", "QSPRPlugins"));
            Configure(seenFrom);
            return "/Talvavan/ELBERIA/bin";
        }

        /// <summary>
        /// The station's workspace configuration (Options' "allow operators to run unregistered
        /// trees", as its engineer sets it) in QTM's configuration folder, C:\Talvavan\QSPR\QSPRConfigurations\
        /// taken from the program's folder (under Mono a folder C: there).
        /// </summary>
        public static void Configure(string programFolder)
        {
            string folder = Path.Combine(programFolder, "C:", "Talvavan", "QSPR", "QSPRConfigurations");
            Directory.CreateDirectory(folder);
            if (!File.Exists(Path.Combine(folder, "Workspace.config")))
                File.WriteAllText(Path.Combine(folder, "Workspace.config"),
                    "<WorkspaceConfig><AllowOperatorRunUnregisteredTrees>true</AllowOperatorRunUnregisteredTrees></WorkspaceConfig>");
        }

        private static void Link(string target, string link)
        {
            target = Path.GetFullPath(target);
            string made = link + "." + Guid.NewGuid().ToString("N");
            if (symlink(target, made) != 0 || rename(made, link) != 0)
                throw new IOException("Cannot link " + link + " to " + target);
        }

        /// <summary>A tree (in its own new folder) of one folder of 132's tests, as QTM saves it.</summary>
        public static string WriteTree(string name, params string[] tests)
        {
            string folder = Path.Combine(Path.GetTempPath(), "station_" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            StringBuilder list = new StringBuilder();
            foreach (string test in tests)
            {
                string shortName = test.Substring(test.LastIndexOf('.') + 1);
                string properties = "<TestName>" + shortName + "</TestName><RealName>" + test + "</RealName><TargetName>This PC</TargetName><Parameters />";
                list.Append("<DotNetTest Name=\"" + shortName + "\" TargetName=\"This PC\"><Properties xsi:type=\"DotNetTestProperties\">" + properties +
                    "</Properties><DotNetProperties>" + properties + "</DotNetProperties></DotNetTest>");
            }
            string file = Path.Combine(folder, name + ".xtt");
            string root = "<TestName>" + name + "</TestName><RealName>ROOT</RealName><TargetName>This PC</TargetName><Parameters /><EnableDatabase>false</EnableDatabase><EditQGroups /><TreeType>GoNoGo</TreeType><TreeStringID>-1</TreeStringID>";
            string tx = "<TestName>Tx</TestName><RealName>Folder</RealName><TargetName>This PC</TargetName><Parameters />";
            File.WriteAllText(file, "<SerializeComponents xmlns:xsi=\"http://www.w3.org/2001/XMLSchema-instance\">" +
                "<theRootTest NodeType=\"Root\" Name=\"" + name + "\"><Properties xsi:type=\"RootTestProperties\">" + root + "</Properties><FolderProperties>" + root + "</FolderProperties>" +
                "<FolderTest NodeType=\"Folder\" Name=\"Tx\"><Properties xsi:type=\"FolderTestProperties\">" + tx + "</Properties><FolderProperties>" + tx + "</FolderProperties>" +
                list + "</FolderTest><RootProperties>" + root + "</RootProperties></theRootTest>" +
                "<theTestTreeInfo><TestTreeVersion>11</TestTreeVersion><QGlobalVariables><QGlobalVariable /></QGlobalVariables></theTestTreeInfo>" +
                "<theRegistry><QTMThisPCTarget><Name>This PC</Name><TestContainers><Name>" + Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "132_QTMCodingSample.dll") +
                "</Name><TargetType>ThisPC</TargetType><TargetName>This PC</TargetName><ContainerType>DotNetTest</ContainerType></TestContainers></QTMThisPCTarget></theRegistry><thePlugInConfig><AllConfig /><TestResultsConfig /></thePlugInConfig><WConfig /><DebugConfig /></SerializeComponents>");
            return file;
        }

        [DllImport("libc")]
        private static extern int symlink(string target, string link);

        [DllImport("libc")]
        private static extern int rename(string from, string to);
    }

    /// <summary>
    /// The operator at QTM's login: each QTM (a QSPR.exe process) asks for a Windows logon, which Mono
    /// refuses; the operator clicks its Cancel button (on the X display) after a moment, and QTM goes on
    /// at the level a cancelled login leaves. (QTM run inside a test answers its own login at once.)
    /// </summary>
    public sealed class OperatorAtLogin : IDisposable
    {
        private volatile bool stop;
        private readonly Thread thread;

        public OperatorAtLogin()
        {
            thread = new Thread(Watch) { IsBackground = true };
            thread.Start();
        }

        public void Dispose()
        {
            stop = true;
            thread.Join();
        }

        // A window closed while it is looked at is no error here (Xlib's own handler ends the process).
        private static readonly XErrorHandler IgnoreErrors = (display, error) => 0;

        private delegate int XErrorHandler(IntPtr display, IntPtr error);

        private void Watch()
        {
            XSetErrorHandler(IgnoreErrors);
            IntPtr display = XOpenDisplay(IntPtr.Zero);
            Dictionary<IntPtr, DateTime> seen = new Dictionary<IntPtr, DateTime>();
            try
            {
                while (!stop)
                {
                    foreach (IntPtr login in Children(display, XDefaultRootWindow(display)))
                        if (Name(display, login) == "Login ")
                        {
                            if (!seen.ContainsKey(login))
                                seen[login] = DateTime.Now;
                            else if (DateTime.Now - seen[login] > TimeSpan.FromSeconds(2))
                                Click(display, Find(display, login, "Cancel"));
                        }
                    Thread.Sleep(300);
                }
            }
            finally
            {
                XCloseDisplay(display);
            }
        }

        /// <summary>A press and release of the first button in the middle of the button's client window.</summary>
        private static void Click(IntPtr display, IntPtr button)
        {
            if (button == IntPtr.Zero)
                return;
            List<IntPtr> client = Children(display, button);
            IntPtr window = client.Count > 0 ? client[0] : button;
            foreach (int type in new[] { 4, 5 })   // ButtonPress, ButtonRelease
            {
                byte[] e = new byte[192];
                BitConverter.GetBytes(type).CopyTo(e, 0);
                BitConverter.GetBytes(1).CopyTo(e, 16);                         // send_event
                BitConverter.GetBytes(display.ToInt64()).CopyTo(e, 24);
                BitConverter.GetBytes(window.ToInt64()).CopyTo(e, 32);
                BitConverter.GetBytes(XDefaultRootWindow(display).ToInt64()).CopyTo(e, 40);
                BitConverter.GetBytes(10).CopyTo(e, 64);                        // x, y
                BitConverter.GetBytes(10).CopyTo(e, 68);
                BitConverter.GetBytes(type == 5 ? 256 : 0).CopyTo(e, 80);       // state: Button1Mask on release
                BitConverter.GetBytes(1).CopyTo(e, 84);                         // Button1
                BitConverter.GetBytes(1).CopyTo(e, 88);                         // same_screen
                XSendEvent(display, window, false, new IntPtr(type == 4 ? 1 << 2 : 1 << 3), e);
            }
            XFlush(display);
        }

        private static IntPtr Find(IntPtr display, IntPtr window, string name)
        {
            foreach (IntPtr child in Children(display, window))
            {
                IntPtr found = Name(display, child) == name ? child : Find(display, child, name);
                if (found != IntPtr.Zero)
                    return found;
            }
            return IntPtr.Zero;
        }

        private static List<IntPtr> Children(IntPtr display, IntPtr window)
        {
            List<IntPtr> list = new List<IntPtr>();
            IntPtr root, parent, children;
            int count;
            if (XQueryTree(display, window, out root, out parent, out children, out count) != 0 && children != IntPtr.Zero)
            {
                for (int i = 0; i < count; i++)
                    list.Add(Marshal.ReadIntPtr(children, i * IntPtr.Size));
                XFree(children);
            }
            return list;
        }

        private static string Name(IntPtr display, IntPtr window)
        {
            IntPtr name;
            if (XFetchName(display, window, out name) == 0 || name == IntPtr.Zero)
                return null;
            string text = Marshal.PtrToStringAnsi(name);
            XFree(name);
            return text;
        }

        [DllImport("libX11")] private static extern IntPtr XOpenDisplay(IntPtr name);
        [DllImport("libX11")] private static extern int XCloseDisplay(IntPtr display);
        [DllImport("libX11")] private static extern IntPtr XDefaultRootWindow(IntPtr display);
        [DllImport("libX11")] private static extern int XQueryTree(IntPtr display, IntPtr window, out IntPtr root, out IntPtr parent, out IntPtr children, out int count);
        [DllImport("libX11")] private static extern int XFetchName(IntPtr display, IntPtr window, out IntPtr name);
        [DllImport("libX11")] private static extern int XFree(IntPtr data);
        [DllImport("libX11")] private static extern int XSendEvent(IntPtr display, IntPtr window, bool propagate, IntPtr mask, byte[] e);
        [DllImport("libX11")] private static extern int XFlush(IntPtr display);
        [DllImport("libX11")] private static extern IntPtr XSetErrorHandler(XErrorHandler handler);
    }
}
