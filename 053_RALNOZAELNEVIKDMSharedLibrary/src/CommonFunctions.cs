#region Using Directives

using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;
using System.Xml.Serialization;

#endregion Using Directives

namespace RALNOZA.ELNEVIK.DM.SharedLibrary
{
    /// <summary>
    /// Functions shared by the data miner's libraries, plugins and programs
    /// </summary>
    public static class CommonFunctions
    {
        public enum SerializationTypes { XmlSerializer }

        #region Loops

        /// <summary>
        /// Runs body for each index from fromInclusive to toExclusive, in order or in parallel
        /// </summary>
        public static void RunLoop(bool runInSequentialMode, int fromInclusive, int toExclusive, Action<int> body)
        {
            if (runInSequentialMode)
            {
                for (int i = fromInclusive; i < toExclusive; i++)
                    body(i);
            }
            else
            {
                Parallel.For(fromInclusive, toExclusive, body);
            }
        }

        #endregion Loops

        #region Numbers

        public static double RoundDouble(double value, int digits)
        {
            if (digits >= 0)
                return Math.Round(value, digits);
            double factor = Math.Pow(10, -digits);
            return Math.Round(value / factor) * factor;
        }

        /// <summary>
        /// Widens min and max to round values of the range's order of magnitude (less extraDigits)
        /// </summary>
        public static void RoundSmart(ref double min, ref double max, bool includeZero, int extraDigits = 0)
        {
            if (double.IsNaN(min) || double.IsNaN(max))
                return;
            if (includeZero)
            {
                min = Math.Min(min, 0);
                max = Math.Max(max, 0);
            }
            double range = max - min;
            if (range <= 0)
                range = Math.Abs(max) > 0 ? Math.Abs(max) : 1;
            double step = Math.Pow(10, Math.Floor(Math.Log10(range)) - extraDigits);
            min = Math.Floor(min / step) * step;
            max = Math.Ceiling(max / step) * step;
        }

        /// <summary>
        /// Normal distribution of x: the cumulative probability, or the density
        /// </summary>
        public static double NormalDistribution(double x, double mean, double stdDev, bool cumulative)
        {
            if (cumulative)
                return 0.5 * (1 + Erf((x - mean) / (stdDev * Math.Sqrt(2))));
            return Math.Exp(-Math.Pow(x - mean, 2) / (2 * stdDev * stdDev)) / (stdDev * Math.Sqrt(2 * Math.PI));
        }

        private static double Erf(double x)
        {
            // Abramowitz and Stegun 7.1.26
            double t = 1 / (1 + 0.3275911 * Math.Abs(x));
            double y = 1 - (((((1.061405429 * t - 1.453152027) * t) + 1.421413741) * t - 0.284496736) * t + 0.254829592) * t * Math.Exp(-x * x);
            return x >= 0 ? y : -y;
        }

        #endregion Numbers

        #region Files

        /// <summary>
        /// True when text occurs in the first charCount characters of the file
        /// </summary>
        public static bool HasText(string filePath, string text, int charCount)
        {
            if (!File.Exists(filePath))
                return false;
            using (var reader = new StreamReader(filePath))
            {
                var buffer = new char[charCount];
                int read = reader.ReadBlock(buffer, 0, charCount);
                return new string(buffer, 0, read).Contains(text);
            }
        }

        public static string[] GetFiles(string folderPath, bool includeSubFolders, string searchPattern)
        {
            return Directory.GetFiles(folderPath, searchPattern, includeSubFolders ? SearchOption.AllDirectories : SearchOption.TopDirectoryOnly);
        }

        /// <summary>
        /// Decompresses a gzip-compressed result file into the temporary folder and returns the path of the xml
        /// </summary>
        public static string DecompressCXML(string filePath)
        {
            string folder = Path.Combine(Constants.DefaultTempFilePath, "Decompressed");
            Directory.CreateDirectory(folder);
            string extractPath = Path.Combine(folder, Path.GetFileNameWithoutExtension(filePath) + ".xml");
            using (var source = File.OpenRead(filePath))
            using (var gzip = new GZipStream(source, CompressionMode.Decompress))
            using (var target = File.Create(extractPath))
            {
                gzip.CopyTo(target);
            }
            return extractPath;
        }

        /// <summary>
        /// Expands environment variables and makes a relative path absolute from the program's folder
        /// </summary>
        public static string ResolvePath(string path)
        {
            if (string.IsNullOrEmpty(path))
                return path;
            path = Environment.ExpandEnvironmentVariables(path);
            return Path.IsPathRooted(path) ? path : Path.Combine(AppDomain.CurrentDomain.BaseDirectory, path);
        }

        public static string GetTempOutputDirectoryPath()
        {
            return Path.Combine(Constants.DefaultTempFilePath, "Output_" + DateTime.Now.ToString("yyyyMMdd_HHmmss_fff"));
        }

        public static string RemoveInvalidPathCharactersFromFileName(string fileName)
        {
            return new string(fileName.Where(ch => !Path.GetInvalidFileNameChars().Contains(ch)).ToArray());
        }

        #endregion Files

        #region Serialization

        public static void Serialize<T>(string filePath, T obj, SerializationTypes serializationType = SerializationTypes.XmlSerializer) where T : class
        {
            using (var writer = new StreamWriter(filePath, false))
            {
                new XmlSerializer(typeof(T)).Serialize(writer, obj);
            }
        }

        public static T Deserialize<T>(string filePath, SerializationTypes serializationType = SerializationTypes.XmlSerializer) where T : class
        {
            using (var reader = new StreamReader(filePath))
            {
                return (T)new XmlSerializer(typeof(T)).Deserialize(reader);
            }
        }

        public static T DeserializeString<T>(string text) where T : class
        {
            using (var reader = new StringReader(text))
            {
                return (T)new XmlSerializer(typeof(T)).Deserialize(reader);
            }
        }

        public static string SerializeToString<T>(T obj) where T : class
        {
            using (var writer = new StringWriter())
            {
                new XmlSerializer(typeof(T)).Serialize(writer, obj);
                return writer.ToString();
            }
        }

        #endregion Serialization

        #region Programs

        public static string GetAssemblyVersion(Assembly assembly)
        {
            return assembly.GetName().Version.ToString();
        }

        /// <summary>
        /// The argument after currentPosition, or empty when there is none
        /// </summary>
        public static string GetCommandLineValue(int currentPosition, List<string> cmdLineArgsList)
        {
            return currentPosition + 1 < cmdLineArgsList.Count ? cmdLineArgsList[currentPosition + 1] : string.Empty;
        }

        #endregion Programs
    }
}
