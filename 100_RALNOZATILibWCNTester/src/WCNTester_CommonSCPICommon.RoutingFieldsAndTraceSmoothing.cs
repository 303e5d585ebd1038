/*
 * Provides default values for routing and instrument-setup fields, along with in-place smoothing
 * filters and a threshold peak finder for amplitude traces. Each smoothing routine checks its
 * input, repeats one in-place pass the requested number of times, and holds finished results back
 * for a few samples, so every window in a pass reads only values from the start of that pass.
 * Errors are traced when _scpiTraceEnabled is set and then thrown as WCNCustomException. The peak
 * finder maps each sample index linearly onto the start-to-stop frequency span and appends one
 * MarkerPeaks entry per detected peak to a list owned by the caller.
 */
using System;
using System.Diagnostics;

namespace RALNOZA.TILib.WCNTester{
    public partial class WCNTester_CommonSCPICommon : RALNOZA.TILib.Instrument.StreamInstrument
    {
        protected bool _cmw100 = true;

        /// <summary>
        /// Fixed sizes: three index slots here, and eight entries in each of the mask arrays below.
        /// </summary>
        protected int[] _cmwVsgIndices      = new int[3];
        protected int[] _cmwVsgPortMask1    = new int[8];
        protected int[] _cmwVsgPortMask2    = new int[8];
        protected int[] _cmwVsgPortMask3    = new int[8];

        protected int[] _cmwVsaIndices      = new int[3];
        protected int[] _cmwVsaPortMask1    = new int[8];
        protected int[] _cmwVsaPortMask2    = new int[8];
        protected int[] _cmwVsaPortMask3    = new int[8];

        /// <summary>
        /// Starts as an empty array and empty strings, so anything reading these before they are
        /// set sees no entries.
        /// </summary>
        protected int[] _scpiDutIndexes     = new int[0];
        protected string _scpiDutIndexesList    = "";
        protected string _scpiDutIndexList      = "";
        protected string _scpiDutIndex          = "";

        protected string _scpiPmas           = "";
        protected string _scpiPmask          = "";

        /// <summary>
        /// Both masks default to 1.
        /// </summary>
        protected uint _scpiDutPortMaskForVsa    = 1;
        protected uint _scpiDutPortMaskForVsg    = 1;

        protected string _scpiExternalRoutingConfigFile         = "";

        /// <summary>
        /// Defaults are 10 and -20; no code in this file reads either value.
        /// </summary>
        protected double _vsaRefLevelHeadspaceDbr               = 10;
        protected double _vsaTriggerLevelMaxDbm                 = -20;

//##################################################################################################
        protected void TraceLowerEnvelope5PointSmoothing(ref double[] traceDataAmplitude, int numberOfSmoothingIterations = 1){
            // Raises local dips toward a straight line drawn between neighbouring points, so the
            // trace follows its lower envelope. Every value a pass writes is at least the value
            // that point held when the pass began. Checks run in this order: null or empty, fewer
            // than 5 points, then fewer than 1 iteration.
            if(traceDataAmplitude == null || traceDataAmplitude.Length == 0){
                if(_scpiTraceEnabled) Trace.WriteLineIf(WCNTester_CommonSCPICommon._scpiTraceSwitch.TraceError, string.Format("[SCPI] TraceLowerEnvelope5PointSmoothing() failed: NO trace data"));
                throw new WCNCustomException(string.Format("TraceLowerEnvelope5PointSmoothing() failed: NO trace data"));
            }

            if(traceDataAmplitude.Length < 5){
                if(_scpiTraceEnabled) Trace.WriteLineIf(WCNTester_CommonSCPICommon._scpiTraceSwitch.TraceError, string.Format("[SCPI] TraceLowerEnvelope5PointSmoothing() failed: trace array size ({0}) < 5 points", traceDataAmplitude.Length));
                throw new WCNCustomException(string.Format("TraceLowerEnvelope5PointSmoothing() failed: trace array size ({0}) < 5 points", traceDataAmplitude.Length));
            }

            if(numberOfSmoothingIterations < 1){
                if(_scpiTraceEnabled) Trace.WriteLineIf(WCNTester_CommonSCPICommon._scpiTraceSwitch.TraceError, string.Format("[SCPI] TraceLowerEnvelope5PointSmoothing() failed: smoothing iterations ({0}) < 1", numberOfSmoothingIterations));
                throw new WCNCustomException(string.Format("TraceLowerEnvelope5PointSmoothing() failed: smoothing iterations ({0}) < 1", numberOfSmoothingIterations));
            }

            int N = traceDataAmplitude.Length;

            int      i, i0, i1, i2, i3, i4;
            // The main loop moves in steps of 3 through 5-point windows, and r is how many end
            // points it does not reach. For example, N=10 gives r=8%3=2, so indices 7 and 8 need
            // the separate tail results y0Last and y1Last.
            int      r = (N - 2) % 3;
            double   t;
            double   y0a, y0b;
            double   x0, x1;
            // These hold the tail results, computed from values at the start of the pass, until
            // the main loop has finished.
            double   y0Last = 0, y1Last = 0;

            for(int j=0; j<numberOfSmoothingIterations; j++){
                // Taken before any write in this pass. Index 0 becomes the larger of the first two
                // points, and index N-1 becomes the larger of the last two.
                x0 = Math.Max(traceDataAmplitude[0],        traceDataAmplitude[1]);
                x1 = Math.Max(traceDataAmplitude[N-2],      traceDataAmplitude[N-1]);

    //Duplicate the trace data S(i) and S(i-1); Otherwise the smoothing becomes circular
                if(r != 0){
                    // This runs before the main loop because that loop overwrites points in place.
                    // Here the last five points still hold their values from the start of the
                    // pass. It uses the same four cases as the main loop.
                    i0 = N - 5;
                    i1 = N - 4;
                    i2 = N - 3;
                    i3 = N - 2;
                    i4 = N - 1;

                    t = (traceDataAmplitude[i0] < traceDataAmplitude[i4]) ? traceDataAmplitude[i0] : traceDataAmplitude[i4];
                    if(traceDataAmplitude[i1] < t && traceDataAmplitude[i2] < t && traceDataAmplitude[i3] < t){
    //                  Smooth S(i) if it is a local minimum
                        t = (traceDataAmplitude[i0] + traceDataAmplitude[i4] + traceDataAmplitude[i4] + traceDataAmplitude[i4]) * 0.25;      //( (y0i[i0]) + (y0i[i4]) + (y0i[i4]) + (y0i[i4]) ) / 4;
                        // y0Last is the result for N-2. It is used for both r=1 and r=2.
                        y0Last = (t > traceDataAmplitude[i3]) ? t : traceDataAmplitude[i3];
                        if(r == 2){
    //                      Smooth S(i-1) if it is a local minimum
                            t = (traceDataAmplitude[i0] + traceDataAmplitude[i4]) * 0.5;        //( (y0i[i0]) + (y0i[i4]) ) / 2;
                            // y1Last is the result for N-3. It is only written back when r=2.
                            y1Last = (t > traceDataAmplitude[i2]) ? t : traceDataAmplitude[i2];
                        }
                    }else{
    //                  Do not smooth S(i) if it is not a local minimum
    //                  Do       smooth S(i-1) if it is a local minimum
                        if(traceDataAmplitude[i1] < traceDataAmplitude[i2] && traceDataAmplitude[i2] > traceDataAmplitude[i3]){
                            t = (traceDataAmplitude[i2] + traceDataAmplitude[i4]) * 0.5;    //( (y0i[i2]) + (y0i[i4]) ) / 2;
                            y0Last = (t > traceDataAmplitude[i3]) ? t : traceDataAmplitude[i3];
                            if(r == 2){
                                y1Last = traceDataAmplitude[i2];
                            }
                        }else{
    //                      Do not smooth S(i-1) if it is not a local minimum
                            if(traceDataAmplitude[i1] < traceDataAmplitude[i3]){
                                y0Last = traceDataAmplitude[i3];
                                if(r == 2){
    //                              if it is still a local minimum
                                    if(traceDataAmplitude[i1] > traceDataAmplitude[i0]){
                                        t = (traceDataAmplitude[i1] + traceDataAmplitude[i3]) * 0.5;        //( (y0i[i1]) + (y0i[i3]) ) / 2;
                                        y1Last = (t > traceDataAmplitude[i2]) ? t : traceDataAmplitude[i2];
                                    }else{
                                        t = (traceDataAmplitude[i0] + traceDataAmplitude[i3] + traceDataAmplitude[i3]) / 3.0;       //( (y0i[i0]) + (y0i[i3]) + (y0i[i3]) ) / 3;
                                        y1Last = (t > traceDataAmplitude[i2]) ? t : traceDataAmplitude[i2];
                                    }
                                }
                            }else{
                                if(traceDataAmplitude[i3] > traceDataAmplitude[i4]){
                                    y0Last = traceDataAmplitude[i3];
                                    if(r == 2){
                                        t = (traceDataAmplitude[i1] + traceDataAmplitude[i3]) * 0.5;        //( (y0i[i1]) + (y0i[i3]) ) / 2;
                                        y1Last = (t > traceDataAmplitude[i2]) ? t : traceDataAmplitude[i2];
                                    }
                                }else{
                                    t = (traceDataAmplitude[i1] + traceDataAmplitude[i4] + traceDataAmplitude[i4]) / 3.0;       //( (y0i[i1]) + (y0i[i4]) + (y0i[i4]) ) / 3;
                                    y0Last = (t > traceDataAmplitude[i3]) ? t : traceDataAmplitude[i3];
                                    if(r == 2){
                                        t = (traceDataAmplitude[i1] + traceDataAmplitude[i1] + traceDataAmplitude[i4]) / 3.0;   //( (y0i[i1]) + (y0i[i1]) + (y0i[i4]) ) / 3;
                                        y1Last = (t > traceDataAmplitude[i2]) ? t : traceDataAmplitude[i2];
                                    }
                                }
                            }
                         }
                    }
                }    

                // The result for each window's i0 is written one step late, so the next window can
                // still compare against the unmodified value at that index.
                y0a = x0;

                i0 = 0;
                i1 = 1;
                i2 = 2;
                i3 = 3;
                i4 = 4;
                // Windows start at 0, 3, 6, …, and the loop runs while the window's last index is
                // below N. For N=10 the windows are 0..4 and 3..7.
                for(i=3; i4 < N; i+=3){
                    t = (traceDataAmplitude[i0] < traceDataAmplitude[i4]) ? traceDataAmplitude[i0] : traceDataAmplitude[i4];
                    // Case 1: all three inner points lie below both end points. They are raised
                    // toward the line from i0 to i4 at the 1/4, 1/2 and 3/4 positions. For
                    // example, ends -40 and -20 with inner values -60, -55, -50 give -35, -30,
                    // -25.
                    if(traceDataAmplitude[i1] < t && traceDataAmplitude[i2] < t && traceDataAmplitude[i3] < t){
    //                  Smooth S(i) if it is a local minimum
                        t=0.25 * (traceDataAmplitude[i0] + traceDataAmplitude[i0] + traceDataAmplitude[i0] + traceDataAmplitude[i4]);
                        if(t > traceDataAmplitude[i1]){
                            traceDataAmplitude[i1] = t;
                        }
                        t = (traceDataAmplitude[i0] + traceDataAmplitude[i4]) * 0.5;        //( (y0i[i0]) + (y0i[i4]) ) / 2;
                        if(t > traceDataAmplitude[i2]){
                            traceDataAmplitude[i2] = t;
                        }
                        t = 0.25 * (traceDataAmplitude[i0] + traceDataAmplitude[i4] + traceDataAmplitude[i4] + traceDataAmplitude[i4]);
                        // i3 is not written directly. It becomes the next window's i0, so its new
                        // value waits in y0b.
                        y0b = (t > traceDataAmplitude[i3]) ? t : traceDataAmplitude[i3];
                    }else{
    //                  Do not smooth S(i) if it is not a local minimum
    //                  Do       smooth S(i-1) if it is a local minimum
                        if(traceDataAmplitude[i1] < traceDataAmplitude[i2] && traceDataAmplitude[i2] > traceDataAmplitude[i3]){
                            t = (traceDataAmplitude[i0] + traceDataAmplitude[i2]) * 0.5;    //( (y0i[i0]) + (y0i[i2]) ) / 2;
                            if(t > traceDataAmplitude[i1]){
                                traceDataAmplitude[i1] = t;
                            }
                            t = (traceDataAmplitude[i2] + traceDataAmplitude[i4]) * 0.5;    //( (y0i[i2]) + (y0i[i4]) ) / 2;
                            y0b = (t > traceDataAmplitude[i3]) ? t : traceDataAmplitude[i3];
                        }else{
    //                      Do not smooth S(i-1) if it is not a local minimum
                            if(traceDataAmplitude[i1] < traceDataAmplitude[i3]){
                                if(traceDataAmplitude[i1] > traceDataAmplitude[i0]){
    //                              if it is still a local minimum
                                    t = (traceDataAmplitude[i1] + traceDataAmplitude[i3]) * 0.5;           //( (y0i[i1]) + (y0i[i3]) ) / 2;
                                    if(t > traceDataAmplitude[i2]){
                                        traceDataAmplitude[i2] = t;
                                    }
                                }else{
                                    t = (traceDataAmplitude[i0] + traceDataAmplitude[i3] + traceDataAmplitude[i3]) / 3.0;       //( (y0i[i0]) + (y0i[i3]) + (y0i[i3]) ) / 3;
                                    if(t > traceDataAmplitude[i2]){
                                        traceDataAmplitude[i2] = t;
                                    }
                                    t = (traceDataAmplitude[i0] + traceDataAmplitude[i0] + traceDataAmplitude[i3]) / 3.0;   //( (y0i[i0]) + (y0i[i0]) + (y0i[i3]) ) / 3;
                                    if(t > traceDataAmplitude[i1]){
                                        traceDataAmplitude[i1] = t;
                                    }
                                }
                                y0b = traceDataAmplitude[i3];
                            }else{
                                // Case 4: i1 is at or above i3. If i3 falls toward i4, only i2 is
                                // raised. Otherwise i2 and i3 are raised toward the line from i1
                                // to i4 at 1/3 and 2/3.
                                if(traceDataAmplitude[i3] > traceDataAmplitude[i4]){
                                    t = (traceDataAmplitude[i1] + traceDataAmplitude[i3]) * 0.5;        //( (y0i[i1]) + (y0i[i3]) ) / 2;
                                    if(t > traceDataAmplitude[i2]){
                                        traceDataAmplitude[i2] = t;
                                    }
                                    y0b = traceDataAmplitude[i3];
                                }else{
                                    t = (traceDataAmplitude[i1] + traceDataAmplitude[i1] + traceDataAmplitude[i4]) / 3.0;   //( (y0i[i1]) + (y0i[i1]) + (y0i[i4]) ) / 3;
                                    if(t > traceDataAmplitude[i2]){
                                        traceDataAmplitude[i2] = t;
                                    }
                                    t = (traceDataAmplitude[i1] + traceDataAmplitude[i4] + traceDataAmplitude[i4]) / 3.0;       //( (y0i[i1]) + (y0i[i4]) + (y0i[i4]) ) / 3;
                                    y0b = (t > traceDataAmplitude[i3]) ? t : traceDataAmplitude[i3];
                                }
                            }
                        }
                    }
                    // This writes the previous window's deferred result into the current i0, after
                    // this window has finished reading that index.
                    traceDataAmplitude[i0] = y0a;
                    y0a = y0b;

                    i0 = i0 + 3;
                    i1 = i1 + 3;
                    i2 = i2 + 3;
                    i3 = i3 + 3;
                    i4 = i4 + 3;
                }

                // After the loop, i0 is the last pending index: N-2 when r=0, N-3 when r=1, and
                // N-4 when r=2.
                traceDataAmplitude[i0] = y0a;
                traceDataAmplitude[N-1] = x1;
                // For r=1, N-2 takes the tail result. For r=2, both N-2 and N-3 take tail results.
                // In each case these replace values the main loop left at those indices.
                switch (r){
                    case 0: 
                        break;
                    case 1:
                        traceDataAmplitude[N-2] = y0Last;
                        break;
                    default:
                        traceDataAmplitude[N-2] = y0Last;
                        traceDataAmplitude[N-3] = y1Last;
                        break;
                }
            }
        }
//##################################################################################################

        protected int TraceMarkerPeaksAboveThreshold(double peakExcursionAmplitude, double[] lowerThresholdAmplitude, double traceStartFreq, double traceStopFreq, double[] traceDataAmplitude, ref System.Collections.Generic.List<MarkerPeaks> markerPeaksAboveThreshold, bool includeEndpointPeaks = true){
            // Finds peaks that rise at least peakExcursionAmplitude above the preceding valley and
            // fall by the same amount afterwards. Values below the threshold count as falling. A
            // one-entry threshold array applies to every point. A longer array is read per sample,
            // so it needs at least N entries. The caller's list must be non-null.
            if(lowerThresholdAmplitude == null || lowerThresholdAmplitude.Length == 0){
                if(_scpiTraceEnabled) Trace.WriteLineIf(WCNTester_CommonSCPICommon._scpiTraceSwitch.TraceError, string.Format("[SCPI] TraceMarkerPeaksAboveThreshold() failed: NO threshold data"));
                throw new WCNCustomException(string.Format("TraceMarkerPeaksAboveThreshold() failed: NO threshold data"));
            }
            if(traceDataAmplitude == null || traceDataAmplitude.Length == 0){
                if(_scpiTraceEnabled) Trace.WriteLineIf(WCNTester_CommonSCPICommon._scpiTraceSwitch.TraceError, string.Format("[SCPI] TraceMarkerPeaksAboveThreshold() failed: NO trace data"));
                throw new WCNCustomException(string.Format("TraceMarkerPeaksAboveThreshold() failed: NO trace data"));
            }

            double  x;

            // A reversed frequency span is swapped, so the index-to-frequency mapping always goes
            // from low to high.
            if(traceStartFreq > traceStopFreq){
                x = traceStartFreq;
                traceStartFreq = traceStopFreq;
                traceStopFreq = x;
            }

            // Only the size of the excursion matters; a negative value behaves like its positive
            // counterpart.
            peakExcursionAmplitude = Math.Abs(peakExcursionAmplitude);

            double  y;
            int     i;
            int     N = traceDataAmplitude.Length;
            // This divides index by N-1 so the last sample lands exactly on the stop frequency. A
            // single-point trace uses 1, which avoids dividing by zero.
            int     fd = (N != 1) ? N-1 : 1;

            bool     passThreshold;
            // Despite its name, this flag means a single threshold value is used for all points.
            bool     firstIteration     = (lowerThresholdAmplitude.Length == 1);
            // With endpoint peaks enabled, sample 0 can open a peak immediately if it sits at
            // least the excursion above the threshold. Its frequency then stays at the start
            // frequency until a higher sample replaces it.
            bool     foundFirstPeak     = includeEndpointPeaks ? (traceDataAmplitude[0] - lowerThresholdAmplitude[0] >= peakExcursionAmplitude) : false;

            double  previousY           = traceDataAmplitude[0];
            double  lowerThresholdValue = lowerThresholdAmplitude[0];
            // sampleMarker is the running valley floor, never taken below the threshold. A rise is
            // measured from this floor.
            double  sampleMarker        = lowerThresholdValue;
            double  peakValue           = includeEndpointPeaks ? Math.Max(lowerThresholdValue, previousY) : Double.NegativeInfinity;
            double  dx                  = traceStartFreq;

            for(i=0; i<N; i++){
                y = traceDataAmplitude[i];
                lowerThresholdValue = firstIteration ? lowerThresholdAmplitude[0] : lowerThresholdAmplitude[i];
                // The step direction comes from the sign of the difference from the previous
                // sample. Sample 0 compares with itself, giving 0, so it does nothing unless it is
                // below the threshold.
                x = Math.Sign(y - previousY);
                previousY = y;
                passThreshold = (y < lowerThresholdValue);
                // Flat steps (sign 0) change nothing. A sample below the threshold takes the
                // falling branch even if it rose.
                switch(passThreshold ? -1 : (int)x){
                    case 1:
                        // Once set, this flag stays set until a peak is recorded. Later rises then
                        // only track the maximum.
                        foundFirstPeak |= (y - sampleMarker >= peakExcursionAmplitude);
                        if(foundFirstPeak && y > peakValue){
                            peakValue = y;
                            // Maps the index linearly onto the span. For example, N=101, start
                            // 2400e6, stop 2500e6 and i=50 give 2450e6.
                            dx = ((double)i)/((double)fd) * (traceStopFreq - traceStartFreq) + traceStartFreq;
                        }
                        break;
                    case -1:
                        // A peak is recorded once the trace has dropped at least the excursion
                        // below it. The drop is measured to the current sample or the threshold,
                        // whichever is higher.
                        if(foundFirstPeak && peakValue - Math.Max(y, lowerThresholdValue) >= peakExcursionAmplitude){
                            markerPeaksAboveThreshold.Add(new MarkerPeaks
                                                            {   PeakAmplitudeMax    = peakValue,
                                                                PeakFreq            = dx,
                                                                MarkerStartFreq     = 0.0,
                                                                MarkerStopFreq      = 0.0,
                                                                SortWeight          = (int)(peakValue*1e6)});
                            foundFirstPeak = false;
                            // After a record, the floor is briefly set to the peak value. The next
                            // check then lowers it to the current sample, because that sample is
                            // now below the peak.
                            sampleMarker   = peakValue;
                            peakValue      = Double.NegativeInfinity;
                        }
                        // The floor only moves down during falls, which keeps the deepest valley
                        // since the last peak.
                        if(y < sampleMarker){
                            sampleMarker = Math.Max(y, lowerThresholdValue);
                        }
                        break;
                }
            }

            // A peak that is still open at the end of the trace is added without needing to fall.
            // This happens only when endpoint peaks are enabled.
            if(includeEndpointPeaks){
                if(foundFirstPeak){
                    markerPeaksAboveThreshold.Add(new MarkerPeaks
                                                    {   PeakAmplitudeMax    = peakValue,
                                                        PeakFreq            = dx,
                                                        MarkerStartFreq     = 0.0,
                                                        MarkerStopFreq      = 0.0,
                                                        SortWeight          = (int)(peakValue*1e6)});
                }
            }

            // The count includes any entries the list already held, because new peaks are
            // appended, not replacing old ones.
            return markerPeaksAboveThreshold.Count;
        }

//##################################################################################################
        protected void TraceMean5PointSmoothing(ref double[] traceDataAmplitude, int numberOfSmoothingIterations = 1){
            // Applies a moving average in place. Interior points take the mean of five neighbours.
            // Points 0 and N-1 take the mean of two, and points 1 and N-2 the mean of three. The
            // checks match the other 5-point filters.
            if(traceDataAmplitude == null || traceDataAmplitude.Length == 0){
                if(_scpiTraceEnabled) Trace.WriteLineIf(WCNTester_CommonSCPICommon._scpiTraceSwitch.TraceError, string.Format("[SCPI] TraceMean5PointSmoothing() failed: NO trace data"));
                throw new WCNCustomException(string.Format("TraceMean5PointSmoothing() failed: NO trace data"));
            }

            if(traceDataAmplitude.Length < 5){
                if(_scpiTraceEnabled) Trace.WriteLineIf(WCNTester_CommonSCPICommon._scpiTraceSwitch.TraceError, string.Format("[SCPI] TraceMean5PointSmoothing() failed: trace array size ({0}) < 5 points", traceDataAmplitude.Length));
                throw new WCNCustomException(string.Format("TraceMean5PointSmoothing() failed: trace array size ({0}) < 5 points", traceDataAmplitude.Length));
            }

            if(numberOfSmoothingIterations < 1){
                if(_scpiTraceEnabled) Trace.WriteLineIf(WCNTester_CommonSCPICommon._scpiTraceSwitch.TraceError, string.Format("[SCPI] TraceMean5PointSmoothing() failed: smoothing iterations ({0}) < 1", numberOfSmoothingIterations));
                throw new WCNCustomException(string.Format("TraceMean5PointSmoothing() failed: smoothing iterations ({0}) < 1", numberOfSmoothingIterations));
            }

            int i, i0, i1, i2, i3;
            int N = traceDataAmplitude.Length;
            double y;
            double y0, y1, y2, y3;

            for(int j=0; j<numberOfSmoothingIterations; j++){
                // These end means are taken before any write in this pass.
                y0 = (traceDataAmplitude[0] + traceDataAmplitude[1]) * (0.5);
                y1 = (traceDataAmplitude[0] + traceDataAmplitude[1] + traceDataAmplitude[2]) / 3.0;

                i0 = 0;
                i1 = 1;
                i2 = 2;
                i3 = 3;
                for(i=4; i<N; i++){
                    // This is the mean centered on i0+2. It is computed before any index in the
                    // window has been rewritten.
                    y = (traceDataAmplitude[i0] + traceDataAmplitude[i1] + traceDataAmplitude[i2] + traceDataAmplitude[i3] + traceDataAmplitude[i]) / 5.0;
                    // Results run two samples behind the window. Index i0 is written only once no
                    // later window reads it.
                    traceDataAmplitude[i0] = y0;
                    y0 = y1;
                    y1 = y;

                    i0 = i0 + 1;
                    i1 = i1 + 1;
                    i2 = i2 + 1;
                    i3 = i3 + 1;
                }
                // The last two means are taken from values not yet rewritten. i0 is N-4 at this
                // point.
                y2 = (traceDataAmplitude[i1] + traceDataAmplitude[i2] + traceDataAmplitude[i3]) / 3.0;
                y3 = (traceDataAmplitude[i2] + traceDataAmplitude[i3]) * (0.5);

               // For example, [1,2,3,4,5] becomes [1.5,2,3,4,4.5].
               traceDataAmplitude[i0] = y0;
               traceDataAmplitude[i1] = y1;
               traceDataAmplitude[i2] = y2;
               traceDataAmplitude[i3] = y3;
            }
        }

        /// <summary>
        /// Replaces each interior point with the median of five neighbours, in place. Points 1 and
        /// N-2 use a 3-point median, and points 0 and N-1 keep their values. It returns false on
        /// every path that does not throw, and it does not touch errorMessage.
        /// </summary>
        private static bool TraceMedian5PointSmoothing(ref double[] traceDataAmplitude, ref string errorMessage, int numberOfSmoothingIterations = 1){
            if(traceDataAmplitude == null || traceDataAmplitude.Length == 0){
                if(_scpiTraceEnabled) Trace.WriteLineIf(WCNTester_CommonSCPICommon._scpiTraceSwitch.TraceError, string.Format("[SCPI] TraceMedian5PointSmoothing() failed: NO trace data"));
                throw new WCNCustomException(string.Format("TraceMedian5PointSmoothing() failed: NO trace data"));
            }

            if(traceDataAmplitude.Length < 5){
                if(_scpiTraceEnabled) Trace.WriteLineIf(WCNTester_CommonSCPICommon._scpiTraceSwitch.TraceError, string.Format("[SCPI] TraceMedian5PointSmoothing() failed: trace array size ({0}) < 5 points", traceDataAmplitude.Length));
                throw new WCNCustomException(string.Format("TraceMedian5PointSmoothing() failed: trace array size ({0}) < 5 points", traceDataAmplitude.Length));
            }

            if(numberOfSmoothingIterations < 1){
                if(_scpiTraceEnabled) Trace.WriteLineIf(WCNTester_CommonSCPICommon._scpiTraceSwitch.TraceError, string.Format("[SCPI] TraceMedian5PointSmoothing() failed: smoothing iterations ({0}) < 1", numberOfSmoothingIterations));
                throw new WCNCustomException(string.Format("TraceMedian5PointSmoothing() failed: smoothing iterations ({0}) < 1", numberOfSmoothingIterations));
            }

            int     i, i0, i1, i2, i3;
            int     N = traceDataAmplitude.Length;

            double  a,b;
            double  y, y0, y1;

            for(int j=0; j<numberOfSmoothingIterations; j++){
                y0 = traceDataAmplitude[0];
                if(traceDataAmplitude[0] < traceDataAmplitude[1]){
                    a = traceDataAmplitude[0];
                    b = traceDataAmplitude[1];
                }else{
                    a = traceDataAmplitude[1];
                    b = traceDataAmplitude[0];
                }

                // Clamping the third value to the range of the first two gives the median of
                // three.
                y1 = (traceDataAmplitude[2] < a) ? a : ((traceDataAmplitude[2] > b) ? b : traceDataAmplitude[2]);

                i0 = 0;
                i1 = 1;
                i2 = 2;
                i3 = 3;

                for(i=4; i<N; i++){
                    // The median of five is built step by step. Two values are sorted into a..b,
                    // then the third is inserted with y as its median.
                    if(traceDataAmplitude[i0] < traceDataAmplitude[i1]){
                        a = traceDataAmplitude[i0];
                        b = traceDataAmplitude[i1];
                    }else{
                        a = traceDataAmplitude[i1];
                        b = traceDataAmplitude[i0];
                    }
                    if(traceDataAmplitude[i2] < a){
                        y = a;
                        a = traceDataAmplitude[i2];
                    }else if(traceDataAmplitude[i2] > b){
                        y = b;
                        b = traceDataAmplitude[i2];
                    }else{
                        y = traceDataAmplitude[i2];
                    }

                    // With four values, a and b become the second and third smallest. For example,
                    // i3 below the old minimum gives the middle pair a, y.
                    if(traceDataAmplitude[i3] < a){
                        b = y;
                    }else if(traceDataAmplitude[i3] > b){
                        a = y;
                    }else if(traceDataAmplitude[i3] < y){
                        a = traceDataAmplitude[i3];
                        b = y;
                    }else{
                        a = y;
                        b = traceDataAmplitude[i3];
                    }

                    traceDataAmplitude[i0] = y0;
                    y0 = y1;
                    // Clamping the fifth value to the middle pair of the other four gives the
                    // median of five. The result is held two samples behind, as in the mean
                    // filter.
                    y1 = (traceDataAmplitude[i] < a) ? a : ((traceDataAmplitude[i] > b) ? b : traceDataAmplitude[i]);
                    i0++;
                    i1++;
                    i2++;
                    i3++;
                }

                // The bounds for N-2 are read before index N-3 (i1) is overwritten two lines
                // later.
                if(traceDataAmplitude[i1] < traceDataAmplitude[i2]){
                    a = traceDataAmplitude[i1];
                    b = traceDataAmplitude[i2];
                }else{
                    a = traceDataAmplitude[i2];
                    b = traceDataAmplitude[i1];
                }

                traceDataAmplitude[i0] = y0;
                traceDataAmplitude[i1] = y1;
                // For example, [5,1,9,2,7] becomes [5,5,5,7,7].
                traceDataAmplitude[i2] = (traceDataAmplitude[i3] < a) ? a : ((traceDataAmplitude[i3] > b) ? b : traceDataAmplitude[i3]);
            }

            return false;
        }
//##################################################################################################
        protected void TraceRms5PointSmoothing(ref double[] traceDataAmplitude, ref string errorMessage, int numberOfSmoothingIterations = 1){
            // Applies a root-mean-square moving average in place, with the same window shapes at
            // the ends as the mean filter. Squaring drops the sign, so a window of all -3 gives 3.
            if(traceDataAmplitude == null || traceDataAmplitude.Length == 0){
                if(_scpiTraceEnabled) Trace.WriteLineIf(WCNTester_CommonSCPICommon._scpiTraceSwitch.TraceError, string.Format("[SCPI] TraceRms5PointSmoothing() failed: NO trace data"));
                throw new WCNCustomException(string.Format("TraceRms5PointSmoothing() failed: NO trace data"));
            }

            if(traceDataAmplitude.Length < 5){
                if(_scpiTraceEnabled) Trace.WriteLineIf(WCNTester_CommonSCPICommon._scpiTraceSwitch.TraceError, string.Format("[SCPI] TraceRms5PointSmoothing() failed: trace array size ({0}) < 5 points", traceDataAmplitude.Length));
                throw new WCNCustomException(string.Format("TraceRms5PointSmoothing() failed: trace array size ({0}) < 5 points", traceDataAmplitude.Length));
            }

            if(numberOfSmoothingIterations < 1){
                if(_scpiTraceEnabled) Trace.WriteLineIf(WCNTester_CommonSCPICommon._scpiTraceSwitch.TraceError, string.Format("[SCPI] TraceRms5PointSmoothing() failed: smoothing iterations ({0}) < 1", numberOfSmoothingIterations));
                throw new WCNCustomException(string.Format("TraceRms5PointSmoothing() failed: smoothing iterations ({0}) < 1", numberOfSmoothingIterations));
            }

            int     i, i0, i1, i2, i3;
            int     N = traceDataAmplitude.Length;
            double  y;
            double  y1, y2, y3, y4;

            for(int j=0; j<numberOfSmoothingIterations; j++){
                // The first four points are squared before any window reads them. Each later point
                // is squared as it enters the window, so every value summed is already a square.
                traceDataAmplitude[0] = traceDataAmplitude[0] * traceDataAmplitude[0];
                traceDataAmplitude[1] = traceDataAmplitude[1] * traceDataAmplitude[1];
                traceDataAmplitude[2] = traceDataAmplitude[2] * traceDataAmplitude[2];
                traceDataAmplitude[3] = traceDataAmplitude[3] * traceDataAmplitude[3];

                y1 = Math.Sqrt((traceDataAmplitude[0] + traceDataAmplitude[1]) * 0.5);
                y2 = Math.Sqrt((traceDataAmplitude[0] + traceDataAmplitude[1] + traceDataAmplitude[2]) / 3.0);

                i0 = 0;
                i1 = 1;
                i2 = 2;
                i3 = 3;
                for(i=4; i<N; i++){
                    traceDataAmplitude[i] = traceDataAmplitude[i] * traceDataAmplitude[i];
                    y = Math.Sqrt((traceDataAmplitude[i0] + traceDataAmplitude[i1] + traceDataAmplitude[i2] + traceDataAmplitude[i3] + traceDataAmplitude[i]) / 5.0);
                    // The square stored at i0 is no longer needed, so it is replaced by the
                    // delayed root result for that index.
                    traceDataAmplitude[i0] = y1;
                    y1 = y2;
                    y2 = y;

                    i0 = i0 + 1;
                    i1 = i1 + 1;
                    i2 = i2 + 1;
                    i3 = i3 + 1;
                }
                // These read squared values at N-3..N-1 that have not been rewritten yet.
                y3 = Math.Sqrt((traceDataAmplitude[i1] + traceDataAmplitude[i2] + traceDataAmplitude[i3]) / 3.0);
                y4 = Math.Sqrt((traceDataAmplitude[i2] + traceDataAmplitude[i3]) * 0.5);

               // For example, a centre window of 3,4,0,0,0 gives sqrt(25/5), about 2.24.
               traceDataAmplitude[i0] = y1;
               traceDataAmplitude[i1] = y2;
               traceDataAmplitude[i2] = y3;
               traceDataAmplitude[i3] = y4;
            }
        }
//##################################################################################################
        protected void TraceTriangleSmoothing(ref double[] traceDataAmplitude, int numberOfSmoothingIterations=1, int apertureWidth=5){
            // Applies a triangle-weighted moving average in place. Checks run in this order: null
            // or empty, trace shorter than the aperture, fewer than 1 iteration, even width, then
            // width below 3.
            if(traceDataAmplitude == null || traceDataAmplitude.Length == 0){
                if(_scpiTraceEnabled) Trace.WriteLineIf(WCNTester_CommonSCPICommon._scpiTraceSwitch.TraceError, string.Format("[SCPI] TraceTriangleSmoothing() failed: NO trace data"));
                throw new WCNCustomException(string.Format("TraceTriangleSmoothing() failed: NO trace data"));
            }

                int      i, i0, i1, i2, i3, i4, ii, k, span, ring, commonCount, tail;
                int      Np = traceDataAmplitude.Length;
                int      Nm = Np - 1;

                if(traceDataAmplitude.Length < apertureWidth){
                    if(_scpiTraceEnabled) Trace.WriteLineIf(WCNTester_CommonSCPICommon._scpiTraceSwitch.TraceError, string.Format("[SCPI] TraceTriangleSmoothing() failed: trace array size ({0}) < aperture width ({1})", traceDataAmplitude.Length, apertureWidth));
                    throw new WCNCustomException(string.Format("TraceTriangleSmoothing() failed: trace array size ({0}) < aperture width ({1})", traceDataAmplitude.Length, apertureWidth));
                }

                if(numberOfSmoothingIterations < 1){
                    if(_scpiTraceEnabled) Trace.WriteLineIf(WCNTester_CommonSCPICommon._scpiTraceSwitch.TraceError, string.Format("[SCPI] TraceTriangleSmoothing() failed: smoothing iterations ({0}) < 1", numberOfSmoothingIterations));
                    throw new WCNCustomException(string.Format("TraceTriangleSmoothing() failed: smoothing iterations ({0}) < 1", numberOfSmoothingIterations));
                }

                double   sm, sp;
                double   sumW2;
                double   weight, k2, innerCount;

                if((apertureWidth & 1) != 1){
                    if(_scpiTraceEnabled) Trace.WriteLineIf(WCNTester_CommonSCPICommon._scpiTraceSwitch.TraceError, string.Format("[SCPI] TraceTriangleSmoothing() failed: aperture width ({0}) is NOT an odd number", apertureWidth));
                    throw new WCNCustomException(string.Format("TraceTriangleSmoothing() failed: aperture width ({0}) is NOT an odd number", apertureWidth));
                }
             
                if(apertureWidth < 3){
                    if(_scpiTraceEnabled) Trace.WriteLineIf(WCNTester_CommonSCPICommon._scpiTraceSwitch.TraceError, string.Format("[SCPI] TraceTriangleSmoothing() failed: aperture width ({0}) < 3", apertureWidth));
                    throw new WCNCustomException(string.Format("TraceTriangleSmoothing() failed: aperture width ({0}) < 3", apertureWidth));
                }
                   
                // k is the half-width. Interior weights run 1, 2, …, k+1, …, 2, 1 and sum to
                // (k+1)^2. For example, width 5 gives weights 1,2,3,2,1 with a sum of 9.
                k               = (apertureWidth - 1) / 2;

                // One buffer holds results for the first k points and later serves as a ring of
                // pending interior results. The other holds results for the last k points.
                double[] rSmoothingWindow   = new double[k];
                double[] lSmoothingWindow   = new double[k];


                for(int j=0; j<numberOfSmoothingIterations; j++){
                    // Points 0 and N-1 become the mean of themselves and their one neighbour. Both
                    // are taken from values at the start of the pass.
                    rSmoothingWindow[0] = (traceDataAmplitude[ 0] + traceDataAmplitude[     1]) * 0.5;
                    lSmoothingWindow[0] = (traceDataAmplitude[Nm] + traceDataAmplitude[Nm - 1]) * 0.5;

                    innerCount      = 0.0;
                    weight          = 2.0;
                    span            = 2;
                    // Point i1 near each end uses a smaller triangle of half-width i1, with sum
                    // (i1+1)^2. For example, point 1 gives (a0 + 2*a1 + a2)/4.
                    for(i1=1; i1<k; i1++){
                        k2          = weight;
                        sumW2       = weight * weight;

                        //Right smoothing window
                        i0          = 0;
                        i2          = span;
                        sm          = k2 * traceDataAmplitude[i1] + traceDataAmplitude[i0] + traceDataAmplitude[i2];

                        //Left smoothing window
                        i3          = Nm - span;
                        i4          = Nm;
                        sp          = k2 * traceDataAmplitude[Nm - i1] + traceDataAmplitude[i3] + traceDataAmplitude[i4];

                        k2          = 2.0;
                        // This adds each inner pair symmetrically, with weights rising from 2
                        // toward the centre.
                        for(ii=0; ii<innerCount; ii++){
                            sm      += (traceDataAmplitude[++i0] + traceDataAmplitude[--i2]) * k2;
                            sp      += (traceDataAmplitude[++i3] + traceDataAmplitude[--i4]) * k2;
                            k2      ++;
                        }

                        rSmoothingWindow[i1]= sm/sumW2;
                        lSmoothingWindow[i1]= sp/sumW2;

                        weight      += 1.0;
                        innerCount  += 1.0;
                        span        += 2;
                    }

                    //common region
                    sumW2           = weight * weight;
                    // i1 now equals k and serves as the centre index of the first full window.
                    // ring starts at k, so it wraps to slot 0 on first use.
                    ring            = i1;
                    // This is the number of centres whose full window fits in the trace. It is 1
                    // when the trace length equals the aperture.
                    commonCount     = Np - k - k;

                    for(i=0; i<commonCount; i++){
                        k2          = weight;
                        i0          = i;
                        i2          = i + span;
                        // The window spans i..i+2k and is centred on i+k. None of it has been
                        // rewritten yet in this pass.
                        sm          = k2 * traceDataAmplitude[i1++] + traceDataAmplitude[i0] + traceDataAmplitude[i2];

                        k2          = 2.0;
                        for(ii=0; ii<innerCount; ii++){
                            sm      += (traceDataAmplitude[++i0] + traceDataAmplitude[--i2]) * k2;
                            k2      ++;
                        }

                        // At step i, the ring slot holds the pending result for index i: a
                        // front-edge result first, then the interior result from k steps earlier.
                        // Writing a[i] is safe because later windows start after i.
                        if(ring == k){ring = 0;}
                        traceDataAmplitude[i]       = rSmoothingWindow[ring];
                        rSmoothingWindow[ring++]    = sm/sumW2;
                    }

                    //tails
                    tail            = Nm;
                    // This writes the last k pending interior results from the ring, then puts the
                    // end results into the final k points, counting down from N-1.
                    for(ii=0; ii<k; ii++){
                        if(ring == k){ring = 0;}
                        traceDataAmplitude[i++]     = rSmoothingWindow[ring++];
                        traceDataAmplitude[tail--]  = lSmoothingWindow[ii];
                    }
                }
        }
    }
}
