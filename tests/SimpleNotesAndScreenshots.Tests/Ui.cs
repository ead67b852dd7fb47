using System;
using System.Collections;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Threading;
using System.Windows.Forms;
using Microsoft.Ink;
using SimpleNotesAndScreenshots;
using Timer = System.Windows.Forms.Timer;

[assembly: Xunit.CollectionBehavior (DisableTestParallelization = true)]

namespace SimpleNotesAndScreenshots.Tests {
	// Drives Form1 as a user does: its menus, toolbar, dialogs and the mouse on its ink.
	static class Ui {
		const BindingFlags Any = BindingFlags.Public|BindingFlags.NonPublic|BindingFlags.Instance|BindingFlags.Static;
		static readonly Queue<Action<Form>> answers = new Queue<Action<Form>> ();
		static readonly HashSet<Form> answered = new HashSet<Form> ();
		public static readonly List<string> Captions = new List<string> ();
		public static readonly string Prefs = Application.StartupPath+"\\prefs."+Environment.UserName;

		// every test runs on one thread, as the program's windows all live on one
		static readonly BlockingCollection<Action> tests = new BlockingCollection<Action> ();
		static Ui () {
			Thread t = new Thread (() => { foreach (Action a in tests.GetConsumingEnumerable ()) a (); }) { IsBackground = true };
			t.SetApartmentState (ApartmentState.STA);
			t.Start ();
		}
		public static void Run (Action test) {
			Exception error = null;
			using (ManualResetEventSlim done = new ManualResetEventSlim ()) {
				tests.Add (() => { try { test (); } catch (Exception e) { error = e; } done.Set (); });
				done.Wait ();
			}
			if (error!=null) ExceptionDispatchInfo.Capture (error).Throw ();
		}

		// Form1 as Main creates it, shown
		public static Form1 Start (params string[] argv) {
			Form1 f = new Form1 (argv);
			f.Show ();
			Pump ();
			return f;
		}

		public static void Pump (int ms = 100) {
			Stopwatch w = Stopwatch.StartNew ();
			while (w.ElapsedMilliseconds<ms) { Application.DoEvents (); Thread.Sleep (5); }
		}

		public static T Get<T> (object o, string name) {
			Type t = o.GetType ();
			while (t.GetField (name, Any)==null) t = t.BaseType;
			return (T)t.GetField (name, Any).GetValue (o);
		}
		public static object Call (object o, string name, params object[] args) {
			return o.GetType ().GetMethod (name, Any, null, args.Select (a => a.GetType ()).ToArray (), null).Invoke (o, args);
		}

		public static void Click (Form1 f, string menuItem) {
			Get<MenuItem> (f, menuItem).PerformClick ();
			Pump (50);
		}
		public static void Toolbar (Form1 f, string button) {
			ToolBar bar = Get<ToolBar> (f, "toolBar1");
			Call (bar, "OnButtonClick", new ToolBarButtonClickEventArgs (Get<ToolBarButton> (f, button)));
			Pump (50);
		}
		public static string Status (Form1 f, int panel) {
			return Get<StatusBar> (f, "statusBar1").Panels[panel].Text;
		}

		// the next dialog that opens is handed to act, which closes it
		public static void Answer (Action<Form> act) {
			answers.Enqueue (act);
			Timer t = new Timer { Interval = 50 };
			// a file dialog's form comes back for the next file dialog
			answered.RemoveWhere (x => !x.Visible);
			t.Tick += (s, e) => {
				if (answers.Count==0) { t.Stop (); return; }
				Form d = Application.OpenForms.Cast<Form> ().LastOrDefault (x => x.Modal && x.Visible && !answered.Contains (x));
				if (d==null) return;
				t.Stop ();
				answered.Add (d);
				Captions.Add (d.Text);
				answers.Dequeue () (d);
			};
			t.Start ();
		}
		// how many answers found no dialog; they are dropped
		public static int Unanswered () {
			int n = answers.Count;
			answers.Clear ();
			return n;
		}
		public static void Reply (DialogResult r) {
			Answer (d => d.DialogResult = r);
		}
		// a file dialog of Form1's: the file names typed in, then Open or Save
		public static void Files (Form1 f, string dialog, params string[] paths) {
			Answer (d => {
				FileDialog fd = Get<FileDialog> (f, dialog);
				Get<ComboBox> (fd, "fileNameComboBox").Text = paths.Length==1 ? paths[0] : string.Join (" ", paths.Select (p => "\""+p+"\""));
				Get<Button> (fd, "openSaveButton").PerformClick ();
			});
		}

		public static string Temp (string name) {
			string dir = Path.Combine (Path.GetTempPath (), "snas-"+Guid.NewGuid ().ToString ("N"));
			Directory.CreateDirectory (dir);
			return Path.Combine (dir, name);
		}

		// the window system hands the pen only to a control enabled and shown, with its parents
		static void Reach (Control c) {
			if (!c.Enabled || !c.Visible) throw new InvalidOperationException ("the pen can't reach "+c.Name);
		}
		// the pen on an ink picture: down at the first point, through the others, up at the last
		public static void Draw (InkPicture p, MouseButtons b, params int[] xy) {
			Reach (p);
			Call (p, "OnMouseDown", new MouseEventArgs (b, 1, xy[0], xy[1], 0));
			for (int i=2; i<xy.Length; i+=2) Call (p, "OnMouseMove", new MouseEventArgs (b, 0, xy[i], xy[i+1], 0));
			Call (p, "OnMouseUp", new MouseEventArgs (b, 1, xy[xy.Length-2], xy[xy.Length-1], 0));
			Pump (20);
		}
		public static void Hover (InkPicture p, int x, int y) {
			Reach (p);
			Call (p, "OnMouseMove", new MouseEventArgs (MouseButtons.None, 0, x, y, 0));
		}
		public static IList Strokes (InkPicture p) {
			return Get<IList> (p.Ink, "Strokes");
		}
		public static object Attributes (InkPicture p, int stroke) {
			return Get<object> (Strokes (p)[stroke], "DrawingAttributes");
		}
		// a modifier key held, as the X keyboard reports it: Ctrl inverts the pen
		public static void Hold (Keys key, bool down) {
			object keyboard = typeof (Control).Assembly.GetType ("System.Windows.Forms.XplatUIX11").GetField ("Keyboard", Any).GetValue (null);
			Get<byte[]> (keyboard, "key_state_table")[(int)key] = (byte)(down ? 0x80 : 0);
		}
	}
}
