/*
 * Assigns numeric indexes to font, fill, border, number-format and alignment settings, keeping one
 * static list per kind so that equal settings share one index. Each Generate method appends a
 * value it has not seen and returns its new position, or returns the existing position for a
 * repeat. Because the lists are static, they and the indexes drawn from them are shared by every
 * caller in the process.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Drawing;
using System.Data.OleDb;
using DocumentFormat.OpenXml;
using DocumentFormat.OpenXml.Spreadsheet;
using DocumentFormat.OpenXml.Packaging;
using DocumentFormat.OpenXml.Drawing.Charts;
using DocumentFormat.OpenXml.Drawing.Spreadsheet;
using Cell = DocumentFormat.OpenXml.Spreadsheet.Cell;
using Fill = DocumentFormat.OpenXml.Spreadsheet.Fill;
using Font = DocumentFormat.OpenXml.Spreadsheet.Font;

namespace RALNOZA.ELNEVIK.Libraries.OpenXMLLibrary.DisplayStyle
{
    public class StyleSheetManager
    {
        /// <summary>
        /// Insertion order defines each index, and this class only appends, so an index it returns
        /// still points at the same entry later.
        /// </summary>
        internal static List<OXFont> uniqueFontList = new List<OXFont>();
        internal static List<OXCellBorder> uniqueBorderList = new List<OXCellBorder>();
        internal static List<OXFill> uniqueFillList = new List<OXFill>();
        internal static List<string> uniqueFormatList = new List<string>();
        internal static List<OXAlignment> uniqueAlignmentList = new List<OXAlignment>();

        /// <summary>
        /// Generates the font index.
        /// </summary>
        /// <param name="font">The font.</param>
        /// <returns></returns>
        internal static int GenerateFontIndex(OXFont font)
        {
            if (font != null)
            {
                // Contains goes through OXFont.Equals, so two separate font objects with equal
                // properties count as one entry.
                if (!uniqueFontList.Contains(font))
                {
                    uniqueFontList.Add(font);
                    // Count after the add is the new 1-based position: the first font gives 1, and
                    // a second distinct font gives 2.
                    return uniqueFontList.Count();
                }
                else
                {
                    // IndexOf is 0-based, so adding 1 keeps the 1-based scheme; a font equal to
                    // the first stored one returns 1.
                    return uniqueFontList.IndexOf(font) + 1;
                }
            }
            // A null font maps to 0, which is below every index returned for a stored font.
            return 0;
        }

        /// <summary>
        /// Generates the fill index.
        /// </summary>
        /// <param name="fill">The fill.</param>
        /// <returns></returns>
        internal static int GenerateFillIndex(OXFill fill)
        {
            if (fill != null)
            {

                // Contains goes through OXFill.Equals, so fills with the same pattern and color
                // share one index.
                if (!uniqueFillList.Contains(fill))
                {
                    uniqueFillList.Add(fill);
                    return uniqueFillList.Count();
                }
                else
                {
                    return uniqueFillList.IndexOf(fill) + 1;
                }
            }
            return 0;
        }

        /// <summary>
        /// Generates the format index.
        /// </summary>
        /// <param name="numberFormat">The number of format.</param>
        /// <returns></returns>
        internal static int GenerateFormatIndex(string numberFormat)
        {
            // Both null and empty format strings give 0 and are never stored.
            if (!string.IsNullOrEmpty(numberFormat))
            {

                // Format strings are matched by plain string equality, so text that differs only
                // in case is stored twice.
                if (!uniqueFormatList.Contains(numberFormat))
                {
                    uniqueFormatList.Add(numberFormat);
                    return uniqueFormatList.Count();
                }
                else
                {
                    return uniqueFormatList.IndexOf(numberFormat) + 1;
                }
            }
            return 0;
        }

        /// <summary>
        /// Generates the border index.
        /// </summary>
        /// <param name="border">The Cell Border</param>
        /// <returns></returns>
        internal static int GenerateBorderIndex(OXCellBorder border)
        {
            // Fonts, fills, borders and formats all use this 1-based scheme, with 0 for null.
            if (border != null)
            {
                if (!uniqueBorderList.Contains(border))
                {
                    uniqueBorderList.Add(border);
                    return uniqueBorderList.Count();
                }
                else
                {
                    return uniqueBorderList.IndexOf(border) + 1;
                }
            }
            return 0;
        }

        /// <summary>
        /// Generates the alignment index.
        /// </summary>
        /// <param name="cellFontAlignment">The Alignment of the cell</param>
        /// <returns></returns>
        internal static int GenerateAlignmentIndex(OXAlignment cellFontAlignment)
        {
            if (cellFontAlignment != null)
            {
                if (!uniqueAlignmentList.Contains(cellFontAlignment))
                {
                    uniqueAlignmentList.Add(cellFontAlignment);
                    // Unlike the other generators, this one is 0-based: the first alignment added
                    // gives 1 - 1 = 0, and the second gives 1.
                    return uniqueAlignmentList.Count() - 1;
                }
                else
                {
                    return uniqueAlignmentList.IndexOf(cellFontAlignment);
                }
            }
            // A null alignment also returns 0.
            return 0;
        }
    }
}
