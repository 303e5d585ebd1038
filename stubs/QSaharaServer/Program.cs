// Stand-in for QSaharaServer.exe (Sahara download of a programmer image to the chip):
// -s 13:<image> -b <folder> -p <port>; the chip on the port then runs that programmer.
using System;
using System.IO;

namespace FhLoaderStub
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            string image = Device.Arg(args, "-s");
            string folder = Device.Arg(args, "-b") ?? "";
            string port = Device.Arg(args, "-p");
            if (image == null || port == null)
            {
                Console.WriteLine("ERROR: usage -s 13:<image> -b <folder> -p <port>");
                return 1;
            }
            string file = folder + image.Substring(image.IndexOf(':') + 1);
            if (!File.Exists(file))
            {
                Console.WriteLine("ERROR: could not open file " + file);
                Console.WriteLine("Sahara protocol FAILED");
                return 1;
            }
            var device = new Device(port);
            device.State["programmer"] = Path.GetFileName(file);
            device.State["programmer_bytes"] = new FileInfo(file).Length.ToString();
            device.Save();
            Console.WriteLine("Sent " + new FileInfo(file).Length + " bytes of image 13 to port " + port);
            Console.WriteLine("Sahara protocol completed");
            return 0;
        }
    }
}
