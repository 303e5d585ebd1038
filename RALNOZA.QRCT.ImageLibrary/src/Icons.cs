// Stands in for the QRCT image library (RALNOZA.QRCT.ImageLibrary.Icons), which no part holds:
// each icon is an empty UserControl of the size the caller sets.
using System.Windows.Controls;

namespace RALNOZA.QRCT.ImageLibrary.Icons
{
    public class FileOutputText : UserControl { }

    public class FileText : UserControl { }

    public class FolderClosed : UserControl { }

    public class FolderOpen : UserControl { }

    public class GPIO : UserControl { }

    public class Grid : UserControl { }

    public class LegacyNVItem : UserControl { }

    public class OrganicTree : UserControl { }

    public class QSeqQRCT : UserControl { }

    public class QSeqQSPR : UserControl { }

    public class RFC : UserControl { }

    public class VariantNVItem : UserControl { }

    public class NVFileCutOut : UserControl { }

    public class VariantTypeView : UserControl { }

    public class LTETiming : UserControl { }

    public class AntennaModule : UserControl { }

    public class ArrowDown : UserControl { }

    public class ArrowRight : UserControl { }

    public class Merge : UserControl { }

    public class Code : UserControl { }

    public class CustomAPI : UserControl { }

    public class Filter : UserControl { }

    public class FilterOpen : UserControl { }

    public class GraphView : UserControl { }

    public class Play : UserControl { }

    public class Stop : UserControl { }

}
