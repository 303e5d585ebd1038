using System.Collections.Generic;
using DocumentFormat.OpenXml;
using DocumentFormat.OpenXml.Drawing.Charts;

namespace RALNOZA.ELNEVIK.Libraries.OpenXMLLibrary.Charts
{
      /// <summary>
      /// This writes a chart title whose text and style come from the arguments, not from TitleText
      /// or TitleStyleProperties.
      /// </summary>
      public class OXTitle
      {
          /// <summary>
          /// Get or sets Title Text
          /// </summary>
          public string TitleText
          {
              get;
              set;
          }

          /// <summary>
          /// Gets or sets the style properties for the Title
          /// </summary>
          public DisplayStyle.OXDisplayStyleProperties TitleStyleProperties
          {
              get;
              set;
          }

          /// <summary>
          /// Constructs the Chart Title XML
          /// </summary>
          /// <param name="ow">Open XMLWriter Instance</param>
          internal void ConstructTitle(OpenXmlWriter ow,DisplayStyle.OXDisplayStyleProperties dispProp,string dispText)
          {
            
              List<OpenXmlAttribute> attributeList = new List<OpenXmlAttribute>();
              ow.WriteStartElement(new Title());
              // Text properties go first, then the overlay flag, in the order the schema requires.
              dispProp.ConstructChartTextProperties(ow,dispProp, dispText);
              attributeList = new List<OpenXmlAttribute>();
              // An overlay of 0 keeps the title out of the plot area instead of drawn over it.
              attributeList.Add(new OpenXmlAttribute("val", null, "0"));
              ow.WriteStartElement(new Overlay(),attributeList);
              ow.WriteEndElement();
              ow.WriteEndElement();
          }
        
    
      }
}
