// Stand-in for NI-RFSG's .NET interop class NationalInstruments.ModularInstruments.Interop.niRFSG
// (the members niRFSGWrapper calls by name). Each resource name is one generator that keeps the
// frequency and power level set on it, whether its output is enabled and whether it generates;
// every session opened on the same resource name sees the same generator.
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace NationalInstruments.ModularInstruments.Interop
{
    public enum niRFSGProperties
    {
        Frequency = 1250001,
        PowerLevel = 1250002
    }

    public class niRFSG : IDisposable
    {
        private class Generator
        {
            public readonly Dictionary<niRFSGProperties, double> Doubles = new Dictionary<niRFSGProperties, double>();
            public bool OutputEnabled;
            public bool Generating;
        }

        private static readonly Dictionary<string, Generator> generators = new Dictionary<string, Generator>();
        private readonly Generator generator;
        private readonly GCHandle self;

        public niRFSG(string resourceName, bool idQuery, bool reset)
        {
            lock (generators)
            {
                if (reset || !generators.TryGetValue(resourceName, out generator))
                {
                    generator = new Generator();
                    generators[resourceName] = generator;
                }
            }
            self = GCHandle.Alloc(this, GCHandleType.Weak);
        }

        public HandleRef Handle
        {
            get { return new HandleRef(this, GCHandle.ToIntPtr(self)); }
        }

        public int ConfigureOutputEnabled(bool outputEnabled)
        {
            generator.OutputEnabled = outputEnabled;
            return 0;
        }

        public int Initiate()
        {
            generator.Generating = true;
            return 0;
        }

        public int Abort()
        {
            generator.Generating = false;
            return 0;
        }

        public int ClearAllArbWaveforms()
        {
            return 0;
        }

        public void SetDouble(niRFSGProperties propertyId, double value)
        {
            generator.Doubles[propertyId] = value;
        }

        public double GetDouble(niRFSGProperties propertyId)
        {
            double value;
            if (!generator.Doubles.TryGetValue(propertyId, out value))
            {
                throw new InvalidOperationException(propertyId + " has not been set.");
            }
            return value;
        }

        public void Dispose()
        {
            if (self.IsAllocated) self.Free();
        }

        /// <summary>
        /// The frequency (Hz) and level (dBm) of every generator whose output is enabled and that
        /// generates: what an analyzer cabled to the chassis sees at its input.
        /// </summary>
        internal static List<KeyValuePair<double, double>> Tones()
        {
            var tones = new List<KeyValuePair<double, double>>();
            lock (generators)
            {
                foreach (Generator g in generators.Values)
                {
                    double frequency, level;
                    if (g.OutputEnabled && g.Generating && g.Doubles.TryGetValue(niRFSGProperties.Frequency, out frequency)
                        && g.Doubles.TryGetValue(niRFSGProperties.PowerLevel, out level))
                    {
                        tones.Add(new KeyValuePair<double, double>(frequency, level));
                    }
                }
            }
            return tones;
        }
    }
}
