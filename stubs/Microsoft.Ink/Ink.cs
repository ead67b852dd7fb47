// Stand-in for the Tablet PC ink library (Microsoft.Ink), which needs Windows' own ink
// components. Only the members the program calls, written from its use of them. The pen is
// the mouse: left button the tip, right button held the barrel button, Ctrl held the pen
// inverted (its eraser end). Ink space is HIMETRIC (0.01 mm); Save gives this stand-in's own format.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.IO;
using System.Windows.Forms;

namespace Microsoft.Ink {
	public enum InkOverlayEditingMode { Ink, Delete, Select }
	public enum InkOverlayEraserMode { StrokeErase, PointErase }
	public enum RasterOperation { CopyPen, MaskPen }
	public enum PersistenceFormat { InkSerializedFormat }
	public enum CursorButtonState { Up, Down }

	public delegate void InkCollectorStrokeEventHandler (object sender, InkCollectorStrokeEventArgs e);
	public delegate void InkCollectorCursorButtonDownEventHandler (object sender, InkCollectorCursorButtonDownEventArgs e);
	public delegate void InkCollectorCursorButtonUpEventHandler (object sender, InkCollectorCursorButtonUpEventArgs e);
	public delegate void InkCollectorCursorInRangeEventHandler (object sender, InkCollectorCursorInRangeEventArgs e);
	public delegate void InkCollectorNewInAirPacketsEventHandler (object sender, InkCollectorNewInAirPacketsEventArgs e);
	public delegate void InkOverlayPaintedEventHandler (object sender, PaintEventArgs e);

	public class CursorButton {
		public string Name;
		public CursorButtonState State;
	}

	public class Cursor {
		public List<CursorButton> Buttons = new List<CursorButton> ();
		public bool Inverted;
		internal Cursor (MouseButtons down) {
			Buttons.Add (new CursorButton { Name = "Tip", State = down!=MouseButtons.None ? CursorButtonState.Down : CursorButtonState.Up });
			Buttons.Add (new CursorButton { Name = "Barrel Button", State = (down&MouseButtons.Right)!=0 ? CursorButtonState.Down : CursorButtonState.Up });
			Inverted = (Control.ModifierKeys&Keys.Control)!=0;
		}
	}

	public class InkCollectorCursorEventArgs : EventArgs {
		public Cursor Cursor;
	}
	public class InkCollectorCursorButtonDownEventArgs : InkCollectorCursorEventArgs { }
	public class InkCollectorCursorButtonUpEventArgs : InkCollectorCursorEventArgs { }
	public class InkCollectorCursorInRangeEventArgs : InkCollectorCursorEventArgs { }
	public class InkCollectorNewInAirPacketsEventArgs : InkCollectorCursorEventArgs { }
	public class InkCollectorStrokeEventArgs : InkCollectorCursorEventArgs {
		public Stroke Stroke;
	}

	public class DrawingAttributes {
		public Color Color = Color.Black;
		public float Width = 50f;
		public RasterOperation RasterOperation = RasterOperation.CopyPen;
		internal DrawingAttributes Clone () { return (DrawingAttributes)MemberwiseClone (); }
	}

	public class Stroke {
		internal List<PointF> Points = new List<PointF> ();
		internal DrawingAttributes DrawingAttributes;

		public Rectangle GetBoundingBox () {
			float l = float.MaxValue, t = float.MaxValue, r = float.MinValue, b = float.MinValue;
			foreach (PointF p in Points) {
				l = Math.Min (l, p.X); t = Math.Min (t, p.Y);
				r = Math.Max (r, p.X); b = Math.Max (b, p.Y);
			}
			return Rectangle.FromLTRB ((int)Math.Floor (l), (int)Math.Floor (t), (int)Math.Ceiling (r), (int)Math.Ceiling (b));
		}

		// the points every step apart along the stroke
		internal static List<PointF> Dense (List<PointF> pts, float step) {
			List<PointF> d = new List<PointF> ();
			for (int i=0; i<pts.Count; i++) {
				if (i>0) {
					float dx = pts[i].X-pts[i-1].X, dy = pts[i].Y-pts[i-1].Y;
					int n = (int)(Math.Sqrt (dx*dx+dy*dy)/Math.Max (step, 1f));
					for (int k=1; k<=n; k++) d.Add (new PointF (pts[i-1].X+dx*k/(n+1), pts[i-1].Y+dy*k/(n+1)));
				}
				d.Add (pts[i]);
			}
			return d;
		}
	}

	public class Ink : IDisposable {
		internal List<Stroke> Strokes = new List<Stroke> ();

		public Rectangle GetBoundingBox () {
			Rectangle r = Rectangle.Empty;
			foreach (Stroke s in Strokes) r = r.IsEmpty ? s.GetBoundingBox () : Rectangle.Union (r, s.GetBoundingBox ());
			return r;
		}

		public byte[] Save (PersistenceFormat f) {
			MemoryStream m = new MemoryStream ();
			BinaryWriter w = new BinaryWriter (m);
			w.Write (Strokes.Count);
			foreach (Stroke s in Strokes) {
				w.Write (s.DrawingAttributes.Color.ToArgb ());
				w.Write (s.DrawingAttributes.Width);
				w.Write ((int)s.DrawingAttributes.RasterOperation);
				w.Write (s.Points.Count);
				foreach (PointF p in s.Points) { w.Write (p.X); w.Write (p.Y); }
			}
			return m.ToArray ();
		}

		public void Load (byte[] data) {
			BinaryReader r = new BinaryReader (new MemoryStream (data));
			for (int n=r.ReadInt32 (); n>0; n--) {
				Stroke s = new Stroke ();
				s.DrawingAttributes = new DrawingAttributes { Color = Color.FromArgb (r.ReadInt32 ()), Width = r.ReadSingle (), RasterOperation = (RasterOperation)r.ReadInt32 () };
				for (int k=r.ReadInt32 (); k>0; k--) s.Points.Add (new PointF (r.ReadSingle (), r.ReadSingle ()));
				Strokes.Add (s);
			}
		}

		public void Dispose () { Strokes.Clear (); }
	}

	public class Renderer {
		internal Matrix View = new Matrix ();
		internal Control Owner;

		public void SetViewTransform (Matrix m) {
			View = m.Clone ();
			Owner.Invalidate ();
		}
		// ink space to pixels: the view transform, then HIMETRIC to the device's dots
		internal Matrix ToPixels (float dpi) {
			Matrix m = View.Clone ();
			m.Scale (dpi/2540f, dpi/2540f, MatrixOrder.Append);
			return m;
		}
		public void InkSpaceToPixel (Graphics g, ref Point p) {
			PointF[] pts = { p };
			ToPixels (g.DpiX).TransformPoints (pts);
			p = Point.Round (pts[0]);
		}
		internal PointF PixelToInkSpace (Point p) {
			PointF[] pts = { p };
			using (Graphics g = Owner.CreateGraphics ()) {
				Matrix m = ToPixels (g.DpiX);
				m.Invert ();
				m.TransformPoints (pts);
			}
			return pts[0];
		}
	}

	/// <summary>
	/// A PictureBox that collects ink from the mouse while InkEnabled is set, and draws it over its picture.
	/// </summary>
	public class InkPicture : PictureBox {
		private Ink ink = new Ink ();
		private bool autoRedraw = true;
		private bool enabled = true;
		private Stroke current;
		private List<PointF> lasso;
		private bool moving;
		private PointF last;

		public Renderer Renderer = new Renderer ();
		public DrawingAttributes DefaultDrawingAttributes = new DrawingAttributes ();
		public InkOverlayEditingMode EditingMode;
		public InkOverlayEraserMode EraserMode;
		public int EraserWidth;
		public int MarginX, MarginY;
		public bool InkEnabled;
		public List<Stroke> Selection = new List<Stroke> ();

		public event InkCollectorStrokeEventHandler Stroke;
		public event InkCollectorCursorButtonDownEventHandler CursorButtonDown;
		public event InkCollectorCursorButtonUpEventHandler CursorButtonUp;
		public event InkCollectorCursorInRangeEventHandler CursorInRange;
		public event InkCollectorNewInAirPacketsEventHandler NewInAirPackets;
		public event InkOverlayPaintedEventHandler Painted;

		public InkPicture () {
			Renderer.Owner = this;
			DoubleBuffered = true;
		}

		public Ink Ink {
			get { return ink; }
			set { ink = value; Selection.Clear (); Invalidate (); }
		}
		public bool AutoRedraw {
			get { return autoRedraw; }
			set { autoRedraw = value; Invalidate (); }
		}
		public bool CollectingInk {
			get { return current!=null; }
		}
		// its own setting, as on Windows, where a dialog disables its owner window without
		// lowering the Enabled of the controls on it, as Mono does
		public new bool Enabled {
			get { return enabled; }
			set { base.Enabled = enabled = value; }
		}

		protected override void OnMouseEnter (EventArgs e) {
			base.OnMouseEnter (e);
			if (CursorInRange!=null) CursorInRange (this, new InkCollectorCursorInRangeEventArgs { Cursor = new Cursor (MouseButtons) });
		}

		protected override void OnMouseDown (MouseEventArgs e) {
			base.OnMouseDown (e);
			if (!InkEnabled) return;
			if (CursorButtonDown!=null) CursorButtonDown (this, new InkCollectorCursorButtonDownEventArgs { Cursor = new Cursor (e.Button) });
			last = Renderer.PixelToInkSpace (e.Location);
			if (EditingMode==InkOverlayEditingMode.Ink) {
				current = new Stroke ();
				current.DrawingAttributes = DefaultDrawingAttributes.Clone ();
				current.Points.Add (last);
			} else if (EditingMode==InkOverlayEditingMode.Delete) {
				Erase (last);
			} else {
				moving = Selection.Count>0 && SelectionBounds ().Contains (last);
				if (!moving) {
					Selection.Clear ();
					lasso = new List<PointF> { last };
				}
			}
			Invalidate ();
		}

		protected override void OnMouseMove (MouseEventArgs e) {
			base.OnMouseMove (e);
			PointF p = Renderer.PixelToInkSpace (e.Location);
			if (current!=null) current.Points.Add (p);
			else if (lasso!=null) lasso.Add (p);
			else if (moving) {
				foreach (Stroke s in Selection)
					for (int i=0; i<s.Points.Count; i++) s.Points[i] = new PointF (s.Points[i].X+p.X-last.X, s.Points[i].Y+p.Y-last.Y);
			} else if (e.Button!=MouseButtons.None && InkEnabled && EditingMode==InkOverlayEditingMode.Delete) {
				foreach (PointF q in Microsoft.Ink.Stroke.Dense (new List<PointF> { last, p }, Math.Max (EraserWidth/2f, 20f))) Erase (q);
			} else if (e.Button==MouseButtons.None) {
				if (NewInAirPackets!=null) NewInAirPackets (this, new InkCollectorNewInAirPacketsEventArgs { Cursor = new Cursor (e.Button) });
				return;
			} else return;
			last = p;
			Invalidate ();
		}

		protected override void OnMouseUp (MouseEventArgs e) {
			base.OnMouseUp (e);
			Stroke done = current;
			current = null;
			moving = false;
			if (done!=null) {
				ink.Strokes.Add (done);
				if (Stroke!=null) Stroke (this, new InkCollectorStrokeEventArgs { Cursor = new Cursor (e.Button), Stroke = done });
			}
			if (lasso!=null) {
				using (GraphicsPath path = new GraphicsPath ()) {
					if (lasso.Count>2) path.AddPolygon (lasso.ToArray ());
					foreach (Stroke s in ink.Strokes)
						if (s.Points.TrueForAll (q => path.IsVisible (q))) Selection.Add (s);
				}
				lasso = null;
			}
			if (CursorButtonUp!=null) CursorButtonUp (this, new InkCollectorCursorButtonUpEventArgs { Cursor = new Cursor (MouseButtons.None) });
			Invalidate ();
		}

		private RectangleF SelectionBounds () {
			RectangleF r = Selection[0].GetBoundingBox ();
			foreach (Stroke s in Selection) r = RectangleF.Union (r, s.GetBoundingBox ());
			return r;
		}

		// the eraser at p: whole strokes it touches, or only their parts within its width
		private void Erase (PointF p) {
			List<Stroke> kept = new List<Stroke> ();
			foreach (Stroke s in ink.Strokes) {
				float r = EraserWidth/2f+s.DrawingAttributes.Width/2f;
				List<PointF> pts = Microsoft.Ink.Stroke.Dense (s.Points, r/2f);
				Predicate<PointF> near = q => (q.X-p.X)*(q.X-p.X)+(q.Y-p.Y)*(q.Y-p.Y)<=r*r;
				if (!pts.Exists (near)) kept.Add (s);
				else if (EraserMode==InkOverlayEraserMode.PointErase) {
					Stroke part = null;
					foreach (PointF q in pts) {
						if (near (q)) { part = null; continue; }
						if (part==null) {
							part = new Stroke { DrawingAttributes = s.DrawingAttributes };
							kept.Add (part);
						}
						part.Points.Add (q);
					}
				}
			}
			ink.Strokes = kept;
			Selection.Clear ();
		}

		protected override void OnPaint (PaintEventArgs e) {
			base.OnPaint (e);
			GraphicsState state = e.Graphics.Save ();
			e.Graphics.SmoothingMode = SmoothingMode.AntiAlias;
			Matrix m = Renderer.ToPixels (e.Graphics.DpiX);
			// a view of no size shows no ink
			if (m.IsInvertible) e.Graphics.Transform = m;
			List<Stroke> strokes = new List<Stroke> (ink.Strokes);
			if (current!=null) strokes.Add (current);
			if (autoRedraw && m.IsInvertible) {
				foreach (Stroke s in strokes) {
					DrawingAttributes a = s.DrawingAttributes;
					// MaskPen is drawn here as the ink colour at half opacity. The library instead
					// combines pen and background pixel by pixel, as the Windows mask-pen raster
					// operation does (pen AND screen), so highlighter colours blend differently
					// here than on Windows.
					Color c = Color.FromArgb (a.RasterOperation==RasterOperation.MaskPen ? 128 : 255, a.Color);
					using (Pen pen = new Pen (c, a.Width)) {
						pen.StartCap = pen.EndCap = LineCap.Round;
						pen.LineJoin = LineJoin.Round;
						PointF[] pts = s.Points.Count>1 ? s.Points.ToArray () : new PointF[] { s.Points[0], s.Points[0] };
						e.Graphics.DrawLines (pen, pts);
						if (Selection.Contains (s)) e.Graphics.DrawRectangle (Pens.Gray, s.GetBoundingBox ());
					}
				}
			}
			if (lasso!=null && lasso.Count>1) e.Graphics.DrawLines (Pens.Gray, lasso.ToArray ());
			e.Graphics.Restore (state);
			if (Painted!=null) Painted (this, e);
		}
	}
}
