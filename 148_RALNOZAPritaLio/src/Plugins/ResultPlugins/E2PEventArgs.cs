using System;
using RALNOZA.PritaLio.FormatDescriptorDataStructures;

namespace RALNOZA.PritaLio.Plugins.ResultPlugins
{
    /// <summary>
    /// This Class lets the Plugin get an object of EtoPCmd through E2P class events handlers
    /// </summary>
   public class E2PEventArgs:EventArgs
    {
        /// <summary>
        /// Holds no value until the raiser sets E2PCommand; a handler reading it first gets null.
        /// </summary>
        E2P e2pCommand;

        public E2P E2PCommand
        {
          get
          {
              return e2pCommand;
          }
          set
          {
              e2pCommand = value;
          }
        }
    }
}
