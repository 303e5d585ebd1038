using System;
using System.Windows.Input;

namespace PlatformConfiguration.Mvvm
{
    /// <summary>
    /// Shows the wait cursor from construction until disposed.
    /// </summary>
    public sealed class BusyCursor : IDisposable
    {
        private readonly Cursor previousCursor;

        public BusyCursor()
        {
            previousCursor = Mouse.OverrideCursor;
            Mouse.OverrideCursor = Cursors.Wait;
        }

        public void Dispose()
        {
            Mouse.OverrideCursor = previousCursor;
        }
    }
}
