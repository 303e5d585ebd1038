/*
 * Event arguments carrying a string key plus an optional object payload, with settable properties
 * for both.
 */
using System;

namespace RALNOZA.QTMApplication
{
	public class PluginMenuEventsArgs : EventArgs
	{
		/// <summary>
		/// Empty, not null, after the parameterless constructor, so ToString then returns an empty
		/// string.
		/// </summary>
		string key = "";
        private object message;


		public PluginMenuEventsArgs(){}

		public PluginMenuEventsArgs(string key){this.key = key;}

        public PluginMenuEventsArgs(string key, object message) { this.key = key; this.message = message; }

		public string Key {get{return key;} set{key=value;}}

        public object Message { get { return message; } set { message = value; } }

		public override string ToString(){return key;}

	}
}
