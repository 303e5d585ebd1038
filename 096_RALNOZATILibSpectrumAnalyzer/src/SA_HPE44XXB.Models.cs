
/*
 * Seven analyzer model classes, each deriving from SA_HPE44XXB and differing only in the constants
 * their overrides return: an upper and a lower frequency limit in MHz, a maximum reference level,
 * and a header string. Each constructor only calls the base constructor, so any setup lives in
 * SA_HPE44XXB, and code holding a base reference reads these limits through the overridden
 * properties. Every model uses a reference level of 55, and all but SA_HPE4402B use a 0.009 MHz
 * lower limit. The upper limit is what mostly sets them apart, ranging from 1500 MHz to 26500 MHz.
 */
namespace RALNOZA.TILib.SpectrumAnalyzer
{
    /// <summary>
    /// This is the only model here whose lower limit is 0.006 MHz rather than 0.009 MHz; its 3000
    /// MHz upper limit matches SA_HPE4403B.
    /// </summary>
    public class SA_HPE4402B:SA_HPE44XXB
    {
        public override double MaxFreqRange
        {
            get
            {
                return 3000; //in MHz
            }
        }
        public override double MinFreqRange
        {
            get
            {
                // A value of 0.006 MHz is 6 kHz, below the 9 kHz lower limit used by the other six
                // models.
                return .006; //in MHz
            }
        }
        public override double MaxRefLevel
        {
            get
            {
                // Every model in this file returns the same value, 55, and the code gives no unit
                // for it.
                return 55;
            }
        }
        public override string Header
        {
            get
            {
                return "SA_HPE4402B: ";
            }
        }

        /// <summary>
        /// The constructor adds no setup of its own, so construction is left entirely to
        /// SA_HPE44XXB.
        /// </summary>
        public SA_HPE4402B()
            : base()
        {
        }
    }

    /// <summary>
    /// This model's limits are the same as SA_HPE4402B's except for the 0.009 MHz lower limit.
    /// </summary>
    public class SA_HPE4403B : SA_HPE44XXB
    {
        public override double MaxFreqRange
        {
            get
            {
                return 3000; //in MHz
            }
        }
        public override double MinFreqRange
        {
            get
            {
                return .009; //in MHz
            }
        }
        public override double MaxRefLevel
        {
            get
            {
                return 55;
            }
        }
        public override string Header
        {
            get
            {
                return "SA_HPE4403B: ";
            }
        }

        public SA_HPE4403B()
            : base()
        {
        }
    }

    /// <summary>
    /// The upper limit rises to 6700 MHz, which is 6.7 GHz; the other values match SA_HPE4403B.
    /// </summary>
    public class SA_HPE4404B : SA_HPE44XXB
    {
        public override double MaxFreqRange
        {
            get
            {
                return 6700; //in MHz
            }
        }
        public override double MinFreqRange
        {
            get
            {
                return .009; //in MHz
            }
        }
        public override double MaxRefLevel
        {
            get
            {
                return 55;
            }
        }
        public override string Header
        {
            get
            {
                return "SA_HPE4404B: ";
            }
        }

        public SA_HPE4404B()
            : base()
        {
        }
    }

    /// <summary>
    /// The upper limit here is 13200 MHz, or 13.2 GHz.
    /// </summary>
    public class SA_HPE4405B : SA_HPE44XXB
    {
        public override double MaxFreqRange
        {
            get
            {
                return 13200; //in MHz
            }
        }
        public override double MinFreqRange
        {
            get
            {
                return .009; //in MHz
            }
        }
        public override double MaxRefLevel
        {
            get
            {
                return 55;
            }
        }
        public override string Header
        {
            get
            {
                return "SA_HPE4405B: ";
            }
        }

        public SA_HPE4405B()
            : base()
        {
        }
    }

    /// <summary>
    /// The upper limit is 26500 MHz, or 26.5 GHz, the highest in this file, and it is shared with
    /// SA_HPE4408B.
    /// </summary>
    public class SA_HPE4407B : SA_HPE44XXB
    {
        public override double MaxFreqRange
        {
            get
            {
                return 26500; //in MHz
            }
        }
        public override double MinFreqRange
        {
            get
            {
                return .009; //in MHz
            }
        }
        public override double MaxRefLevel
        {
            get
            {
                return 55;
            }
        }
        public override string Header
        {
            get
            {
                return "SA_HPE4407B: ";
            }
        }

        public SA_HPE4407B()
            : base()
        {
        }
    }

    /// <summary>
    /// This model returns exactly the same limits as SA_HPE4407B, so only the Header string tells
    /// the two apart.
    /// </summary>
    public class SA_HPE4408B : SA_HPE44XXB
    {
        public override double MaxFreqRange
        {
            get
            {
                return 26500; //in MHz
            }
        }
        public override double MinFreqRange
        {
            get
            {
                return .009; //in MHz
            }
        }
        public override double MaxRefLevel
        {
            get
            {
                return 55;
            }
        }
        public override string Header
        {
            get
            {
                return "SA_HPE4408B: ";
            }
        }

        public SA_HPE4408B()
            : base()
        {
        }
    }

    /// <summary>
    /// At 1500 MHz this model has the lowest upper limit in the group, half that of SA_HPE4402B and
    /// SA_HPE4403B.
    /// </summary>
    public class SA_HPE4411B : SA_HPE44XXB
    {
        public override double MaxFreqRange
        {
            get
            {
                return 1500; //in MHz
            }
        }
        public override double MinFreqRange
        {
            get
            {
                return .009; //in MHz
            }
        }
        public override double MaxRefLevel
        {
            get
            {
                return 55;
            }
        }
        public override string Header
        {
            get
            {
                return "SA_HPE4411B: ";
            }
        }

        public SA_HPE4411B()
            : base()
        {
        }
    }
}
