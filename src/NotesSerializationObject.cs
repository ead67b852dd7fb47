using System;
using System.Collections;
using System.Drawing;
using System.IO;
using System.Runtime.Serialization;

namespace SimpleNotesAndScreenshots {
	/// <summary>
	/// The oldest document format, only read now: for each page a GIF screenshot
	/// (null for a blank page), the ink on it and the typed notes; and the alignment.
	/// </summary>
	[Serializable]
	public class NotesSerializationObject : SerializationBinder {
		private ArrayList screenGIFBytes = new ArrayList ();
		private ArrayList inkBytes = new ArrayList ();
		private ArrayList textStrings = new ArrayList ();
		private int alignment;

		public int getSize () { return screenGIFBytes.Count; }
		public int getAlignment () { return alignment; }
		public Image getScreenGIF (int i) {
			if (screenGIFBytes[i]==null) return null;
			return Image.FromStream (new MemoryStream ((byte[])screenGIFBytes[i]));
		}
		public byte[] getInkBytes (int i) { return (byte[])inkBytes[i]; }
		public string getTextString (int i) { return (string)textStrings[i]; }

		// this class, as named in a file written under another assembly name; besides it only its lists
		public override Type BindToType (string assemblyName, string typeName) {
			if (typeName==GetType().Name || typeName.EndsWith ("."+GetType().Name)) return GetType();
			return NotesFileBinder.ListOnly (typeName);
		}
	}
}
