using System;
using System.Collections.Generic;
using DocumentFormat.OpenXml;

namespace RALNOZA.ELNEVIK.Libraries.OpenXMLLibrary.DisplayStyle
{
    /// <summary>
    /// Display style settings for spreadsheet and chart objects
    /// </summary>
    public class OXDisplayStyleProperties
    {
        /// <summary>
        /// Gets or sets  the OX Object Alignment  .
        /// </summary>
        /// <remarks>Sets the text alignment</remarks>
        ///
        public OXAlignment OXMLObjectAlignment { get; set; }

        /// <summary>
        /// Gets or sets  the Row Height .
        /// </summary>
        /// <remarks>Sets the Row height</remarks>
        ///
        public string RowHeight { get; set; }

        /// <summary>
        /// Gets or sets  the Col Width .
        /// </summary>
        /// <remarks>Sets the Col width</remarks>
        ///
        public string ColWidth { get; set; }

        /// <summary>
        /// Gets or sets the OX font object  .
        /// </summary>
        /// <remarks>Sets the font</remarks>
        ///
        public OXFont OXObjectFont { get; set; }

        /// <summary>
        /// Gets or sets the OX fill object  .
        /// </summary>
        /// <remarks>Sets the fill</remarks>
        ///
        public OXFill OXObjectFill { get; set; }

        /// <summary>
        /// Gets or sets the Cell Format Type  .
        /// </summary>
        /// <remarks>Sets the Cell Format Type</remarks>
        ///
        public string CellFormatType { get; set; }

        /// <summary>
        /// Gets or sets the OX Chart Border  .
        /// </summary>
        /// <remarks>Sets the Chart border</remarks>
        ///
        public OXChartBorder OXChartBorder { get; set; }

        /// <summary>
        /// Gets or sets the OX Cell Border  .
        /// </summary>
        /// <remarks>Sets the cell border</remarks>
        ///
        public OXCellBorder OXCellBorder { get; set; }

        /// <summary>
        /// This function constructs the Shape Properties
        /// </summary>
        /// <param name="openXMLWriter"></param>
        /// <param name="displayProps"></param>
        internal void ConstructShapeProperties(OpenXmlWriter openXMLWriter, OXDisplayStyleProperties displayProps)
        {
            // One list is reused, with a fresh list built for each element that carries
            // attributes, so the attributes of one element never leak into the next.
            List<OpenXmlAttribute> attributes = new List<OpenXmlAttribute>();
            // The displayProps argument is never read. Every chart gets the same fixed black outer
            // shadow.
            openXMLWriter.WriteStartElement(new DocumentFormat.OpenXml.Drawing.Charts.ChartShapeProperties());

            openXMLWriter.WriteStartElement(new DocumentFormat.OpenXml.Drawing.EffectList());
            // dist is in EMUs and dir is in 60000ths of a degree, so 2700000 is 45 degrees.
            // Together with algn "br", this puts the shadow down and to the right.
            attributes.Add(new OpenXmlAttribute("dist", null, "35921"));
            attributes.Add(new OpenXmlAttribute("dir", null, "2700000"));
            attributes.Add(new OpenXmlAttribute("algn", null, "br"));
            openXMLWriter.WriteStartElement(new DocumentFormat.OpenXml.Drawing.OuterShadow(), attributes);

            attributes = new List<OpenXmlAttribute>();
            attributes.Add(new OpenXmlAttribute("val", null, "000000"));
            // The colour has to be a child of the shadow, so the shadow stays open until the
            // colour has been written.
            openXMLWriter.WriteStartElement(new DocumentFormat.OpenXml.Drawing.RgbColorModelHex(), attributes);
            // These four closes end the colour, the shadow, the effect list and the shape
            // properties, in that order. Each WriteStartElement needs exactly one WriteEndElement,
            // or the XML that follows ends up nested wrongly.
            openXMLWriter.WriteEndElement();
            openXMLWriter.WriteEndElement();
            openXMLWriter.WriteEndElement();
            openXMLWriter.WriteEndElement();
        }

        /// <summary>
        /// This function constructs the Text Properties
        /// </summary>
        /// <param name="openXMLWriter"></param>
        /// <param name="txtProps"></param>
        internal void ConstructTextProperties(OpenXmlWriter openXMLWriter, OXDisplayStyleProperties txtProps)
        {
            // The txtProps argument is never read. Every element gets the same fixed text
            // properties.
            List<OpenXmlAttribute> attributes = new List<OpenXmlAttribute>();
            openXMLWriter.WriteStartElement(new DocumentFormat.OpenXml.Drawing.Charts.TextProperties());

            // The body properties and list style are written empty, ahead of the paragraph,
            // because the paragraph has to come after them.
            openXMLWriter.WriteStartElement(new DocumentFormat.OpenXml.Drawing.BodyProperties());
            openXMLWriter.WriteEndElement();

            openXMLWriter.WriteStartElement(new DocumentFormat.OpenXml.Drawing.ListStyle());
            openXMLWriter.WriteEndElement();

            openXMLWriter.WriteStartElement(new DocumentFormat.OpenXml.Drawing.Paragraph());
            openXMLWriter.WriteStartElement(new DocumentFormat.OpenXml.Drawing.ParagraphProperties());
            attributes = new List<OpenXmlAttribute>();
            // sz is given in hundredths of a point, so 800 means 8 pt.
            attributes.Add(new OpenXmlAttribute("sz", null, "800"));

            openXMLWriter.WriteStartElement(new DocumentFormat.OpenXml.Drawing.DefaultRunProperties(), attributes);
            openXMLWriter.WriteEndElement();

            // This closes the paragraph properties before the end-of-paragraph run properties are
            // written, so both stay children of the paragraph.
            openXMLWriter.WriteEndElement();

            attributes = new List<OpenXmlAttribute>();
            attributes.Add(new OpenXmlAttribute("lang", null, "en-US"));
            openXMLWriter.WriteStartElement(new DocumentFormat.OpenXml.Drawing.EndParagraphRunProperties(), attributes);
            openXMLWriter.WriteEndElement();

            // The first close ends the paragraph. The second one below ends the text properties.
            openXMLWriter.WriteEndElement();

            openXMLWriter.WriteEndElement();
        }

        /// <summary>
        /// This function constructs the Chart Text Properties
        /// </summary>
        /// <param name="openXMLWriter"></param>
        /// <param name="txtProps"></param>
        /// <param name="displayText"></param>
        internal void ConstructChartTextProperties(OpenXmlWriter openXMLWriter, OXDisplayStyleProperties txtProps, string displayText)
        {
            // This writes a rich-text title. The font settings come from txtProps when it has a
            // font, and a fixed 8 pt, not bold, not italic default is used otherwise.
            List<OpenXmlAttribute> attributes = new List<OpenXmlAttribute>();
            openXMLWriter.WriteStartElement(new DocumentFormat.OpenXml.Drawing.Charts.ChartText());
            openXMLWriter.WriteStartElement(new DocumentFormat.OpenXml.Drawing.Charts.RichText());

            openXMLWriter.WriteStartElement(new DocumentFormat.OpenXml.Drawing.BodyProperties());
            openXMLWriter.WriteEndElement();

            openXMLWriter.WriteStartElement(new DocumentFormat.OpenXml.Drawing.ListStyle());
            openXMLWriter.WriteEndElement();


            openXMLWriter.WriteStartElement(new DocumentFormat.OpenXml.Drawing.Paragraph());
            openXMLWriter.WriteStartElement(new DocumentFormat.OpenXml.Drawing.ParagraphProperties());
            attributes = new List<OpenXmlAttribute>();
            // Both txtProps and its font are checked here, so a missing font falls back to the
            // defaults instead of throwing.
            if (txtProps != null && txtProps.OXObjectFont != null)
            {
                // FontSize is written as is and is meant to be in hundredths of a point, so 1200
                // gives 12 pt. A null FontSize gives an empty string for sz.
                attributes.Add(new OpenXmlAttribute("sz", null, txtProps.OXObjectFont.FontSize.ToString()));
                if (txtProps.OXObjectFont.IsBold == true)
                {
                    // b and i are always written, with 0 or 1, so the run never takes on bold or
                    // italic from an outer style.
                    attributes.Add(new OpenXmlAttribute("b", null, "1"));
                }
                else
                {
                    attributes.Add(new OpenXmlAttribute("b", null, "0"));
                }
                if (txtProps.OXObjectFont.IsItalic == true)
                {
                    attributes.Add(new OpenXmlAttribute("i", null, "1"));
                }
                else
                {
                    attributes.Add(new OpenXmlAttribute("i", null, "0"));
                }

            }
            else
            {
                attributes.Add(new OpenXmlAttribute("sz", null, "800"));
                attributes.Add(new OpenXmlAttribute("b", null, "0"));
                attributes.Add(new OpenXmlAttribute("i", null, "0"));

            }
            // The default run properties are closed first and then the paragraph properties,
            // before the run is written.
            openXMLWriter.WriteStartElement(new DocumentFormat.OpenXml.Drawing.DefaultRunProperties(), attributes);
            openXMLWriter.WriteEndElement();
            openXMLWriter.WriteEndElement();

            openXMLWriter.WriteStartElement(new DocumentFormat.OpenXml.Drawing.Run());
            attributes = new List<OpenXmlAttribute>();
            attributes.Add(new OpenXmlAttribute("lang", null, "en-US"));
            openXMLWriter.WriteStartElement(new DocumentFormat.OpenXml.Drawing.RunProperties(), attributes);
            openXMLWriter.WriteEndElement();
            // displayText goes into the run as literal text. The writer escapes it.
            openXMLWriter.WriteElement(new DocumentFormat.OpenXml.Drawing.Text(displayText));

            // These four closes end the run, the paragraph, the rich text and the chart text, in
            // that order.
            openXMLWriter.WriteEndElement();
            openXMLWriter.WriteEndElement();
            openXMLWriter.WriteEndElement();
            openXMLWriter.WriteEndElement();
        }

        
    }
}
