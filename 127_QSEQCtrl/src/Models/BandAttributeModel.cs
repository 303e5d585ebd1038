/*
 * Carries one band's settings, each value nullable so a field can stay unset instead of taking a
 * default.
 */
using QSEQ_TestRecord_Schema;

namespace QSEQCtrl.Models
{
    public class BandAttributeModel
    {
        public decimal? Number { set; get; }

        public SubBand? SubBand { set; get; }

        public ULBWClass? UlBwClass { set; get; }

        public DLBWClass? DlBwClass { set; get; }

        public string RxChains { set; get; }
    }
}
