/*
 * Stands for a live device rather than a saved file: the node is named Mobile, passes no
 * configuration path, and builds its NV engine with an empty path in QPST, legacy TCP or plain TCP
 * mode, chosen by the constructor flags. The caller fills a read filter list, which is pushed into
 * the engine each time DataEngine is read or ReloadDataEngine runs, but only when that list is
 * non-empty.
 */
using System.Collections.Generic;

namespace RALNOZA.QRCT.PlatformConfiguration.PlatformConfigurationDomain.Nodes.NV
{
    public class NVMobileFile : NVFile
    {
        private string _comport;
        /// <summary>
        /// Separate from the base class's engine field; only the overrides in this class read and
        /// write it.
        /// </summary>
        private NVEngine nvEngine;
        private List<object> readfilter;
        private bool isQpst;
        private bool isLegacy;

        /// <summary>
        /// When both flags are true, QPST takes precedence over legacy.
        /// </summary>
        public NVMobileFile(Node Parent, bool isQpst = false, bool isLegacy = false)
            : base(Parent, null)
        {
            this.Name = "Mobile";
            this.isQpst = isQpst;
            this.isLegacy = isLegacy;
            this._comport = string.Empty;
            this.readfilter = new List<object>();
        }

        /// <summary>
        /// Lazily builds the engine and calls SetFilter again on every read, so edits to ReadFilter
        /// reach the engine on the next access; a cleared list means SetFilter is not called at
        /// all.
        /// </summary>
        public override NVEngine DataEngine
        {
            get
            {
                if (nvEngine == null)
                {
                    if (isQpst)
                    {
                        nvEngine = new NVEngine(
                        string.Empty,
                        isTCP: false,
                        isQPST: true,
                        isLegacy: false);
                    }
                    else if (isLegacy)
                    {
                        nvEngine = new NVEngine(
                        string.Empty,
                        isTCP: true,
                        isQPST: false,
                        isLegacy: true);
                    }
                    else
                    {
                    nvEngine = new NVEngine(
                        string.Empty,
                        isTCP: true,
                        isQPST: false,
                        isLegacy: false);
                    }
                }
                if (readfilter.Count != 0)
                {
                    nvEngine.SetFilter(readfilter);
                }
                return nvEngine;
            }
        }

        /// <summary>
        /// Returns the list itself, so callers edit it in place and the contents are passed to the
        /// engine on the next DataEngine read or ReloadDataEngine call.
        /// </summary>
        public List<object> ReadFilter
        {
            get
            {
                return readfilter;
            }
        }

        /// <summary>
        /// Unlike the base class, this keeps an existing engine and only reapplies the filter. When
        /// building a new one it picks the mode as DataEngine does.
        /// </summary>
        public override void ReloadDataEngine()
        {
            if(nvEngine == null)
            {
                if (isQpst)
                {
                    nvEngine = new NVEngine(
                    string.Empty,
                    isTCP: false,
                    isQPST: true,
                    isLegacy: false);
                }
                else
                {
                    // Covers both the legacy and the plain TCP case by passing the flag through,
                    // matching the two TCP branches in DataEngine.
                    nvEngine = new NVEngine(
                    string.Empty,
                    isTCP: true,
                    isQPST: false,
                    isLegacy: isLegacy);
                }
            }
                
            if (readfilter.Count != 0)
            {
                nvEngine.SetFilter(readfilter);
            }
        }
    }



}
