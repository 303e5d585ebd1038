/*
 * Holds the settings of a chart's category (X) axis and writes its c:catAx element through an
 * OpenXmlWriter. ConstructXaxis reads the axis object passed in rather than this instance. For a
 * primary axis it uses id 1, crossing axis 2, a visible axis, optional gridlines and a title. For
 * a secondary axis it uses ids 11 and 22, sets delete to 1, and writes no gridlines and no title.
 * IsReverseScale flips the orientation, moves the axis to the top and changes how the value axis
 * crosses, so these ids and choices must stay in step with the axId references
 * OXBarChart.ConstructChartPart writes.
 */
using System.Collections.Generic;
using DocumentFormat.OpenXml;
using System.Drawing;
using DocumentFormat.OpenXml.Packaging;
using DocumentFormat.OpenXml.Wordprocessing;
using DocumentFormat.OpenXml.Drawing;
using DocumentFormat.OpenXml.Drawing.Charts;
using DocumentFormat.OpenXml.Spreadsheet;
using Drawing = DocumentFormat.OpenXml.Drawing;
using Color = DocumentFormat.OpenXml.Wordprocessing.Color;

namespace RALNOZA.ELNEVIK.Libraries.OpenXMLLibrary.Charts
{
    /// <summary>
    /// A Category Axis contains a collection of categories (Axis Values).
    /// 
    /// List<string> xaxisValues { get; set; }
    /// 
    /// A string to specify the Category Axis title.
    /// string PrimaryXAxisTitle { get; set; }
    /// 
    /// These are the other settable properties:
    /// 
    /// double CatAxisMajorUnit
    /// bool IsNoMajorGridLineTrue;
    /// bool IsMinApply;
    /// bool IsMaxApply;
    /// bool IsLogScale;
    /// string LogScaleUnit;
    /// bool IsReverseScale;
    /// </summary>
    public class OXCategoryAxis : OXAxis
    {
        /// <summary>
        /// Becomes the axis title when the axis is primary; ToString is called on it there, so it
        /// must not be null in that case.
        /// </summary>
        public string PrimaryXAxisTitle { get; set; }
        /// <summary>
        /// OXBarChart passes this list's Count as the point count of every series, so it should
        /// hold one label per data point.
        /// </summary>
        public List<string> xaxisValues { get; set; }
        /// <summary>
        /// Formula written as the category data of the first series in each bar chart group.
        /// </summary>
        public string CategoryAxisDataSource { get; set; }
        public double CatAxisMajorUnit { get; set; }
        public double CatAxisMinorUnit { get; set; }
        public double IntervalBetweenTicks { get; set; }
        public double IntervalBetweenLabels { get; set; }
        public double LabelDistanceFromAxis { get; set; }

        /// <summary>
        /// When true, the primary axis omits its major gridlines; a secondary axis never gets them.
        /// </summary>
        public bool IsNoMajorGridLineTrue { get; set; }
        public bool IsMinApply { get; set; }
        public bool IsMaxApply { get; set; }
        public bool IsLogScale { get; set; }

        public string LogScaleUnit { get; set; }
        /// <summary>
        /// When true, orientation becomes maxMin, the axis moves from bottom to top, and a primary
        /// axis is crossed at "max" instead of a fixed crossesAt value.
        /// </summary>
        public bool IsReverseScale { get; set; }
        public string ValAxisMajorUnit { get; set; } 

        /// <summary>
        /// Construct an X-Axis for a bar chart
        /// </summary>
        internal void ConstructXaxis(OpenXmlWriter ow, OXCategoryAxis xAxisObj, bool isSecondary)
        {
            List<OpenXmlAttribute> attributes = new List<OpenXmlAttribute>();
            OXTitle title = new OXTitle();
            string axisId = "1";
            string crossAx = "2";
            string delete = "0";

            if (isSecondary)
            {
                axisId = "11";
                crossAx = "22";
                // The secondary category axis is still written, but delete="1" keeps it from being
                // shown, and its ids match the 11/22 pair of the secondary bar group.
                delete = "1";
            }

            ow.WriteStartElement(new Drawing.Charts.CategoryAxis());

            attributes = new List<OpenXmlAttribute>();
            attributes.Add(new OpenXmlAttribute("val", null, axisId));
            ow.WriteStartElement(new Drawing.Charts.AxisId(), attributes);
            ow.WriteEndElement();

            ow.WriteStartElement(new Drawing.Charts.Scaling());
            attributes = new List<OpenXmlAttribute>();

            if (!xAxisObj.IsReverseScale)
            {
                attributes.Add(new OpenXmlAttribute("val", null, "minMax"));
            }
            else
            {
                attributes.Add(new OpenXmlAttribute("val", null, "maxMin"));
            }

            ow.WriteStartElement(new Drawing.Charts.Orientation(), attributes);
            ow.WriteEndElement();
            ow.WriteEndElement();

            attributes = new List<OpenXmlAttribute>();
            attributes.Add(new OpenXmlAttribute("val", null, delete));
            ow.WriteStartElement(new Drawing.Charts.Delete(), attributes);
            ow.WriteEndElement();

            attributes = new List<OpenXmlAttribute>();

            if (!xAxisObj.IsReverseScale)
            {
                attributes.Add(new OpenXmlAttribute("val", null, "b"));
            }
            else
            {
                attributes.Add(new OpenXmlAttribute("val", null, "t"));
            }

            ow.WriteStartElement(new Drawing.Charts.AxisPosition(), attributes);
            ow.WriteEndElement();

            // Gridlines are written only for a visible primary axis: a solid C0C0C0 outline inside
            // spPr.
            if (!isSecondary && !xAxisObj.IsNoMajorGridLineTrue)
            {
                
                    ow.WriteStartElement(new Drawing.Charts.MajorGridlines());
                    ow.WriteStartElement(new Drawing.Charts.ChartShapeProperties());
                    ow.WriteStartElement(new Drawing.Outline());
                    ow.WriteStartElement(new Drawing.SolidFill());
                    attributes = new List<OpenXmlAttribute>();
                    attributes.Add(new OpenXmlAttribute("val", null, "C0C0C0"));
                    ow.WriteStartElement(new Drawing.RgbColorModelHex(), attributes);
                    ow.WriteEndElement();
                    ow.WriteEndElement();         //Solidfill
                    attributes = new List<OpenXmlAttribute>();
                    attributes.Add(new OpenXmlAttribute("val", null, "solid"));
                    ow.WriteStartElement(new Drawing.PresetDash(), attributes);
                    ow.WriteEndElement();         //PresetDash
                    ow.WriteEndElement();         //Outline
                    ow.WriteEndElement();         //ChartShapeProperties
                    ow.WriteEndElement();         //MajorGridlines
                
            }

            // One style object, regular weight and FontSize 900, is shared by the title and by the
            // tick-label text properties written later.
            RALNOZA.ELNEVIK.Libraries.OpenXMLLibrary.DisplayStyle.OXDisplayStyleProperties displayStyleObj = new RALNOZA.ELNEVIK.Libraries.OpenXMLLibrary.DisplayStyle.OXDisplayStyleProperties();
            displayStyleObj.OXObjectFont = new RALNOZA.ELNEVIK.Libraries.OpenXMLLibrary.DisplayStyle.OXFont();
            displayStyleObj.OXObjectFont.FontSize = 900;
            displayStyleObj.OXObjectFont.IsBold = false;

            if (!isSecondary)
            {
                // Only the primary axis gets a title, built by OXTitle from PrimaryXAxisTitle.
                title.ConstructTitle(ow, displayStyleObj, xAxisObj.PrimaryXAxisTitle.ToString());
            }

            // Major ticks point outward, minor ticks are off, and labels sit next to the axis.
            attributes = new List<OpenXmlAttribute>();
            attributes.Add(new OpenXmlAttribute("val", null, "out"));
            ow.WriteStartElement(new Drawing.Charts.MajorTickMark(), attributes);
            ow.WriteEndElement();

            attributes = new List<OpenXmlAttribute>();
            attributes.Add(new OpenXmlAttribute("val", null, "none"));
            ow.WriteStartElement(new Drawing.Charts.MinorTickMark(), attributes);
            ow.WriteEndElement();

            attributes = new List<OpenXmlAttribute>();
            attributes.Add(new OpenXmlAttribute("val", null, "nextTo"));
            ow.WriteStartElement(new Drawing.Charts.TickLabelPosition(), attributes);
            ow.WriteEndElement();

            // Tick-label text properties reuse the style object built above.
            displayStyleObj.ConstructTextProperties(ow, null);

            attributes = new List<OpenXmlAttribute>();
            attributes.Add(new OpenXmlAttribute("val", null, crossAx));
            // crossAx must name the value axis id of the same group: 2 for primary, 22 for
            // secondary.
            ow.WriteStartElement(new Drawing.Charts.CrossingAxis(), attributes);
            ow.WriteEndElement();

            attributes = new List<OpenXmlAttribute>();

            // Secondary axes cross at autoZero. A primary axis crosses at max when reversed,
            // otherwise at the fixed crossesAt value -999999. The two branches write different
            // elements, crosses and crossesAt.
            if (isSecondary)
            {
                attributes = new List<OpenXmlAttribute>();
                attributes.Add(new OpenXmlAttribute("val", null, "autoZero"));
                ow.WriteStartElement(new Drawing.Charts.Crosses(), attributes);
                ow.WriteEndElement();
            }
            else
            {
                if (xAxisObj.IsReverseScale)
                {
                    attributes.Add(new OpenXmlAttribute("val", null, "max"));
                    ow.WriteStartElement(new Drawing.Charts.Crosses(), attributes);
                    ow.WriteEndElement();
                }
                else
                {
                    attributes.Add(new OpenXmlAttribute("val", null, "-999999"));
                    ow.WriteStartElement(new Drawing.Charts.CrossesAt(), attributes);
                    ow.WriteEndElement();
                }
            }

            // Closes the catAx element opened above.
            ow.WriteEndElement();

        }
    }
}
