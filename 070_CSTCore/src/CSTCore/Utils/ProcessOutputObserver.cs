using System;
using System.Collections.Generic;
using System.Text;
using System.Threading;
using System.Text.RegularExpressions;

namespace CSTCore.Utils
{
    /// <summary>
    /// Holds the per-pattern state within one tag: the match count, the matched lines, whether a
    /// match is wanted or unwanted, and whether it only collects statistics without signalling any
    /// wait.
    /// </summary>
    public class ProcessOutputObserverInfo
    {
         public string waitPattern;
         public bool collectStatsOnly;
         public int count;
         public bool wanted;
         public List<string> matchingLines;

         public ProcessOutputObserverInfo(string waitStringOrPattern, bool collectStatsOnly, int count = 0, bool wanted = true)
         {
             this.waitPattern = waitStringOrPattern;
             this.collectStatsOnly = collectStatsOnly;
             this.count = count;
             this.wanted = wanted;
             this.matchingLines = new List<string>();
         }

         /// <summary>
         /// The wanted, collectStatsOnly and pattern values survive a reset. Only the match history
         /// is cleared.
         /// </summary>
         public void Reset()
         {
             this.count = 0;
             this.matchingLines = new List<string>();
         }

         public override string ToString()
         {
             StringBuilder strBldr = new StringBuilder();

             strBldr.AppendLine("waitPattern = " + this.waitPattern);
             strBldr.AppendLine("collectStatsOnly = " + this.collectStatsOnly);
             strBldr.AppendLine("count = " + this.count);
             strBldr.AppendLine("wanted = " + this.wanted);
             for (int i = 0; i < this.matchingLines.Count; i++)
             {
                 strBldr.AppendLine("matchingLines[" + i + "] = " + this.matchingLines[i]);
             }
             return strBldr.ToString();
         }
    }

    /// <summary>
    /// Matches each output line against pattern sets grouped by tag, and signals per-tag events for
    /// any wanted, all wanted, and any unwanted match.
    /// </summary>
    public class ProcessOutputObserver : IObserver<string>
    {
        private const string DEFAULT_TAG = "ProcessOutputObserverDefaultTag";
        private int linesReceived = 0;

        public void SetupWaitForPattern(string waitPattern, bool reset = true, bool collectStatsOnly = false, bool patternIsWanted = true)
        {
            this.SetupWaitForPattern(DEFAULT_TAG, waitPattern, reset, collectStatsOnly, patternIsWanted);
        }

        public void SetupWaitForPattern(string tag, string waitPattern, bool reset = true, bool collectStatsOnly = false, bool patternIsWanted = true)
        {
            List<string> waitPatternList = new List<string>();
            waitPatternList.Add(waitPattern);
            this.SetupWaitForPattern(tag, waitPatternList, reset, collectStatsOnly, patternIsWanted);
        }

        public void SetupWaitForPattern(List<string> waitPatternList, bool reset = true, bool collectStatsOnly = false, bool patternsAreWanted = true)
        {
            SetupWaitForPattern(DEFAULT_TAG, waitPatternList, reset, collectStatsOnly, patternsAreWanted);
        }

        /// <summary>
        /// With reset false, existing patterns keep their counts and settings, and a duplicate
        /// pattern keeps its first wanted and collectStatsOnly values. All three events are cleared
        /// so that earlier signals do not satisfy a new wait.
        /// </summary>
        public void SetupWaitForPattern(string tag, List<string> waitPatternList, bool reset = true, bool collectStatsOnly = false, bool patternsAreWanted = true)
        {
            lock (this.syncRoot)
            {
                this.AddTagIfNeeded(tag);

                if (reset)
                {
                    this.tagToProcessOutputObserverInfoMap[tag].Clear();
                }

                foreach (string waitPattern in waitPatternList)
                {
                    //Note: not resetting the count here
                    if (!this.tagToProcessOutputObserverInfoMap[tag].ContainsKey(waitPattern))
                    {
                        this.tagToProcessOutputObserverInfoMap[tag].Add(
                            waitPattern, 
                            new ProcessOutputObserverInfo(
                                waitPattern,
                                collectStatsOnly,
                                count: 0,
                                wanted: patternsAreWanted));
                    }
                }
                this.tagToGotAnyPatternMap[tag].Reset();
                this.tagToGotAllPatternsMap[tag].Reset();
                this.tagToGotAnyUnwantedPatternMap[tag].Reset();
            }
        }

        public bool WaitForAnyPattern(int timeoutMs)
        {
            return WaitForAnyPattern(DEFAULT_TAG, timeoutMs);
        }

        public bool WaitForAnyPattern(string tag, int timeoutMs)
        {
            this.AddTagIfNeeded(tag);
            // The events are auto-reset, so one successful wait consumes the signal. A second wait
            // needs a later matching line.
            return this.tagToGotAnyPatternMap[tag].WaitOne(timeoutMs);
        }

        public bool WaitForAllPatterns(int timeoutMs)
        {
            return WaitForAllPatterns(DEFAULT_TAG, timeoutMs);
        }

        public bool WaitForAllPatterns(string tag, int timeoutMs)
        {
            this.AddTagIfNeeded(tag);
            return this.tagToGotAllPatternsMap[tag].WaitOne(timeoutMs);
        }

        /// <summary>
        /// The default wait of 0 only polls. It returns true just when an unwanted match has been
        /// seen since setup or since the last successful check.
        /// </summary>
        public bool WaitForAnyUnwantedPattern(int maximumWaitTimeMs = 0)
        {
            return this.WaitForAnyUnwantedPattern(DEFAULT_TAG, maximumWaitTimeMs);
        }

        public bool WaitForAnyUnwantedPattern(string tag, int maximumWaitTimeMs = 0)
        {
            this.AddTagIfNeeded(tag);
            return this.tagToGotAnyUnwantedPatternMap[tag].WaitOne(maximumWaitTimeMs);
        }

        public Dictionary<string, ProcessOutputObserverInfo> GetStats()
        {
            return GetStats(DEFAULT_TAG);
        }

        /// <summary>
        /// A new dictionary is returned, but the info objects are shared. Later lines and resets
        /// change what the caller holds.
        /// </summary>
        public Dictionary<string, ProcessOutputObserverInfo> GetStats(string tag)
        {
            this.AddTagIfNeeded(tag);
            Dictionary<string, ProcessOutputObserverInfo> returnMap =
                new Dictionary<string, ProcessOutputObserverInfo>();
            lock (this.syncRoot)
            foreach (string patternString in this.tagToProcessOutputObserverInfoMap[tag].Keys)
            {
                returnMap.Add(patternString, this.tagToProcessOutputObserverInfoMap[tag][patternString]);
            }
            return returnMap;
        }

        public void ResetStats()
        {
            ResetStats(DEFAULT_TAG);
        }

        public void ResetStats(string tag)
        {
            this.AddTagIfNeeded(tag);
            lock (this.syncRoot)
            foreach (string patternString in this.tagToProcessOutputObserverInfoMap[tag].Keys)
            {
                this.tagToProcessOutputObserverInfoMap[tag][patternString].Reset();
            }
        }

        public int GetNumberOfLinesReceived()
        {
            return this.linesReceived;
        }

        /// <summary>
        /// Called for every output line. Each pattern is treated as a regex, so a plain string with
        /// regex metacharacters may match differently than intended.
        /// </summary>
        public void NotifyObserver(string line)
        {
            this.linesReceived++;

            //ProcessOutputObserver uses a pseudo-3-d array of state information.
            //The first dimension is the state information tag - this allows
            // clients to treat the setup and checking state data as groups of
            // state containing specifical information.  The idea is to allow
            // things like indicating that this is the first Ping stream but
            // separately indicating that certain Bluetooth test modes should
            // and shouldn't occur.
            // 
            // Note that process output can be completely ignored if the state
            // information tag is new - iow - a state information tag cannot be
            // set up to watch for process output patterns after the output
            // arrives.  The process output must arrive after the process is 
            // set up to wait for the patterns in the current version of the 
            // code.
            //
            // This is backwards compatible.  Tag does not have to be
            // specified.  It will get the value DEFAULT_TAG.
            //
            // Within the set of tags is a two-dimensional array to maintain
            // the information about the wait pattern strings - what pattern
            // strings are wanted, and what pattern strings are unwanted.
            // It also tracks if a pattern string has been matched.
            //
            // Finally, at the same level as the wait pattern state information
            // are three WaitHandle state machines with are state variables that
            // indicate that patterns have been matched.

            lock (this.syncRoot)
            foreach (string tag in this.tagToProcessOutputObserverInfoMap.Keys)
            {
                // A tag with no patterns never signals "all patterns", even though none are
                // outstanding.
                if (this.tagToProcessOutputObserverInfoMap[tag].Keys.Count > 0)
                {
                    bool gotAllPatterns = true;
                    foreach (string patternString in this.tagToProcessOutputObserverInfoMap[tag].Keys)
                    {
                        if (Regex.IsMatch(line, patternString))
                        {
                            this.tagToProcessOutputObserverInfoMap[tag][patternString].count++;
                            this.tagToProcessOutputObserverInfoMap[tag][patternString].matchingLines.Add(line);
                            if (!this.tagToProcessOutputObserverInfoMap[tag][patternString].collectStatsOnly)
                            {
                                if (this.tagToProcessOutputObserverInfoMap[tag][patternString].wanted)
                                {
                                    this.tagToGotAnyPatternMap[tag].Set();
                                }
                                else
                                {
                                    this.tagToGotAnyUnwantedPatternMap[tag].Set();
                                }
                            }
                        }
                        // Only wanted patterns with zero matches block the all-patterns event.
                        // Unwanted and stats-only patterns never block it, so a tag with only
                        // unwanted patterns sets it on the first line.
                        if (this.tagToProcessOutputObserverInfoMap[tag][patternString].count == 0 &&
                            this.tagToProcessOutputObserverInfoMap[tag][patternString].wanted)
                        {
                            //more to do, clear the flag
                            gotAllPatterns = false;
                        }
                    }
                    // This fires on every line once all wanted patterns have matched, not only on
                    // the line that completes the set.
                    if (gotAllPatterns == true)
                    {
                        this.tagToGotAllPatternsMap[tag].Set();
                    }
                }
            }
        }  //NotifyObserver method

        //If a tag hasn't been seen, create all the collections connected to that tag
        //so things don't break in the event of late collections members.
        private void AddTagIfNeeded(string tag)
        {
            // Every public entry point calls this first, so the four maps always hold the same
            // tags and lookups by tag cannot fail.
            lock (this.syncRoot)
            {
                if (!this.tagToProcessOutputObserverInfoMap.ContainsKey(tag))
                {
                    this.tagToProcessOutputObserverInfoMap.Add(
                        tag,
                        new Dictionary<string, ProcessOutputObserverInfo>());
                }
                if (!this.tagToGotAnyPatternMap.ContainsKey(tag))
                {
                    this.tagToGotAnyPatternMap.Add(tag, new AutoResetEvent(false));
                }
                if (!this.tagToGotAllPatternsMap.ContainsKey(tag))
                {
                    this.tagToGotAllPatternsMap.Add(tag, new AutoResetEvent(false));
                }
                if (!this.tagToGotAnyUnwantedPatternMap.ContainsKey(tag))
                {
                    this.tagToGotAnyUnwantedPatternMap.Add(tag, new AutoResetEvent(false));
                }
            }
        }

        private Dictionary<string, Dictionary<string, ProcessOutputObserverInfo>> tagToProcessOutputObserverInfoMap = new Dictionary<string, Dictionary<string, ProcessOutputObserverInfo>>();
        private Dictionary<string, AutoResetEvent> tagToGotAnyPatternMap = new Dictionary<string, AutoResetEvent>();
        private Dictionary<string, AutoResetEvent> tagToGotAllPatternsMap = new Dictionary<string, AutoResetEvent>();
        private Dictionary<string, AutoResetEvent> tagToGotAnyUnwantedPatternMap = new Dictionary<string, AutoResetEvent>();
        private readonly object syncRoot = new object();
    }
}
