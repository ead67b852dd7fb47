using System;
using System.Collections;
using System.Drawing;
using System.IO;
using System.Runtime.Serialization;

namespace SimpleNotesAndScreenshots {
	/// <summary>
	/// The document: for each page its screenshot, the ink on it, the typed notes
	/// and the handwritten notes; and the screenshot alignment.
	/// </summary>
	[Serializable]
	public class NotesSerializationObjectV2 : SerializationBinder {
		private ArrayList screenBytes = new ArrayList ();
		private ArrayList inkOnScreenBytes = new ArrayList ();
		private ArrayList textNotesStrings = new ArrayList ();
		// files of earlier builds may lack the handwritten notes
		[OptionalField]
		private ArrayList inkNotesBytes = new ArrayList ();
		private int alignment;

		public void addScreenBytes (byte[] b) { screenBytes.Add (b); }
		public void insertScreenBytes (byte[] b, int i) { screenBytes.Insert (i, b); }
		public void removeAtScreenBytes (int i) { screenBytes.RemoveAt (i); }
		public byte[] getScreenBYTES (int i) { return (byte[])screenBytes[i]; }
		public Image getScreenIMAGE (int i) {
			if (screenBytes[i]==null) return null;
			return Image.FromStream (new MemoryStream (getScreenBYTES (i)));
		}

		public void addInkOnScreenBytes (byte[] b) { inkOnScreenBytes.Add (b); }
		public void addInkOnScreenBytes (byte[] b, int i) { inkOnScreenBytes[i] = b; }
		public void insertInkOnScreenBytes (byte[] b, int i) { inkOnScreenBytes.Insert (i, b); }
		public void removeAtInkOnScreenBytes (int i) { inkOnScreenBytes.RemoveAt (i); }
		public byte[] getInkOnScreenBytes (int i) { return (byte[])inkOnScreenBytes[i]; }

		public void addTextNotesString (string s) { textNotesStrings.Add (s); }
		public void addTextNotesString (string s, int i) { textNotesStrings[i] = s; }
		public void insertTextNotesString (string s, int i) { textNotesStrings.Insert (i, s); }
		public void removeAtTextNotesString (int i) { textNotesStrings.RemoveAt (i); }
		public string getTextNotesString (int i) { return (string)textNotesStrings[i]; }

		public void addInkNotesBytes (byte[] b) { inkNotesBytes.Add (b); }
		public void addInkNotesBytes (byte[] b, int i) { inkNotesBytes[i] = b; }
		public void insertInkNotesBytes (byte[] b, int i) { inkNotesBytes.Insert (i, b); }
		public void removeAtInkNotesBytes (int i) { inkNotesBytes.RemoveAt (i); }
		public byte[] getInkNotesBytes (int i) { return (byte[])inkNotesBytes[i]; }

		public int getSize () { return screenBytes.Count; }
		public void setAlignment (int a) { alignment = a; }
		public int getAlignment () { return alignment; }

		public void Clear () {
			screenBytes.Clear ();
			inkOnScreenBytes.Clear ();
			textNotesStrings.Clear ();
			inkNotesBytes.Clear ();
		}

		// this class, as named in a file written under another assembly name; besides it only its lists
		public override Type BindToType (string assemblyName, string typeName) {
			if (typeName==GetType().Name || typeName.EndsWith ("."+GetType().Name)) return GetType();
			return NotesFileBinder.ListOnly (typeName);
		}
	}

	/// <summary>
	/// Lets a file build only this build's document and the lists it holds: no other type is made from a file.
	/// </summary>
	public class NotesFileBinder : SerializationBinder {
		public override Type BindToType (string assemblyName, string typeName) {
			if (typeName==typeof (NotesSerializationObjectV2).FullName) return null;
			return ListOnly (typeName);
		}
		// null resolves the lists as usual; any other type is refused
		public static Type ListOnly (string typeName) {
			if (typeName==typeof (ArrayList).FullName) return null;
			throw new SerializationException ("No document holds a "+typeName);
		}
	}
}
