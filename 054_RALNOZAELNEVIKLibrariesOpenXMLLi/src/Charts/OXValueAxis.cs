using System.Collections.Generic;
using DocumentFormat.OpenXml;
using DocumentFormat.OpenXml.Drawing.Charts;
using Draw = DocumentFormat.OpenXml.Drawing;

namespace RALNOZA.ELNEVIK.Libraries.OpenXMLLibrary.Charts
{
    /// <summary>
    /// This writes a value axis element, one per primary or secondary axis, with child elements in
    /// schema order.
    /// </summary>
    public class OXValueAxis:OXAxis
    {
        /// <summary>
        /// gets  or sets Id of the Axis this value axis crossesat.
        /// </summary>
        public int AxisCrossesAtId
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the Worksheet refereence of the value axis
        /// </summary>
        public string ValueAxisDataSource
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the major unit value
        /// </summary>
        public string ValAxisMajorUnit
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the minor unit value
        /// </summary>
        public string ValAxisMinorUnit
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or Sets the Primary Value Axis Title
        /// </summary>
        public string PrimaryYAxisTitle
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the Secondary value axis title
        /// </summary>
        public string SecondaryYAxisTitle
        {
            get;
            set;
        }
        /// <summary>
        /// Gets or sets whether min value should be considered for the axis
        /// </summary>
        public bool IsMinApply
        {
            get;
            set;
        }
        /// <summary>
        /// Gets or sets whether max value should be considered for the axis
        /// </summary>
        public bool IsMaxApply
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets whether to draw the Axis line as Logrithamic 
        /// </summary>
        public bool IsLogScale
        {
            get;
            set;
        }


        /// <summary>
        /// To update Logrithamic scale unit values like base 2 and base 3.
        /// </summary>
        public string LogScaleUnit
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets whether to draw the Axis line as reverse order or not
        /// </summary>
        public bool IsReverseScale
        {
            get;
            set;
        }
        /// <summary>
        /// Gets or sets whether to hide the axis line. Can be used for custom representation of axis lines.
        /// </summary>
        public bool IsDelete
        {
            get;
            set;
        }

        /// <summary>
        /// Constructs the Y-Axis XML
        /// </summary>
        /// <param name="ow">Open XMLWriter Instance</param>
        /// <param name="isSecondary">Whether the element to be constructed for secondary axis</param>
        internal void ConstructYAxis(OpenXmlWriter ow, OXValueAxis yAxisObj, bool isSecondary)
        {
            // The child elements below follow the required sequence; moving any of them produces
            // an invalid chart part.
            List<OpenXmlAttribute> attributeList = new List<OpenXmlAttribute>();

            ow.WriteStartElement(new ValueAxis());
            attributeList = new List<OpenXmlAttribute>();
            attributeList.Add(new OpenXmlAttribute("val", null, yAxisObj.AxisId.ToString()));
            ow.WriteStartElement(new AxisId(), attributeList);
            ow.WriteEndElement();
            ow.WriteStartElement(new Scaling());
            if (yAxisObj.IsLogScale)
            {
                //Valid Log Scale base units are betwwen 2 and 1000
                if (string.IsNullOrEmpty(yAxisObj.LogScaleUnit))
                {
                    // This writes the default of 10 back onto the axis object, so it stays set
                    // after the call.
                    yAxisObj.LogScaleUnit = "10";
                }
                attributeList = new List<OpenXmlAttribute>();
                attributeList.Add(new OpenXmlAttribute("val", null, yAxisObj.LogScaleUnit));
                ow.WriteStartElement(new LogBase(), attributeList);
                ow.WriteEndElement();
            }

            attributeList = new List<OpenXmlAttribute>();
            // maxMin draws the axis reversed, and minMax is the normal direction.
            if (yAxisObj.IsReverseScale)
                attributeList.Add(new OpenXmlAttribute("val", null, "maxMin"));
            else
                attributeList.Add(new OpenXmlAttribute("val", null, "minMax"));

            ow.WriteStartElement(new Orientation(),attributeList);
            ow.WriteEndElement();

            // Max is written before min, as the scaling schema requires. Each bound needs both its
            // flag and a non-empty value.
            if (yAxisObj.IsMaxApply && !string.IsNullOrEmpty(yAxisObj.MaxAxisValue))
            {
                attributeList = new List<OpenXmlAttribute>();
                attributeList.Add(new OpenXmlAttribute("val", null, yAxisObj.MaxAxisValue));
                ow.WriteStartElement(new MaxAxisValue(), attributeList);
                ow.WriteEndElement();
            }

            if (yAxisObj.IsMinApply && !string.IsNullOrEmpty(yAxisObj.MinAxisValue))
            {
                attributeList = new List<OpenXmlAttribute>();
                attributeList.Add(new OpenXmlAttribute("val", null, yAxisObj.MinAxisValue));
                ow.WriteStartElement(new MinAxisValue(), attributeList);
                ow.WriteEndElement();
            }

            ow.WriteEndElement();

            attributeList = new List<OpenXmlAttribute>();
            attributeList.Add(new OpenXmlAttribute("val", null, yAxisObj.IsDelete? "1":"0"));
            ow.WriteStartElement(new Delete(),attributeList);//Setting as Delete makes the element invisible.
            ow.WriteEndElement();


            attributeList = new List<OpenXmlAttribute>();
            attributeList.Add(new OpenXmlAttribute("val", null, yAxisObj.AxisPosition.ToString()));
            ow.WriteStartElement(new AxisPosition(), attributeList);
            ow.WriteEndElement();

            // Only the primary axis gets light grey major gridlines, which keeps a secondary axis
            // from drawing a second set over the same plot.
            if(!isSecondary)
            {
            ow.WriteStartElement(new MajorGridlines());
                ow.WriteStartElement(new ChartShapeProperties());

                ow.WriteStartElement(new Draw.Outline());
                ow.WriteStartElement(new Draw.SolidFill());
                attributeList = new List<OpenXmlAttribute>();
                attributeList.Add(new OpenXmlAttribute("val", null, "C0C0C0"));
                ow.WriteStartElement(new Draw.RgbColorModelHex(), attributeList);
                ow.WriteEndElement();
                ow.WriteEndElement();

                attributeList = new List<OpenXmlAttribute>();
                attributeList.Add(new OpenXmlAttribute("val", null, "solid"));
                ow.WriteStartElement(new Draw.PresetDash(), attributeList);
                ow.WriteEndElement();

                ow.WriteEndElement();

                ow.WriteEndElement();

            ow.WriteEndElement();
            }

            OXTitle YAxisTitle = new OXTitle();
            // FontSize is in hundredths of a point, so 900 is 9 pt. The same style is reused for
            // the tick label text below.
            DisplayStyle.OXDisplayStyleProperties valueAxisStyleProp = new DisplayStyle.OXDisplayStyleProperties() { OXObjectFont = new DisplayStyle.OXFont() { FontSize = 900, IsBold = false } };
            if (isSecondary)
            {
                YAxisTitle.ConstructTitle(ow, valueAxisStyleProp, yAxisObj.SecondaryYAxisTitle);
            }
            else
            {
                YAxisTitle.ConstructTitle(ow, valueAxisStyleProp, yAxisObj.PrimaryYAxisTitle);
            }

            attributeList = new List<OpenXmlAttribute>();
            attributeList.Add(new OpenXmlAttribute("formatCode", null, "0.00"));
            // With sourceLinked set, the format follows the source cells, and 0.00 applies only
            // when no format can be taken from them.
            attributeList.Add(new OpenXmlAttribute("sourceLinked", null, "1"));
            ow.WriteStartElement(new NumberingFormat(), attributeList);
            ow.WriteEndElement();

            attributeList = new List<OpenXmlAttribute>();
            attributeList.Add(new OpenXmlAttribute("val", null, "out"));
            ow.WriteStartElement(new MajorTickMark(), attributeList);
            ow.WriteEndElement();

            attributeList = new List<OpenXmlAttribute>();
            attributeList.Add(new OpenXmlAttribute("val", null, "none"));
            ow.WriteStartElement(new MinorTickMark(), attributeList);
            ow.WriteEndElement();

            attributeList = new List<OpenXmlAttribute>();
            attributeList.Add(new OpenXmlAttribute("val", null, "nextTo"));
            ow.WriteStartElement(new TickLabelPosition(), attributeList);
            ow.WriteEndElement();

            valueAxisStyleProp.ConstructTextProperties(ow, null);

            attributeList = new List<OpenXmlAttribute>();
            // This must match the AxisId of the other axis, or the two axes are not paired.
            attributeList.Add(new OpenXmlAttribute("val", null, yAxisObj.AxisCrossesAtId.ToString()));
            ow.WriteStartElement(new CrossingAxis(), attributeList);
            ow.WriteEndElement();
           
            // A CrossesAt of zero means crosses is used instead; it is never written as an
            // explicit value. The secondary axis crosses at the maximum so it sits on the opposite
            // side.
            if(yAxisObj.CrossesAt==0)
            {
                if(isSecondary)
                {
                    attributeList = new List<OpenXmlAttribute>();
                    attributeList.Add(new OpenXmlAttribute("val", null, "max"));
                    ow.WriteStartElement(new Crosses(),attributeList);
                    ow.WriteEndElement();
                }
                else
                {
                    attributeList = new List<OpenXmlAttribute>();
                    attributeList.Add(new OpenXmlAttribute("val", null, "autoZero"));
                    ow.WriteStartElement(new Crosses(), attributeList);
                    ow.WriteEndElement();
                }
            }
            else
            {
                attributeList = new List<OpenXmlAttribute>();
                attributeList.Add(new OpenXmlAttribute("val", null, yAxisObj.CrossesAt.ToString()));
                ow.WriteStartElement(new CrossesAt(), attributeList);
                ow.WriteEndElement();
            }

            attributeList = new List<OpenXmlAttribute>();
            attributeList.Add(new OpenXmlAttribute("val", null, yAxisObj.CrossBetween.ToString()));
            ow.WriteStartElement(new CrossBetween(), attributeList);
            ow.WriteEndElement();

            // The minor unit is never written, even when ValAxisMinorUnit is set.
            if (!string.IsNullOrEmpty(yAxisObj.ValAxisMajorUnit))
            {
                attributeList = new List<OpenXmlAttribute>();
                attributeList.Add(new OpenXmlAttribute("val", null, yAxisObj.ValAxisMajorUnit));
                ow.WriteStartElement(new MajorUnit(), attributeList);
                ow.WriteEndElement();
            }
            ow.WriteEndElement();

        }
    }
}
