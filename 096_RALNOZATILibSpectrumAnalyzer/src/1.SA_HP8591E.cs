/*
 * Specializes the shared HP859XX analyzer with fixed limits for this model: frequency range 0.009
 * to 1800 and reference level up to 55.
 */
namespace RALNOZA.TILib.SpectrumAnalyzer {
    public class SA_HP8591E : SA_HP859XX {
        public override double MaxFreqRange { get { return 1800; } }
        public override double MinFreqRange { get { return 0.009; } }
		public override double MaxRefLevel { get { return 55; } }

		public override string Header { get { return "SA_HP8591E: "; } }
		
		public SA_HP8591E() : base() { }
    }
}
