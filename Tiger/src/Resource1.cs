/*
 * Gives the views their images by name from the assembly's embedded Tiger.Resource1 resources. One
 * ResourceManager is made on first use and kept. Each image property passes its own name to
 * GetImage, which fetches the object and casts it to Bitmap.
 */
using System.Drawing;
using System.Resources;

namespace Tiger
{
	/// <summary>
	/// The images the views show, kept in Resource1.resx (blank placeholders).
	/// </summary>
	internal static class Resource1
	{
		/// <summary>
		/// Shared by every image property; null until ResourceManager is first read.
		/// </summary>
		private static ResourceManager resourceManager;

		internal static ResourceManager ResourceManager
		{
			get
			{
				// Made on the first request, so nothing is looked up until a view asks for an
				// image. Tiger.Resource1 must match the embedded resources' root name, or lookups
				// throw MissingManifestResourceException.
				if (resourceManager == null)
				{
					resourceManager = new ResourceManager("Tiger.Resource1", typeof(Resource1).Assembly);
				}
				return resourceManager;
			}
		}

		/// <summary>
		/// GetObject gives null for a name not in the resources, so the property then returns null;
		/// an entry that is not a Bitmap makes the cast throw InvalidCastException.
		/// </summary>
		private static Bitmap GetImage(string name)
		{
			return (Bitmap)ResourceManager.GetObject(name);
		}

		/// <summary>
		/// Each property looks its image up again on every read, since nothing is cached in this
		/// class; the string must match the entry's name in Resource1.resx exactly.
		/// </summary>
		internal static Bitmap Absolute { get { return GetImage("Absolute"); } }
		internal static Bitmap Alarm { get { return GetImage("Alarm"); } }
		internal static Bitmap Calibration { get { return GetImage("Calibration"); } }
		internal static Bitmap Clock { get { return GetImage("Clock"); } }
		internal static Bitmap Clock_12hr { get { return GetImage("Clock_12hr"); } }
		internal static Bitmap Clock_24hr { get { return GetImage("Clock_24hr"); } }
		internal static Bitmap Cycle { get { return GetImage("Cycle"); } }
		internal static Bitmap Datalog { get { return GetImage("Datalog"); } }
		internal static Bitmap Datalog_Memory { get { return GetImage("Datalog_Memory"); } }
		internal static Bitmap DeviceName { get { return GetImage("DeviceName"); } }
		internal static Bitmap Lamp { get { return GetImage("Lamp"); } }
		internal static Bitmap Lamp_10p2 { get { return GetImage("Lamp_10p2"); } }
		internal static Bitmap Lamp_10p6 { get { return GetImage("Lamp_10p6"); } }
		internal static Bitmap Lamp_11p7 { get { return GetImage("Lamp_11p7"); } }
		internal static Bitmap Lamp_8p4 { get { return GetImage("Lamp_8p4"); } }
		internal static Bitmap Lamp_9p8 { get { return GetImage("Lamp_9p8"); } }
		internal static Bitmap Large_Sleep { get { return GetImage("Large_Sleep"); } }
		internal static Bitmap Lock { get { return GetImage("Lock"); } }
		internal static Bitmap Lock_Locked { get { return GetImage("Lock_Locked"); } }
		internal static Bitmap OnOff { get { return GetImage("OnOff"); } }
		internal static Bitmap Relative { get { return GetImage("Relative"); } }
		internal static Bitmap Small_App { get { return GetImage("Small_App"); } }
		internal static Bitmap Small_Gas { get { return GetImage("Small_Gas"); } }
		internal static Bitmap Small_Sleep { get { return GetImage("Small_Sleep"); } }
		internal static Bitmap TigerSelect { get { return GetImage("TigerSelect"); } }
		internal static Bitmap ToDevice { get { return GetImage("ToDevice"); } }
		internal static Bitmap UOM_MGPM3 { get { return GetImage("UOM_MGPM3"); } }
		internal static Bitmap UOM_PPB { get { return GetImage("UOM_PPB"); } }
		internal static Bitmap UOM_PPM { get { return GetImage("UOM_PPM"); } }
		internal static Bitmap UOM_UGPM3 { get { return GetImage("UOM_UGPM3"); } }
		internal static Bitmap UserToDevice { get { return GetImage("UserToDevice"); } }
		internal static Bitmap Vibrate { get { return GetImage("Vibrate"); } }
		internal static Bitmap Vibrate_Off { get { return GetImage("Vibrate_Off"); } }
		internal static Bitmap Vibrate_On { get { return GetImage("Vibrate_On"); } }
		internal static Bitmap Zero { get { return GetImage("Zero"); } }
		internal static Bitmap Zones { get { return GetImage("Zones"); } }
	}
}
