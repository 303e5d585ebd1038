// Stand-in for the serial cable to an instrument: a pseudo-terminal whose slave side is linked
// under the port name the program opens (Mono's SerialPort opens "COM<n>" as a path, relative to
// the current folder); the instrument behind it answers on the master side. Mono 6.8's SerialPort
// fails to open a pseudo-terminal on Linux 5.3 and later (its modem-line call gets ENOTTY): that
// one call is mapped to ptyline.c's, which takes a pseudo-terminal as later Mono does.
using System;
using System.IO;
using System.Runtime.InteropServices;
using System.Threading;

namespace SerialInstruments
{
    public abstract class SerialDevice : IDisposable
    {
        private const int O_RDWR = 2, O_NOCTTY = 0x100;
        private readonly int master;
        private readonly int slave;
        private readonly string link;
        private readonly Thread reader;
        private volatile bool running = true;

        [StructLayout(LayoutKind.Sequential)]
        private struct PollFd
        {
            public int fd;
            public short events;
            public short revents;
        }

        [DllImport("libc")] private static extern int posix_openpt(int flags);
        [DllImport("libc")] private static extern int grantpt(int fd);
        [DllImport("libc")] private static extern int unlockpt(int fd);
        [DllImport("libc")] private static extern IntPtr ptsname(int fd);
        [DllImport("libc")] private static extern int open(string path, int flags);
        [DllImport("libc")] private static extern int close(int fd);
        [DllImport("libc")] private static extern int tcgetattr(int fd, byte[] termios);
        [DllImport("libc")] private static extern void cfmakeraw(byte[] termios);
        [DllImport("libc")] private static extern int tcsetattr(int fd, int when, byte[] termios);
        [DllImport("libc")] private static extern int poll([In, Out] PollFd[] fds, uint count, int timeout);
        [DllImport("libc")] private static extern IntPtr read(int fd, byte[] buffer, UIntPtr count);
        [DllImport("libc")] private static extern IntPtr write(int fd, byte[] buffer, UIntPtr count);
        [DllImport("libc")] private static extern int symlink(string target, string linkPath);
        [DllImport("__Internal")] private static extern void mono_dllmap_insert(IntPtr assembly, string dll, string func, string targetDll, string targetFunc);

        static SerialDevice()
        {
            // Mono takes the first map naming the library for its other calls: inserted last, so first.
            string folder = Path.GetDirectoryName(typeof(SerialDevice).Assembly.Location);
            mono_dllmap_insert(IntPtr.Zero, "MonoPosixHelper", "set_signal", Path.Combine(folder, "libptyline.so"), "set_signal");
            mono_dllmap_insert(IntPtr.Zero, "MonoPosixHelper", null, "libMonoPosixHelper.so", null);
        }

        /// <summary>Opens the line and links its device under portName (e.g. "COM201").</summary>
        protected SerialDevice(string portName)
        {
            master = posix_openpt(O_RDWR | O_NOCTTY);
            if (master < 0 || grantpt(master) != 0 || unlockpt(master) != 0)
            {
                throw new IOException("No pseudo-terminal for " + portName);
            }
            string slaveName = Marshal.PtrToStringAnsi(ptsname(master));
            // The line stays open on this side too, so the program may close and reopen its end.
            slave = open(slaveName, O_RDWR | O_NOCTTY);
            byte[] termios = new byte[256];
            tcgetattr(slave, termios);
            cfmakeraw(termios);
            tcsetattr(slave, 0, termios);
            link = Path.GetFullPath(portName);
            File.Delete(link);
            if (symlink(slaveName, link) != 0)
            {
                throw new IOException("Cannot link " + link);
            }
            reader = new Thread(Listen) { IsBackground = true };
            reader.Start();
        }

        /// <summary>Bytes the program sent, as they arrive.</summary>
        protected abstract void Received(byte[] data);

        /// <summary>Sends bytes to the program.</summary>
        protected void Send(byte[] data)
        {
            write(master, data, (UIntPtr)data.Length);
        }

        private void Listen()
        {
            byte[] buffer = new byte[4096];
            PollFd[] fds = { new PollFd { fd = master, events = 1 } };
            while (running)
            {
                if (poll(fds, 1, 100) > 0 && (fds[0].revents & 1) != 0)
                {
                    int count = (int)read(master, buffer, (UIntPtr)buffer.Length);
                    if (count > 0)
                    {
                        byte[] data = new byte[count];
                        Array.Copy(buffer, data, count);
                        lock (this)
                        {
                            Received(data);
                        }
                    }
                }
            }
        }

        public void Dispose()
        {
            running = false;
            reader.Join();
            File.Delete(link);
            close(slave);
            close(master);
        }
    }
}
