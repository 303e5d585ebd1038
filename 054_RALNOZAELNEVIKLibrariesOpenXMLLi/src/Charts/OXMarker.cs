/*
 * Writes a line-chart marker as Open XML through a forward-only OpenXmlWriter. The properties hold
 * the marker's symbol, size, fill and border, and ConstructMarker turns them into a marker element
 * holding a symbol, a size and shape properties. Every element the method opens is closed inside
 * the same call, so the writer is left at the same nesting depth it was given. A null marker
 * writes nothing.
 */
using System.Collections.Generic;
using DocumentFormat.OpenXml;
using DocumentFormat.OpenXml.Drawing;
using DocumentFormat.OpenXml.Drawing.Charts;
using RALNOZA.ELNEVIK.Libraries.OpenXMLLibrary.DisplayStyle;

namespace RALNOZA.ELNEVIK.Libraries.OpenXMLLibrary.Charts
{
    /// <summary>
    /// This class deals with the marker options in the line chart.
    /// </summary>
    public class OXMarker
    {

        #region Properties

        /// <summary>
        /// Gets or sets the type of the marker.
        /// </summary>
        /// <value>The type of the marker.</value>
        public OXMarkerTypes MarkerType { get; set; }

        /// <summary>
        /// Gets or sets the size of the marker.
        /// </summary>
        /// <value>The size of the marker.</value>
        public int MarkerSize { get; set; }

        /// <summary>
        /// Gets or sets the marker fill.
        /// </summary>
        /// <value>The marker fill.</value>
        public OXFill MarkerFill { get; set; }

        /// <summary>
        /// Gets or sets the marker border line.
        /// </summary>
        /// <value>The marker line.</value>
        public OXChartBorder MarkerLine { get; set; }

        #endregion
        #region Methods

        /// <summary>
        /// Constructs the marker.
        /// </summary>
        /// <param name="ow">The ow.</param>
        /// <param name="internalMarker">The internal marker.</param>
        internal void ConstructMarker(OpenXmlWriter ow, OXMarker internalMarker)
        {
            // The switch below sets markerStyle, and isFilledMarkerStyle starts true; only the
            // plus, star, x and none cases clear it, which later stops a solid fill being written
            // for those symbols.
            string markerStyle = string.Empty;
            bool isFilledMarkerStyle = true;
            List<OpenXmlAttribute> attlist = null;
            // When the marker is null the method returns without writing, so the caller's document
            // gets no marker element at all.
            if (internalMarker != null)
            {
                // This Marker element stays open until the final WriteEndElement at the bottom of
                // the block; the symbol, size and shape properties written in between become its
                // children.
                ow.WriteStartElement(new Marker());
                switch (internalMarker.MarkerType)
                {
                    case OXMarkerTypes.Auto:
                        markerStyle = "auto";
                        break;
                    case OXMarkerTypes.Circle:
                        markerStyle = "circle";
                        break;
                    case OXMarkerTypes.Dash:
                        markerStyle = "dash";
                        break;
                    case OXMarkerTypes.Diamond:
                        markerStyle = "diamond";
                        break;
                    case OXMarkerTypes.Dot:
                        markerStyle = "dot";
                        break;
                    case OXMarkerTypes.Picture:
                        markerStyle = "picture";
                        break;
                    case OXMarkerTypes.Plus:
                        markerStyle = "plus";
                        isFilledMarkerStyle = false;
                        break;
                    case OXMarkerTypes.Square:
                        markerStyle = "square";
                        break;
                    case OXMarkerTypes.Star:
                        markerStyle = "star";
                        isFilledMarkerStyle = false;
                        break;
                    case OXMarkerTypes.Triangle:
                        markerStyle = "triangle";
                        break;
                    case OXMarkerTypes.X:
                        markerStyle = "x";
                        isFilledMarkerStyle = false;
                        break;
                    case OXMarkerTypes.None:
                        markerStyle = "none";
                        isFilledMarkerStyle = false;
                        break;
                    // Any enum value not listed above falls back to "auto", the same as the Auto
                    // case.
                    default:
                        markerStyle = "auto";
                        break;
                }
                attlist = new List<OpenXmlAttribute>();
                attlist.Add(new OpenXmlAttribute("val", null, markerStyle));
                ow.WriteStartElement(new Symbol(), attlist);
                ow.WriteEndElement();
                if (internalMarker != null)
                {
                    // A MarkerSize of 0, which is the int default when the property was never set,
                    // is written as size 5. Any other value is passed through unchecked, so a
                    // MarkerSize of 8 gives val "8".
                    if (internalMarker.MarkerSize != 0)
                    {
                        attlist = new List<OpenXmlAttribute>();
                        attlist.Add(new OpenXmlAttribute("val", null, internalMarker.MarkerSize.ToString()));
                        ow.WriteStartElement(new Size(), attlist);
                        ow.WriteEndElement();
                    }
                    else
                    {
                        attlist = new List<OpenXmlAttribute>();
                        attlist.Add(new OpenXmlAttribute("val", null, "5"));
                        ow.WriteStartElement(new Size(), attlist);
                        ow.WriteEndElement();
                    }
                    // The shape properties element is written even when both MarkerFill and
                    // MarkerLine are null, in which case it is closed empty at the end.
                    ow.WriteStartElement(new ChartShapeProperties());
                    if (internalMarker.MarkerFill != null)
                    {
                        // A fill set on a plus, star, x or none marker is silently dropped here
                        // because isFilledMarkerStyle is false for those symbols.
                        if (isFilledMarkerStyle)
                        {
                            ow.WriteStartElement(new SolidFill());
                            attlist = new List<OpenXmlAttribute>();
                            // ToArgb().ToString("X8") gives AARRGGBB, and Substring(2, 6) drops the
                            // alpha byte. For example, opaque red 0xFFFF0000 gives "FFFF0000",
                            // which becomes "FF0000". The hex is padded to eight digits, so a
                            // colour whose alpha is below 0x10 still leaves RRGGBB.
                            attlist.Add(new OpenXmlAttribute("val", null, internalMarker.MarkerFill.FillColor.ToArgb().ToString("X8").Substring(2, 6)));
                            ow.WriteStartElement(new RgbColorModelHex(), attlist);
                            ow.WriteEndElement();
                            ow.WriteEndElement();
                        }
                    }
                    if (internalMarker.MarkerLine != null)
                    {
                        ow.WriteStartElement(new Outline());
                        // Color.Empty formats as "Color [Empty]", so an unset border colour skips
                        // the solid fill. The outline and its solid dash are still written in that
                        // case.
                        System.Drawing.Color tmpColor = internalMarker.MarkerLine.BorderSolidColor;
                        if (tmpColor.ToString() != "Color [Empty]")
                        {
                            ow.WriteStartElement(new SolidFill());
                            attlist = new List<OpenXmlAttribute>();
                            // This strips the alpha byte in the same way as the marker fill above,
                            // leaving an RRGGBB string.
                            attlist.Add(new OpenXmlAttribute("val", null, internalMarker.MarkerLine.BorderSolidColor.ToArgb().ToString("X8").Substring(2, 6)));
                            ow.WriteStartElement(new RgbColorModelHex(), attlist);
                            ow.WriteEndElement();
                            ow.WriteEndElement();
                        }
                        attlist = new List<OpenXmlAttribute>();
                        // The outline dash is always written as "solid", whatever else the border
                        // object holds.
                        attlist.Add(new OpenXmlAttribute("val", null, "solid"));
                        ow.WriteStartElement(new PresetDash(), attlist);
                        ow.WriteEndElement();
                        ow.WriteEndElement();
                    }
                    // This first call closes the shape properties element. The following call
                    // closes the Marker opened at the top of the block, and swapping or dropping
                    // either one would leave the XML unbalanced.
                    ow.WriteEndElement();
                    ow.WriteEndElement();
                }
            }
        } 
        #endregion     
    }
}
