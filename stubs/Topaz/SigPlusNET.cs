// Device stand-in: the Topaz signature pad and its SigPlusNET SDK can't be had here. This control plays the
// pad: it shows the pad's 240x128 LCD scaled to the control (the graphics and strings the program sends, at
// their LCD positions) and, while the tablet state is 1, takes the pen from the mouse. Hot spots are key areas
// on the LCD: a stroke touching one is a key tap, not signature. Safe to call from any thread.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace Topaz
{
    public class SigPlusNET : Control
    {
        class Item { public Point Pos; public Bitmap Image; public Font Font; public string Text; }

        readonly object gate = new object();
        // shown: what the LCD shows; background: what was sent to destination 1, shown by LCDRefresh modes 2 and 10
        readonly List<Item> shown = new List<Item>(), background = new List<Item>();
        readonly List<List<PointF>> strokes = new List<List<PointF>>(); // kept signature points, LCD coordinates
        readonly Dictionary<int, RectangleF> hotSpots = new Dictionary<int, RectangleF>();
        List<PointF> stroke, lastStroke = new List<PointF>();
        RectangleF sigWindow = new RectangleF(0, 0, 240, 128);
        int state;

        public event EventHandler PenUp;

        public SigPlusNET()
        {
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.UserPaint | ControlStyles.ResizeRedraw, true);
        }

        void Locked(Action change) { lock (gate) change(); Repaint(); }

        void Repaint()
        {
            try
            {
                if (!IsHandleCreated) return;
                if (InvokeRequired) BeginInvoke((MethodInvoker)Invalidate);
                else { Refresh(); PointToScreen(Point.Empty); }
                // painted at once, as the program may block the UI thread next (Thread.Sleep in PenUp); the display
                // round trip of PointToScreen sends the painting out to the screen under Mono/X11
            }
            catch (InvalidOperationException) { } // handle destroyed meanwhile
        }

        public void SetTabletState(int s) { lock (gate) { state = s; if (s != 1) stroke = null; } }
        public void ClearTablet() => Locked(() => { strokes.Clear(); stroke = null; });
        public int NumberOfTabletPoints() { lock (gate) return strokes.Sum(s => s.Count); }
        public void LCDClear() => Locked(() => { shown.Clear(); background.Clear(); });

        // mode 0 clears the area, modes 2 and 10 show the background there; other modes change nothing here
        public void LCDRefresh(int mode, int x, int y, int w, int h) => Locked(() =>
        {
            if (mode != 0 && mode != 2 && mode != 10) return;
            var r = new Rectangle(x, y, w, h);
            shown.RemoveAll(i => r.Contains(i.Pos));
            if (mode != 0) foreach (var i in background.Where(i => r.Contains(i.Pos))) Put(shown, i);
        });

        public void LCDSetWindow(int x, int y, int w, int h) { }
        public void SetSigWindow(int coordinates, int x, int y, int w, int h) { lock (gate) sigWindow = new RectangleF(x, y, w, h); }
        public void KeyPadClearHotSpotList() { lock (gate) hotSpots.Clear(); }
        public void SetLCDCaptureMode(int mode) { }
        public void SetTranslateBitmapEnable(bool enable) { }
        public void KeyPadAddHotSpot(int id, int coordinates, int x, int y, int w, int h) { lock (gate) hotSpots[id] = new RectangleF(x, y, w, h); }
        public int KeyPadQueryHotSpot(int id) { lock (gate) return Hits(id); }
        int Hits(int id) => hotSpots.TryGetValue(id, out var r) ? lastStroke.Count(r.Contains) : 0;

        public void LCDSendGraphic(int dest, int mode, int x, int y, Bitmap bitmap)
        {
            var copy = new Bitmap(bitmap);
            Locked(() => Put(dest == 1 ? background : shown, new Item { Pos = new Point(x, y), Image = copy }));
        }

        public void LCDWriteString(int dest, int mode, int x, int y, Font font, string text) =>
            Locked(() => Put(dest == 1 ? background : shown, new Item { Pos = new Point(x, y), Font = font, Text = text }));

        static void Put(List<Item> list, Item item) { list.RemoveAll(i => i.Pos == item.Pos); list.Add(item); }

        public void ClearSigWindow(int area) { } // keeps the points: the program counts them right after this call
        public void SetEncryptionMode(int mode) { }
        public void SetSigCompressionMode(int mode) { }

        PointF Lcd(Point p) => new PointF(p.X * 240f / Math.Max(1, ClientSize.Width), p.Y * 128f / Math.Max(1, ClientSize.Height));

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            lock (gate) if (state == 1 && e.Button == MouseButtons.Left) stroke = new List<PointF> { Lcd(e.Location) };
            Repaint();
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            lock (gate) { if (stroke == null) return; stroke.Add(Lcd(e.Location)); }
            Repaint();
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            lock (gate)
            {
                if (stroke == null) return;
                lastStroke = stroke;
                stroke = null;
                if (!hotSpots.Keys.Any(id => Hits(id) > 0))
                {
                    var kept = lastStroke.FindAll(sigWindow.Contains);
                    if (kept.Count > 0) strokes.Add(kept);
                }
            }
            Repaint();
            PenUp?.Invoke(this, EventArgs.Empty);
        }

        // the LCD is drawn at its own 240x128 resolution, then scaled to the control; the ink is drawn at control scale
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            float sx = ClientSize.Width / 240f, sy = ClientSize.Height / 128f;
            using (var lcd = new Bitmap(240, 128))
            using (var pen = new Pen(Color.Black, 2))
                lock (gate)
                {
                    using (var g = Graphics.FromImage(lcd))
                        foreach (var i in shown)
                            if (i.Image != null) g.DrawImage(i.Image, i.Pos.X, i.Pos.Y, i.Image.Width, i.Image.Height);
                            else g.DrawString(i.Text, i.Font, Brushes.Black, i.Pos.X, i.Pos.Y);
                    e.Graphics.DrawImage(lcd, ClientRectangle);
                    foreach (var s in stroke == null ? strokes : strokes.Concat(new[] { stroke }))
                    {
                        var p = s.Select(q => new PointF(q.X * sx, q.Y * sy)).ToArray();
                        if (p.Length > 1) e.Graphics.DrawLines(pen, p);
                        else e.Graphics.FillRectangle(Brushes.Black, p[0].X, p[0].Y, 2, 2);
                    }
                }
        }
    }
}
