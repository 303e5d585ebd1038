/*
 * Writes one chart legend element to an OpenXmlWriter stream. It emits the position, per-entry
 * delete markers, an empty layout, the overlay flag and optional shape and text properties. Every
 * value is read from the legend passed to ConstructLegend, not from the instance the method is
 * called on. Elements are written in the order that the chart schema's legend sequence expects.
 */
using System;
using System.Collections.Generic;
using DocumentFormat.OpenXml;
using DocumentFormat.OpenXml.Drawing.Charts;
using A = DocumentFormat.OpenXml.Drawing;

namespace RALNOZA.ELNEVIK.Libraries.OpenXMLLibrary.Charts
{
    public class OXLegend
    {
        private OXLegendPositionValues legendPosition;
        private bool suppressLegend, showAllLegendEntries;
        /// <summary>
        /// Indexes of legend entries to hide; they are read only when ShowAllLegenedEntries is
        /// false.
        /// </summary>
        private List<int> deleteLegendPositions;
        private bool isLegendOverlay;

        public OXLegendPositionValues LegendPosition { get { return legendPosition; } set { legendPosition = value; } }
        public bool SuppressLegend { get { return suppressLegend; } set { suppressLegend = value; } }
        public bool ShowAllLegenedEntries { get { return showAllLegendEntries; } set { showAllLegendEntries = value; } }
        public List<int> DeleteLegendPositions { get { return deleteLegendPositions; } set { deleteLegendPositions = value; } }
        public bool IsLegendOverlay { get { return isLegendOverlay; } set { isLegendOverlay = value; } }
        public RALNOZA.ELNEVIK.Libraries.OpenXMLLibrary.DisplayStyle.OXDisplayStyleProperties LegendStyle { get; set; }



        /// <summary>
        /// The opening Legend element is closed only at the end, so every child element below is
        /// nested inside it.
        /// </summary>
        internal void ConstructLegend(OXLegend internalLegend, OpenXmlWriter ow)
        {
            List<OpenXmlAttribute> attributes = new List<OpenXmlAttribute>();

            ow.WriteStartElement(new Legend());

            string position;

            switch (internalLegend.LegendPosition)
            {
                case OXLegendPositionValues.Bottom:
                    position = "b";
                    break;
                case OXLegendPositionValues.Left:
                    position = "l";
                    break;
                case OXLegendPositionValues.Right:
                    position = "r";
                    break;
                case OXLegendPositionValues.Top:
                    position = "t";
                    break;
                // Any value other than the four named positions falls back to "r", the right side.
                default:
                    position = "r";
                    break;
            }
            attributes = new List<OpenXmlAttribute>();
            attributes.Add(new OpenXmlAttribute("val", null, position));
            ow.WriteStartElement(new LegendPosition(), attributes);
            ow.WriteEndElement();

            // Example: with ShowAllLegenedEntries false and positions [0, 2], two entries are
            // written, with idx 0 and idx 2, each with delete 1. A null list writes no entries,
            // and when ShowAllLegenedEntries is true the list is ignored.
            if (internalLegend.ShowAllLegenedEntries == false && internalLegend.DeleteLegendPositions != null)
            {
                foreach (var iDeleteIndex in internalLegend.DeleteLegendPositions)
                {
                    ow.WriteStartElement(new LegendEntry());
                    //Return Index
                    attributes = new List<OpenXmlAttribute>();
                    attributes.Add(new OpenXmlAttribute("val", null, iDeleteIndex.ToString()));
                    ow.WriteStartElement(new Index(), attributes);
                    ow.WriteEndElement();
                    //Return Delete
                    attributes = new List<OpenXmlAttribute>();
                    attributes.Add(new OpenXmlAttribute("val", null, "1"));
                    ow.WriteStartElement(new Delete(), attributes);
                    ow.WriteEndElement();

                    ow.WriteEndElement();
                }
            }



            ow.WriteStartElement(new Layout());
            ow.WriteEndElement();

            attributes = new List<OpenXmlAttribute>();
            // The overlay value is fixed at 0, so the legend is laid out beside the plot area
            // rather than over it.
            attributes.Add(new OpenXmlAttribute("val", null, "0"));
            ow.WriteStartElement(new Overlay(), attributes);
            ow.WriteEndElement();

            // Shape properties are written only when a border is set, and text properties only
            // when a font is set; each call gets null for its second argument.
            if (internalLegend.LegendStyle != null)
            {
                if (internalLegend.LegendStyle.OXChartBorder != null)
                {
                    internalLegend.LegendStyle.ConstructShapeProperties(ow, null);
                }
                if (internalLegend.LegendStyle.OXObjectFont != null)
                {
                    internalLegend.LegendStyle.ConstructTextProperties(ow, null);
                }

            }

            ow.WriteEndElement();
        }

    }



}
