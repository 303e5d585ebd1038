// Stand-in for the waveform player (AWG) of Agilent's N4010A WLAN test library
// (Agilent.N4010.WLanTest.AWG) and its sequence file (Agilent.N4010.WLanTest.Utility.SequenceFile):
// segments loaded from files on the PC, played at a level and the instrument's frequency as an
// 802.11b (DSSS), 802.11a (OFDM) or custom-rate (11n) signal, or as a sequence of segments that
// plays its repeats once triggered and then stops.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace Agilent.N4010.WLanTest
{
    internal enum Modulation { Dsss, Ofdm, Ht }
}

namespace Agilent.N4010.WLanTest.AWG
{
    public class WaveformPlayer
    {
        /// <summary>Sample rate of the 802.11a and 802.11b play modes; a sample is 16-bit I and Q.</summary>
        private const double StandardSampleRate = 40e6;
        private const int BytesPerSample = 4;

        private readonly Instrument instrument;
        private readonly Dictionary<string, long> segments = new Dictionary<string, long>(StringComparer.OrdinalIgnoreCase);
        private readonly Dictionary<string, List<KeyValuePair<string, int>>> sequences = new Dictionary<string, List<KeyValuePair<string, int>>>(StringComparer.OrdinalIgnoreCase);
        private string selectedSequence;
        private double sampleRate;
        private DateTime sequenceEnd;
        private bool continuous;

        internal WaveformPlayer(Instrument instrument)
        {
            this.instrument = instrument;
        }

        internal Modulation Modulation { get; private set; }
        internal double Level { get; private set; }
        internal double Frequency { get; private set; }
        /// <summary>Length (s) of the segment played, or of the sequence's first segment.</summary>
        internal double SegmentSeconds { get; private set; }

        /// <summary>Peak-to-average ratio of the signal (dB): CCK bursts 3 dB, OFDM 10 dB.</summary>
        internal double CrestFactorDb { get { return this.Modulation == Modulation.Dsss ? 3 : 10; } }

        public string[] LoadedSegments { get { return this.segments.Keys.ToArray(); } }

        public bool SequencePlaying { get { return this.selectedSequence != null && !this.continuous && DateTime.Now < this.sequenceEnd; } }

        public bool SourceActive { get { return this.continuous || this.SequencePlaying; } }

        public void LoadSegment(string pcFileName, string segmentName)
        {
            using (FileStream file = File.OpenRead(pcFileName))
            {
                this.segments[segmentName] = file.Length;
            }
        }

        public void PlayA(string segmentName, double power, double frequencyOffset) { this.Play(segmentName, power, frequencyOffset, Modulation.Ofdm, StandardSampleRate); }
        public void PlayB(string segmentName, double power, double frequencyOffset) { this.Play(segmentName, power, frequencyOffset, Modulation.Dsss, StandardSampleRate); }
        public void PlayCustom(string segmentName, double power, double frequencyOffset, int sampleRate) { this.Play(segmentName, power, frequencyOffset, Modulation.Ht, sampleRate); }

        private void Play(string segmentName, double power, double frequencyOffset, Modulation modulation, double rate)
        {
            if (!this.segments.ContainsKey(segmentName))
            {
                throw new InvalidOperationException("Segment not loaded: " + segmentName);
            }
            this.Set(power, frequencyOffset, modulation, rate);
            this.SegmentSeconds = this.segments[segmentName] / BytesPerSample / rate;
            this.selectedSequence = null;
            this.continuous = true;
        }

        private void Set(double power, double frequencyOffset, Modulation modulation, double rate)
        {
            this.Level = power;
            this.Frequency = this.instrument.Frequency + frequencyOffset;
            this.Modulation = modulation;
            this.sampleRate = rate;
        }

        public void Stop()
        {
            this.continuous = false;
            this.sequenceEnd = DateTime.MinValue;
        }

        public void LoadSequence(string pcFileName, string sequenceName)
        {
            var entries = new List<KeyValuePair<string, int>>();
            foreach (string line in File.ReadAllLines(pcFileName).Where(l => l.Trim().Length > 0))
            {
                string[] parts = line.Split(',');
                if (!this.segments.ContainsKey(parts[0]))
                {
                    throw new InvalidOperationException("Sequence " + sequenceName + " names a segment not loaded: " + parts[0]);
                }
                entries.Add(new KeyValuePair<string, int>(parts[0], int.Parse(parts[1])));
            }
            this.sequences[sequenceName] = entries;
        }

        public void DeleteSequence(string sequenceName)
        {
            if (!this.sequences.Remove(sequenceName))
            {
                throw new InvalidOperationException("No sequence " + sequenceName);
            }
        }

        public void SelectSequenceA(string sequenceName, double power, double frequencyOffset) { this.Select(sequenceName, power, frequencyOffset, Modulation.Ofdm, StandardSampleRate); }
        public void SelectSequenceB(string sequenceName, double power, double frequencyOffset) { this.Select(sequenceName, power, frequencyOffset, Modulation.Dsss, StandardSampleRate); }
        public void SelectSequenceCustom(string sequenceName, double power, double frequencyOffset, int sampleRate) { this.Select(sequenceName, power, frequencyOffset, Modulation.Ht, sampleRate); }

        private void Select(string sequenceName, double power, double frequencyOffset, Modulation modulation, double rate)
        {
            if (!this.sequences.ContainsKey(sequenceName))
            {
                throw new InvalidOperationException("No sequence " + sequenceName);
            }
            this.Stop();
            this.Set(power, frequencyOffset, modulation, rate);
            this.SegmentSeconds = this.segments[this.sequences[sequenceName][0].Key] / BytesPerSample / rate;
            this.selectedSequence = sequenceName;
        }

        /// <summary>Plays the selected sequence once: each segment its repeat count of times.</summary>
        public void TriggerSequence()
        {
            if (this.selectedSequence == null)
            {
                throw new InvalidOperationException("No sequence selected");
            }
            double seconds = this.sequences[this.selectedSequence].Sum(e => e.Value * (double)this.segments[e.Key] / BytesPerSample / this.sampleRate);
            this.sequenceEnd = DateTime.Now.AddSeconds(seconds);
        }
    }
}

namespace Agilent.N4010.WLanTest.Utility
{
    /// <summary>A sequence of segments, each repeated a number of times, saved as a file the player loads.</summary>
    public class SequenceFile
    {
        private readonly System.Text.StringBuilder lines = new System.Text.StringBuilder();

        public void AddSegment(string segmentName, int repeatCount)
        {
            this.lines.AppendLine(segmentName + "," + repeatCount);
        }

        public void Save(string fileName)
        {
            System.IO.File.WriteAllText(fileName, this.lines.ToString());
        }
    }
}
