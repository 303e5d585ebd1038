/*
 * Narrows the SA_HPE4443A driver to this model by overriding its frequency range limits, maximum
 * reference level and header text, while every other member comes from SA_HPE4443A.
 */
namespace RALNOZA.TILib.SpectrumAnalyzer
{
    public class SA_HPE4440A : SA_HPE4443A
    {
        public override double MinFreqRange
        {
            get { return 0.000003; }
        }
        
        public override double MaxFreqRange
        {
            get { return 26500; }
        }

        public override double MaxRefLevel
        {
            get { return 30; }
        }

        public override string Header
        {
            get
            {
                return "SA_HPE4440A: ";
            }
        }

        private int numberOfTest=1;
    }
}
