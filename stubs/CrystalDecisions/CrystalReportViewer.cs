// Stand-in for the report viewer control, which can't be had here: a scrollable panel that paints
// the ReportDocument's pages one under another on white sheets, using the same rendering as printing.
using System.Drawing;
using System.Windows.Forms;
using CrystalDecisions.CrystalReports.Engine;

namespace CrystalDecisions.Windows.Forms
{
    public class CrystalReportViewer : Panel
    {
        const int SheetW = 850, SheetH = 1100, Edge = 50, Gap = 20;
        static readonly Rectangle Content = new Rectangle(Edge, Edge, SheetW - 2 * Edge, SheetH - 2 * Edge);
        object reportSource;
        int pages;

        public CrystalReportViewer()
        {
            AutoScroll = true;
            BackColor = Color.DimGray;
            DoubleBuffered = true;
            SetStyle(ControlStyles.ResizeRedraw, true);
        }

        /// <summary>The ReportDocument shown; setting it lays the pages out again and repaints.</summary>
        public object ReportSource
        {
            get { return reportSource; }
            set
            {
                reportSource = value;
                pages = 0;
                if (value is ReportDocument doc)
                    using (var bmp = new Bitmap(1, 1))
                    using (Graphics g = Graphics.FromImage(bmp))
                        pages = doc.GetPageCount(g, Content);
                AutoScrollMinSize = new Size(SheetW + 2 * Gap, pages * (SheetH + Gap) + Gap);
                Invalidate();
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (!(reportSource is ReportDocument doc)) return;
            int left = System.Math.Max(Gap, (ClientSize.Width - SheetW) / 2) + AutoScrollPosition.X;
            for (int p = 1; p <= pages; p++)
            {
                var sheet = new Rectangle(left, Gap + (p - 1) * (SheetH + Gap) + AutoScrollPosition.Y, SheetW, SheetH);
                if (!sheet.IntersectsWith(e.ClipRectangle)) continue;
                e.Graphics.FillRectangle(Brushes.White, sheet);
                e.Graphics.DrawRectangle(Pens.Black, sheet);
                var state = e.Graphics.Save();
                e.Graphics.TranslateTransform(sheet.Left, sheet.Top);
                doc.DrawPage(e.Graphics, Content, p);
                e.Graphics.Restore(state);
            }
        }
    }
}
