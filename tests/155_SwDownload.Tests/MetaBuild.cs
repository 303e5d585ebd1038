using System;
using System.IO;

namespace SwDownload.Tests
{
    /// <summary>
    /// A meta-build made on disk: contents.xml naming a common build (raw-program and patch files,
    /// boot image) and a modem build (modem image, device programmer) under its own root path.
    /// </summary>
    internal sealed class MetaBuild : IDisposable
    {
        public readonly string Root = Path.Combine(Path.GetTempPath(), "metabuild" + Guid.NewGuid().ToString("N"));
        public string Contents { get { return Path.Combine(Root, "contents.xml"); } }

        public MetaBuild(string rawProgram, int bootSize = 1000, int modemSize = 1024)
        {
            Write("contents.xml", "<?xml version=\"1.0\"?><contents><product_info><product_name>MSM_TEST.LA.1.0</product_name></product_info><builds_flat>"
                + "<build><name>common</name><windows_root_path cmm_root_path_var=\"COMMON\">.\\</windows_root_path>"
                + "<partition_file><file_name>rawprogram0.xml</file_name><file_path>common/build/</file_path></partition_file>"
                + "<partition_patch_file><file_name>patch0.xml</file_name><file_path>common/build/</file_path></partition_patch_file>"
                + "<download_file><file_name>boot.img</file_name><file_path>common/build/bin/</file_path></download_file></build>"
                + "<build><name>modem</name><windows_root_path>.\\modem_proc\\</windows_root_path>"
                + "<download_file><file_name>modem.mbn</file_name><file_path>${modem_bid:M8960}/bin/</file_path></download_file>"
                + "<device_programmer><file_name>prog_firehose.mbn</file_name><file_path>${modem_bid:M8960}/bin/</file_path></device_programmer></build>"
                + "</builds_flat></contents>");
            Write("common/build/rawprogram0.xml", rawProgram);
            Write("common/build/patch0.xml", "<?xml version=\"1.0\"?><patches>"
                + "<patch filename=\"gpt_main0.bin\" start_sector=\"34\" size_in_bytes=\"8\" what=\"Update last partition\" />"
                + "<patch filename=\"gpt_main0.bin\" start_sector=\"1\" size_in_bytes=\"4\" what=\"CRC32 of header\" /></patches>");
            File.WriteAllBytes(Path.Combine(Root, "common/build/bin/boot.img".Replace('/', Path.DirectorySeparatorChar)), Bytes(bootSize, 1));
            Directory.CreateDirectory(Path.Combine(Root, "modem_proc", "M8960", "bin"));
            File.WriteAllBytes(Path.Combine(Root, "modem_proc", "M8960", "bin", "modem.mbn"), Bytes(modemSize, 2));
            File.WriteAllBytes(Path.Combine(Root, "modem_proc", "M8960", "bin", "prog_firehose.mbn"), Bytes(64, 3));
        }

        /// <summary>An eMMC raw-program file: one program element each (label, file).</summary>
        public static string EmmcRawProgram(params string[] labelsAndFiles)
        {
            string programs = "";
            for (int i = 0; i < labelsAndFiles.Length; i += 2)
                programs += "<program label=\"" + labelsAndFiles[i] + "\" filename=\"" + labelsAndFiles[i + 1] + "\" start_sector=\"" + (i * 64) + "\" num_partition_sectors=\"64\" />";
            return "<?xml version=\"1.0\"?><data>" + programs + "</data>";
        }

        private static byte[] Bytes(int size, byte fill)
        {
            byte[] data = new byte[size];
            for (int i = 0; i < size; i++) data[i] = (byte)(fill + i);
            return data;
        }

        private void Write(string relative, string text)
        {
            string path = Path.Combine(Root, relative.Replace('/', Path.DirectorySeparatorChar));
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            Directory.CreateDirectory(Path.Combine(Root, "common", "build", "bin"));
            File.WriteAllText(path, text);
        }

        public void Dispose()
        {
            Directory.Delete(Root, true);
        }
    }
}
