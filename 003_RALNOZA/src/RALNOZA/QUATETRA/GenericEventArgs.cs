/*
 * Event-argument classes that each carry one mutable value, a string or an int, set by constructor
 * or property.
 */
using System;

namespace RALNOZA.QUATETRA
{
    public class TextEventArgs : EventArgs
    {
        private string text;
        public string Text
        {
            get => text;
            set => text = value;
        }

        /// <summary>
        /// Leaves Text null until it is assigned.
        /// </summary>
        public TextEventArgs()
        {
        }

        public TextEventArgs(string text)
        {
            Text = text;
        }
    }

    public class IntEventArgs : EventArgs
    {
        private int data;
        public int Data
        {
            get => data;
            set => data = value;
        }

        /// <summary>
        /// Leaves Data at zero until it is assigned.
        /// </summary>
        public IntEventArgs()
        {
        }

        public IntEventArgs(int data)
        {
            Data = data;
        }
    }
}
