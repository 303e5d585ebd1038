namespace ProductConfigurationController
{
    using System.ComponentModel;

    /// <summary>
    /// This class represents format for RawprogramAndPatch
    /// </summary>
    public class RawprogramAndPatch : INotifyPropertyChanged
    {
        /// <summary>
        /// patch file string
        /// </summary>
        private string patch;

        /// <summary>
        /// Raw program string
        /// </summary>
        private string rawprogram;

        /// <summary>
        /// Gets or sets RawProgram
        /// </summary>
        public string RawProgram
        {
            get { return this.rawprogram; }
            // Notifies on every assignment, even when the name is unchanged.
            set { this.rawprogram = value; this.OnFileNameChanged("RawProgram"); }
        }

        /// <summary>
        /// Gets or sets Patch
        /// </summary>
        public string Patch
        {
            get
            {
                return this.patch;
            }

            set
            {
                this.patch = value;
                // This name must match the property name exactly, or bound views won't refresh.
                this.OnFileNameChanged("Patch");
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        private void OnFileNameChanged(string property)
        {
            // The event is null while no view is subscribed, so raising it unchecked would throw
            // NullReferenceException.
            if (this.PropertyChanged != null)
            {
                this.PropertyChanged(this, new PropertyChangedEventArgs(property));
            }
        }
    }
}
