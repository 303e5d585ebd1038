/*
 * Streams one scatter-chart series element through an OpenXmlWriter. It writes the index and
 * order, the series title, an optional outline taken from DataSeries, the marker (via OXMarker),
 * the X-value reference, the Y-value reference with its cache header, and an optional smooth flag.
 * The writer emits elements in the order they are written, so that order is the order in the
 * output. Each WriteStartElement needs a matching WriteEndElement, so the nesting only stays
 * balanced if start and end calls are edited as pairs.
 */
using DocumentFormat.OpenXml;
using System.Collections.Generic;
using DocumentFormat.OpenXml.Drawing.Charts;
using Draw = DocumentFormat.OpenXml.Drawing;


namespace RALNOZA.ELNEVIK.Libraries.OpenXMLLibrary.Charts
{
  
    public class OXScatteredChartSeries:OXChartSeries
    {
        /// <summary>
        /// Constructs the Scattered Chart Series XML
        /// </summary>
        /// <param name="internalChartSeries">Internal Chart series object</param>
        /// <param name="categoryAxisData">Category Axis Date string</param>
        /// <param name="idx">Index for the current series to construct</param>
        /// <param name="seriesTypeCount">no of series </param>
        /// <param name="pointCount">No. of data points for the series</param>
        /// <param name="ow">Open XML writer Instance</param>
        internal override void ConstructChartSeries(OXChartSeries internalChartSeries, string categoryAxisData, int idx, int seriesTypeCount, int pointCount, OpenXmlWriter ow)
        {            
            // The caller must pass an OXScatteredChartSeries. With any other type, `as` yields
            // null and the first member access below throws NullReferenceException.
            OXScatteredChartSeries scatteredChartSeriesObject = internalChartSeries as OXScatteredChartSeries;

            List<OpenXmlAttribute> attributeList = null;

            ow.WriteStartElement(new ScatterChartSeries());

            // A new list is built for every element, so attributes from one element never carry
            // over to the next.
            attributeList = new List<OpenXmlAttribute>();
            attributeList.Add(new OpenXmlAttribute("val", null, idx.ToString()));

            ow.WriteStartElement(new Index(), attributeList);
            ow.WriteEndElement();

            attributeList = new List<OpenXmlAttribute>();
            // Order reuses idx, so a series passed idx 2 is written with index 2 and order 2.
            attributeList.Add(new OpenXmlAttribute("val", null, idx.ToString()));

            ow.WriteStartElement(new Order(), attributeList);
            ow.WriteEndElement();


            ow.WriteStartElement(new SeriesText());
            // When no literal text is set, the title comes from the cell formula in
            // SeriesTextReference. Otherwise the literal is written directly as a value element.
            if (string.IsNullOrEmpty(scatteredChartSeriesObject.SeriesTextValue))
            {
                ow.WriteStartElement(new StringReference());
                ow.WriteElement(new Formula(scatteredChartSeriesObject.SeriesTextReference));
                ow.WriteEndElement();
            }
            else
            {
                ow.WriteElement(new NumericValue(scatteredChartSeriesObject.SeriesTextValue));
            }
            ow.WriteEndElement();



           
           

          
           
            // With no DataSeries, neither shape properties nor the smooth flag below are written.
            if (scatteredChartSeriesObject.DataSeries != null)
            {
                ow.WriteStartElement(new ChartShapeProperties());

                // Only NoLine and Solid write an outline, so any other border style leaves the
                // shape properties empty.
                if (scatteredChartSeriesObject.DataSeries.BorderStyle == DisplayStyle.OXChartBorderColorType.NoLine)
                {
                    attributeList = new List<OpenXmlAttribute>();
                    // The NoLine case writes a fixed width with a NoFill outline, so no line is
                    // drawn.
                    attributeList.Add(new OpenXmlAttribute("w", null, "28575"));
                    ow.WriteStartElement(new Draw.Outline(), attributeList);

                    ow.WriteStartElement(new Draw.NoFill());
                    ow.WriteEndElement();
                }
                else if(scatteredChartSeriesObject.DataSeries.BorderStyle==DisplayStyle.OXChartBorderColorType.Solid)
                {
                    attributeList = new List<OpenXmlAttribute>();
                    // BorderSize goes through its default ToString. The OXChartBorder
                    // constructor's default of 2 gives w="2".
                    attributeList.Add(new OpenXmlAttribute("w", null, scatteredChartSeriesObject.DataSeries.BorderSize.ToString()));
                    ow.WriteStartElement(new Draw.Outline(), attributeList);

                    ow.WriteStartElement(new Draw.SolidFill());
                    attributeList = new List<OpenXmlAttribute>();
                    // ToArgb as hex gives AARRGGBB, and Substring(2, 6) drops the alpha to leave
                    // RRGGBB; for example red gives FFFF0000 and then FF0000. The hex is padded to
                    // eight digits, so a zero alpha still leaves RRGGBB.
                    attributeList.Add(new OpenXmlAttribute("val", null, scatteredChartSeriesObject.DataSeries.BorderSolidColor.ToArgb().ToString("X8").Substring(2, 6)));
                    ow.WriteStartElement(new Draw.RgbColorModelHex(), attributeList);
                    ow.WriteEndElement();
                    // The line above closes the colour element and this one closes SolidFill, so
                    // PresetDash lands directly inside the outline.
                    ow.WriteEndElement();

                    attributeList = new List<OpenXmlAttribute>();
                    attributeList.Add(new OpenXmlAttribute("val", null, "solid"));
                    ow.WriteStartElement(new Draw.PresetDash(), attributeList);
                    ow.WriteEndElement();

                }


                // This closes the outline, which only the NoLine and Solid branches open, and the
                // next line closes the shape properties.
                if (scatteredChartSeriesObject.DataSeries.BorderStyle == DisplayStyle.OXChartBorderColorType.NoLine || scatteredChartSeriesObject.DataSeries.BorderStyle == DisplayStyle.OXChartBorderColorType.Solid)
                    ow.WriteEndElement();           

                ow.WriteEndElement();

               
            }

            // The marker is written after the shape properties and before the X values.
            OXMarker markerObj = new OXMarker();
            markerObj.ConstructMarker(ow, scatteredChartSeriesObject.MarkerOptions);
           
                        
            // X values carry only a formula reference from CategoryAxisReference, with no cached
            // points.
            ow.WriteStartElement(new XValues());

                ow.WriteStartElement(new NumberReference());
                     ow.WriteElement(new Formula(scatteredChartSeriesObject.CategoryAxisReference));
                ow.WriteEndElement();

            ow.WriteEndElement();


            ow.WriteStartElement(new YValues());

                ow.WriteStartElement(new NumberReference());
                    ow.WriteElement(new Formula(scatteredChartSeriesObject.ValueAxisReference));

                    // The cache holds only a format code and a point count. A pointCount of 10
                    // gives a point count of val=10.
                    ow.WriteStartElement(new NumberingCache());
                        ow.WriteElement(new FormatCode("Number"));

                        attributeList = new List<OpenXmlAttribute>();
                        attributeList.Add(new OpenXmlAttribute("val", null, pointCount.ToString()));
                        ow.WriteStartElement(new PointCount(), attributeList);
                        ow.WriteEndElement();

                    ow.WriteEndElement();

            ow.WriteEndElement();
           
            // The line above closes the number reference, and this one closes the Y-values
            // element.
            ow.WriteEndElement();


            if (scatteredChartSeriesObject.DataSeries != null)
            {

                attributeList = new List<OpenXmlAttribute>();
                // OXChartBorder sets Smoothed to true by default, so a default DataSeries writes
                // val="1".
                attributeList.Add(new OpenXmlAttribute("val", null, scatteredChartSeriesObject.DataSeries.Smoothed ? "1" : "0"));
                ow.WriteStartElement(new Smooth(), attributeList);

                ow.WriteEndElement();
            }

            // Closes the series element opened at the start, after every child including the
            // optional smooth flag.
            ow.WriteEndElement();
        }

    }
}
