/*
 * Reads a comma-delimited beam file and turns it into beam-data objects, one per distinct value in
 * the optional key column. GetDataTableFromCsv finds the required columns by their header names
 * and copies the usable rows into a table of string columns. Parse then groups that table by key.
 * For each group, GetVertices converts the rows to spherical coordinates, combining the two
 * magnitudes into one value. The injected factories then build the objects returned for each
 * group. Groups that yield no vertices are dropped.
 */
using Microsoft.VisualBasic.FileIO;
using EVNEZO.CustomControls.BeamPlot.Enum;
using EVNEZO.CustomControls.BeamPlot.Interface;
using EVNEZO.CustomControls.BeamPlot.Utility;
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.IO;
using System.Linq;

namespace EVNEZO.CustomControls.BeamPlot.FileIO
{
    public class CsvParser : IFileParser
    {
        /// <summary>
        /// These factories are taken from the factory manager once, in the constructor, and reused
        /// for every file parsed.
        /// </summary>
        private readonly IBeamDataFactory beamDataFactory;
        private readonly IDrawPrerequisitesFactory drawPrerequisitesFactory;
        private readonly IFileDataFactory fileDataFactory;
        private readonly ISphericalCordsFactory sphericalCordsFactory;

        public CsvParser(IFactoryManager factoryManager)
        {
            beamDataFactory = factoryManager.BeamDataFactory;
            drawPrerequisitesFactory = factoryManager.DrawPrerequisitesFactory;
            fileDataFactory = factoryManager.FileDataFactory;
            sphericalCordsFactory = factoryManager.SphericalCordsFactory;
        }

        /// <summary>
        /// Returns null only for a null or whitespace path. In every other case it returns a list,
        /// which may be empty. A missing required header gives an empty list. Other exceptions,
        /// such as I/O errors, are not caught here and propagate to the caller.
        /// </summary>
        public List<IBeamData> Parse(string filepath)
        {
            List<IBeamData> dataList = null;

            if (!String.IsNullOrWhiteSpace(filepath))
            {
                using (DataTable dataTable = GetDataTableFromCsv(filepath))
                {
                    dataList = new List<IBeamData>();

                    // A failed header match leaves the table with no columns and no rows. This
                    // check makes that case return the empty list instead of reaching the "key"
                    // column lookup.
                    if (dataTable.Rows.Count > 0)
                    {
                        string defaultFileName = GetFileName(filepath);

                        // Grouping keeps keys in the order they first appear in the file. All rows
                        // with an empty key, including rows from a file with no key column, fall
                        // into a single group.
                        var groupedRows = from row in dataTable.AsEnumerable()
                                          group row by row.Field<string>("key") into newrow
                                          select new { Key = newrow.Key, Data = newrow };

                        foreach (var item in groupedRows)
                        {
                            // The unkeyed group is named after the file. A keyed group is named
                            // after its key, so two files with the same key produce items with
                            // equal names.
                            string name = String.IsNullOrWhiteSpace(item.Key) ? defaultFileName : item.Key;

                            // Each group is copied into its own table so that GetVertices can
                            // iterate it like a complete file.
                            DataTable dataTableGrouped = item.Data.CopyToDataTable();

                            List<ISphericalCords> vertices = GetVertices(dataTableGrouped);

                            // A group whose rows all failed numeric conversion yields an empty
                            // vertex list and is left out of the result.
                            if (vertices != null && vertices.Count > 0)
                            {
                                // Every group gets its own draw-prerequisites object, so plotted
                                // items never share drawing state.
                                IDrawPrerequisites drawPrerequisites = drawPrerequisitesFactory.GetDrawPrerequisites();
                                IFileData fileData = fileDataFactory.GetFileData(null, null, vertices, name, defaultFileName);
                                IBeamData beamData = beamDataFactory.GetBeamData(drawPrerequisites, fileData);

                                dataList.Add(beamData);
                            }
                        }
                    }
                }
            }

            return dataList;
        }

        /// <summary>
        /// The first non-null row is taken as the header. Only an ArgumentException is caught, and
        /// the header lookup throws one for a missing required header. In that case the table is
        /// returned before any columns were added.
        /// </summary>
        private static DataTable GetDataTableFromCsv(string filepath)
        {
            DataTable dataTable = new DataTable();

            try
            {
                using (TextFieldParser parser = new TextFieldParser(filepath))
                {
                    parser.TextFieldType = FieldType.Delimited;
                    parser.SetDelimiters(",");

                    int magHorIndex = -1;
                    int magVerIndex = -1;
                    int phiIndex = -1;
                    int thetaIndex = -1;
                    int keyIndex = -1;

                    int rowIndex = 0;

                    while (!parser.EndOfData)
                    {
                        string[] fields = parser.ReadFields();

                        if (fields != null)
                        {
                            // The header is matched case-insensitively by lowering the file's
                            // fields here and the expected names inside GetIndex. Columns are
                            // added only after all four required indexes resolve.
                            if (rowIndex == 0)
                            {
                                string[] lowerCaseFields = FieldsToLower(fields);

                                magHorIndex = GetIndex(lowerCaseFields, CsvHeader.HMagnitude);
                                magVerIndex = GetIndex(lowerCaseFields, CsvHeader.VMagnitude);
                                phiIndex = GetIndex(lowerCaseFields, CsvHeader.PhiTransformed);
                                thetaIndex = GetIndex(lowerCaseFields, CsvHeader.ThetaTransformed);
                                // The key column is optional, so its index can stay -1 without
                                // throwing.
                                keyIndex = GetIndex(lowerCaseFields, CsvHeader.Key, true);

                                dataTable.Columns.Add("h_mag");
                                dataTable.Columns.Add("v_mag");
                                dataTable.Columns.Add("phi");
                                dataTable.Columns.Add("theta");
                                dataTable.Columns.Add("key");

                                rowIndex++;
                            }
                            else
                            {
                                // The required indexes are non-negative at this point, so only a
                                // short row needs guarding. A missing cell becomes null, and the
                                // row is then rejected by the whitespace check below.
                                string magHor = magHorIndex < fields.Length ? fields[magHorIndex] : null;
                                string magVer = magVerIndex < fields.Length ? fields[magVerIndex] : null;
                                string phi = phiIndex < fields.Length ? fields[phiIndex] : null;
                                string theta = thetaIndex < fields.Length ? fields[thetaIndex] : null;
                                // A missing key column or a short row gives an empty key, which
                                // puts the row in the unkeyed group.
                                string key = keyIndex == -1 || keyIndex >= fields.Length ? String.Empty : fields[keyIndex];

                                if (!String.IsNullOrWhiteSpace(magHor)
                                    && !String.IsNullOrWhiteSpace(magVer)
                                    && !String.IsNullOrWhiteSpace(phi)
                                    && !String.IsNullOrWhiteSpace(theta))
                                {
                                    DataRow row = dataTable.NewRow();
                                    row["h_mag"] = magHor;
                                    row["v_mag"] = magVer;
                                    row["phi"] = phi;
                                    row["theta"] = theta;
                                    row["key"] = key;

                                    dataTable.Rows.Add(row);
                                }
                            }
                        }
                    }
                }
            }
            catch (ArgumentException)
            {
            }

            return dataTable;
        }

        private static string[] FieldsToLower(string[] fields)
        {
            return fields.Select(s => s.ToLowerInvariant()).ToArray();
        }

        /// <summary>
        /// Resolves a header to its column position, using the first matching field in file order.
        /// For example, if the accepted names were "phi" and "az" and the file had "Az,...,Phi",
        /// the result is the position of "az". A required header that is not found throws
        /// ArgumentException.
        /// </summary>
        private static int GetIndex(string[] fields, CsvHeader headerEnum, bool optionalField = false)
        {
            string[] headers = GetHeaders(headerEnum);

            int index = -1;

            string[] lowHeaders = FieldsToLower(headers);

            // Intersect yields the file's fields in their own order, so the file's layout decides
            // which alias wins. IndexOf then returns that field's first position.
            string header = fields.Intersect(lowHeaders).FirstOrDefault();

            if (!String.IsNullOrWhiteSpace(header))
            {
                index = Array.IndexOf(fields, header);
            }

            if (index == -1 && !optionalField)
            {
                throw new ArgumentException("Missing header");
            }

            return index;
        }

        /// <summary>
        /// Each enum value's description holds its accepted header names separated by commas. Empty
        /// entries are dropped and each name is trimmed, so spaces after commas do not affect
        /// matching.
        /// </summary>
        private static string[] GetHeaders(CsvHeader headerEnum)
        {
            char[] delimiters = new char[] { ',' };
            return Array.ConvertAll(EnumUtility.GetDescription(headerEnum).Split(delimiters, StringSplitOptions.RemoveEmptyEntries), token => token.Trim());
        }

        private List<ISphericalCords> GetVertices(DataTable table)
        {
            List<ISphericalCords> vertices = new List<ISphericalCords>();

            if (table != null)
            {
                foreach (DataRow row in table.Rows)
                {
                    // A row whose fields fail numeric conversion is skipped silently, so a bad row
                    // does not abort the whole group. Conversion uses the invariant culture's
                    // decimal separator.
                    try
                    {
                        double magH = Convert.ToDouble(row["h_mag"], CultureInfo.InvariantCulture);
                        double magV = Convert.ToDouble(row["v_mag"], CultureInfo.InvariantCulture);
                        // Both magnitudes are converted to linear power, added, and converted
                        // back. For example, 0 and 0 become 1 + 1 = 2, and 10·log10(2) ≈ 3.01.
                        // Likewise 10 and 10 give 13.01. A very negative input can underflow to 0
                        // in linear form, and an all-zero sum gives negative infinity.
                        double mag = MWtoDBM(DBMtoMW(magH) + DBMtoMW(magV));

                        double phi = Convert.ToDouble(row["phi"], CultureInfo.InvariantCulture);
                        double theta = Convert.ToDouble(row["theta"], CultureInfo.InvariantCulture);

                        // The factory receives theta before phi, which is the reverse of the order
                        // the columns were read in.
                        vertices.Add(sphericalCordsFactory.GetSphericalCords(theta, phi, mag));
                    }
                    catch (Exception)
                    {
                    }
                }
            }

            return vertices;
        }

        /// <summary>
        /// Computes 10·log10 through natural logarithms. Zero gives negative infinity and a
        /// negative input gives NaN.
        /// </summary>
        private double MWtoDBM(double value)
        {
            return 10 * Math.Log(value) / Math.Log(10);
        }

        /// <summary>
        /// Inverse of MWtoDBM: for example, 20 becomes 10^2 = 100.
        /// </summary>
        private double DBMtoMW(double value)
        {
            return Math.Pow(10, (value / 10));
        }

        /// <summary>
        /// The fixed name is used only when the path is rejected with an ArgumentException. It then
        /// serves both as the unkeyed group's name and as the default name passed with every group.
        /// </summary>
        private string GetFileName(string filepath)
        {
            string fileName = "Beam Plot 1";

            try
            {
                fileName = Path.GetFileNameWithoutExtension(filepath);
            }
            catch (ArgumentException)
            {
            }

            return fileName;
        }
    }
}
