/*
 * Writes one c:ser element of a bar chart through an OpenXmlWriter; OXBarChart.ConstructChartPart
 * calls it once for each series of the group it is writing. Fill and border colors come from
 * System.Drawing colors converted to six-digit RGB hex. The series name is written as a cell
 * reference or as a literal, and the values as a number reference whose point count comes from the
 * caller. Only the first series of a group, where seriesTypeCount is 0, carries the category
 * reference.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DocumentFormat.OpenXml;
using System.Drawing;
using DocumentFormat.OpenXml.Drawing.Charts;
using Drawing = DocumentFormat.OpenXml.Drawing;

namespace RALNOZA.ELNEVIK.Libraries.OpenXMLLibrary.Charts
{
    public class OXBarChartSeries : OXChartSeries
    {
        /// <summary>
        /// internalChartSeries must be an OXBarChartSeries, or the cast below yields null and the
        /// first property access throws; idx becomes both the series index and its order.
        /// </summary>
        internal override void ConstructChartSeries(OXChartSeries internalChartSeries, string categoryAxisData, int idx, int seriesTypeCount, int pointCount, OpenXmlWriter ow)
        {
            OXBarChartSeries series = internalChartSeries as OXBarChartSeries;

            List<OpenXmlAttribute> attributes = new List<OpenXmlAttribute>();
            // Default fill used when the series has no marker fill color.
            string fillColor = "800080";
            string borderHex = "";

            if (series.MarkerOptions != null && series.MarkerOptions.MarkerFill != null)
            {
                Color colorVal = series.MarkerOptions.MarkerFill.FillColor;

                int tempNum = colorVal.ToArgb();
                // ToArgb packs AARRGGBB into an int; "X8" formats all eight hex digits and
                // Substring(2, 6) drops the alpha pair. Example: an opaque red gives FFFF0000,
                // which becomes FF0000.
                fillColor = tempNum.ToString("X8").Substring(2, 6);
            }

            if (series.DataSeries != null)
            {
                // An unset System.Drawing.Color prints as "Color [Empty]"; in that case borderHex
                // stays empty and no outline is written.
                if (series.DataSeries.BorderSolidColor.ToString() != "Color [Empty]")
                {
                    borderHex = series.DataSeries.BorderSolidColor.ToArgb().ToString("X8").Substring(2, 6);
                }
            }

            ow.WriteStartElement(new Drawing.Charts.BarChartSeries());  //C1

            attributes = new List<OpenXmlAttribute>();
            attributes.Add(new OpenXmlAttribute("val", null, idx.ToString()));
            ow.WriteStartElement(new Drawing.Charts.Index(), attributes);
            ow.WriteEndElement();

            attributes = new List<OpenXmlAttribute>();
            attributes.Add(new OpenXmlAttribute("val", null, idx.ToString()));
            ow.WriteStartElement(new Drawing.Charts.Order(), attributes);
            ow.WriteEndElement();


            ow.WriteStartElement(new Drawing.Charts.SeriesText());

            // With no literal name, the name is written as a string reference whose formula is
            // SeriesTextReference; otherwise the literal is written as a value element.
            if (string.IsNullOrEmpty(series.SeriesTextValue))
            {
                ow.WriteStartElement(new Drawing.Charts.StringReference());
                ow.WriteElement(new Drawing.Charts.Formula(series.SeriesTextReference));
                ow.WriteEndElement();
            }
            else
            {
                ow.WriteElement(new Drawing.Charts.NumericValue(series.SeriesTextValue));
            }
            
            ow.WriteEndElement();

            ow.WriteStartElement(new Drawing.Charts.ChartShapeProperties());

            ow.WriteStartElement(new Drawing.SolidFill());
            attributes = new List<OpenXmlAttribute>();
            attributes.Add(new OpenXmlAttribute("val", null, fillColor));
            ow.WriteStartElement(new Drawing.RgbColorModelHex(), attributes);
            ow.WriteEndElement();
            ow.WriteEndElement();

            // The outline width comes from DataSeries.BorderSize as written, with a solid dash and
            // the border color.
            if (!string.IsNullOrEmpty(borderHex))
            {


                attributes = new List<OpenXmlAttribute>();

                attributes.Add(new OpenXmlAttribute("w", null, internalChartSeries.DataSeries.BorderSize.ToString()));

                ow.WriteStartElement(new Drawing.Outline(), attributes);

                ow.WriteStartElement(new Drawing.SolidFill());//c1

                attributes = new List<OpenXmlAttribute>();

                attributes.Add(new OpenXmlAttribute("val", null, borderHex));

                ow.WriteStartElement(new Drawing.RgbColorModelHex(), attributes);
                ow.WriteEndElement();//c2
                ow.WriteEndElement();//c1

                attributes = new List<OpenXmlAttribute>();

                attributes.Add(new OpenXmlAttribute("val", null, "solid"));

                ow.WriteStartElement(new Drawing.PresetDash(), attributes);
                ow.WriteEndElement();

                ow.WriteEndElement();



            }
            // Closes spPr; the fill and the optional outline must sit inside it.
            ow.WriteEndElement();


            attributes = new List<OpenXmlAttribute>();
            attributes.Add(new OpenXmlAttribute("val", null, "0"));
            ow.WriteStartElement(new Drawing.Charts.InvertIfNegative(), attributes);
            ow.WriteEndElement();

            // Writes the category reference only for the first series of the group, as a number
            // reference to the categoryAxisData formula.
            if (seriesTypeCount == 0)
            {
                ow.WriteStartElement(new Drawing.Charts.CategoryAxisData());
                ow.WriteStartElement(new Drawing.Charts.NumberReference());
                ow.WriteElement(new Drawing.Charts.Formula(categoryAxisData));
                ow.WriteEndElement();
                ow.WriteEndElement();
            }

            attributes = new List<OpenXmlAttribute>();
            attributes.Add(new OpenXmlAttribute("val", null, "0"));
            // Values are a formula reference with a numbering cache holding only the format code
            // and the point count, not the cached point values.
            ow.WriteStartElement(new Drawing.Charts.Values());   //c4
            ow.WriteStartElement(new Drawing.Charts.NumberReference());
            ow.WriteElement(new Drawing.Charts.Formula(internalChartSeries.ValueAxisReference));
            ow.WriteStartElement(new Drawing.Charts.NumberingCache());
            ow.WriteElement(new Drawing.Charts.FormatCode("Number"));

            attributes = new List<OpenXmlAttribute>();
            // The caller passes the number of category labels here.
            attributes.Add(new OpenXmlAttribute("val", null, pointCount.ToString()));
            ow.WriteStartElement(new Drawing.Charts.PointCount(), attributes);
            ow.WriteEndElement();

            ow.WriteEndElement();
            ow.WriteEndElement();
            ow.WriteEndElement();//c4


            // Closes the ser element opened at the start.
            ow.WriteEndElement();//c1
        }
    }
}
