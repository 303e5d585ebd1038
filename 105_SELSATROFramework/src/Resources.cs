namespace SELSATRO.Framework
{
	using System.Drawing;
	using System.IO;
	using System.Reflection;

	// This class is mainly just to make getting resources easier in a deployed package...
	public class Resources
	{
		// Note: name should include file name including extension: i.e. Slate.exe, Spinner.m4r, etc...
		public static Stream GetResource(string name)
		{
			// Resources are looked up under the SELSATRO.Framework.Resources namespace prefix; an
			// unknown name gives null.
			return Assembly.GetAssembly(typeof(Resources)).GetManifestResourceStream("SELSATRO.Framework.Resources." + name);
		}

		public static Image GetImage(string name)
		{
			// Image.FromStream throws on a null stream, so a missing resource fails here.
			return Image.FromStream(GetResource(name));
		}
	}
}
