// Stand-in for the report engine, which can't be had here: a plain renderer that draws the
// report's title, its parameter values and the first table of its data source as a grid, page by
// page, for both the viewer and the printer. It does not read .rpt files.
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using CrystalDecisions.Shared;

namespace CrystalDecisions.CrystalReports.Engine
{
    public class ReportDocument
    {
        protected string name;
        DataSet data;
        readonly List<KeyValuePair<string, object>> parameters = new List<KeyValuePair<string, object>>();
        Layout layout;

        public PrintOptions PrintOptions { get; } = new PrintOptions();

        /// <summary>Title drawn at the top of each page.</summary>
        public virtual string Title => name ?? "";

        /// <summary>Only remembers the report's name (the file name without extension) as its title.</summary>
        public void Load(string fileName) { name = Path.GetFileNameWithoutExtension(fileName); layout = null; }

        public void SetDataSource(DataSet dataSet) { data = dataSet; layout = null; }

        /// <summary>Values are drawn under the title in the order first set; setting one again replaces it.</summary>
        public void SetParameterValue(string parameterName, object value)
        {
            int i = parameters.FindIndex(p => p.Key == parameterName);
            var kv = new KeyValuePair<string, object>(parameterName, value);
            if (i < 0) parameters.Add(kv); else parameters[i] = kv;
            layout = null;
        }

        /// <summary>Lets go of the data, parameters and layout the document holds.</summary>
        public void Close() { data = null; parameters.Clear(); layout = null; }

        /// <summary>Prints through PrintDocument to PrintOptions.PrinterName; pages 0,0 mean all.</summary>
        public void PrintToPrinter(int nCopies, bool collated, int startPageN, int endPageN)
        {
            using (var pd = new PrintDocument())
            {
                if (!string.IsNullOrEmpty(PrintOptions.PrinterName)) pd.PrinterSettings.PrinterName = PrintOptions.PrinterName;
                pd.PrinterSettings.Copies = (short)Math.Max(1, nCopies);
                pd.PrinterSettings.Collate = collated;
                pd.DocumentName = Title;
                pd.DefaultPageSettings.Margins = new Margins(50, 50, 50, 50);
                int page = 0, last = 0;
                pd.PrintPage += (s, e) =>
                {
                    // Each page is drawn on a 200 dpi bitmap and that is printed: Mono's printing
                    // drops text drawn into a layout rectangle and misplaces the rest.
                    Rectangle b = e.MarginBounds, area = new Rectangle(0, 0, b.Width, b.Height);
                    using (var bmp = new Bitmap(b.Width * 2, b.Height * 2))
                    {
                        bmp.SetResolution(200, 200);
                        using (Graphics g = Graphics.FromImage(bmp))
                        {
                            g.Clear(Color.White);
                            g.ScaleTransform(2, 2);
                            if (page == 0)
                            {
                                int count = GetPageCount(g, area);
                                page = startPageN > 0 ? Math.Min(startPageN, count) : 1;
                                last = endPageN > 0 ? Math.Min(Math.Max(endPageN, page), count) : count;
                            }
                            DrawPage(g, area, page);
                        }
                        e.Graphics.DrawImage(bmp, b);
                    }
                    e.HasMorePages = ++page <= last;
                };
                pd.Print();
            }
        }

        #region Rendering
        static readonly Font TitleFont = new Font("Arial", 14f, FontStyle.Bold), TextFont = new Font("Arial", 9f),
            HeaderFont = new Font("Arial", 8f, FontStyle.Bold), CellFont = new Font("Arial", 8f);
        const int ImageW = 100, ImageH = 40, Pad = 3;

        class Layout
        {
            public string Key;
            public DataTable Table;
            public float TopH, HeaderH, FooterH;
            public float[] ColW, RowH;
            public List<int> PageStart = new List<int>();
        }

        string Text(object v) => v == null || v is DBNull ? "" : v is DateTime d ? d.ToString("MM/dd/yyyy") : v.ToString();

        IEnumerable<(string, Font)> TopLines()
        {
            yield return (Title, TitleFont);
            foreach (var p in parameters) yield return (Text(p.Value), TextFont);
        }

        Layout GetLayout(Graphics g, Rectangle bounds)
        {
            string key = bounds.Size + "/" + g.PageUnit;
            if (layout != null && layout.Key == key) return layout;
            var l = new Layout { Key = key, Table = data != null && data.Tables.Count > 0 ? data.Tables[0] : new DataTable() };
            foreach (var (s, f) in TopLines()) l.TopH += g.MeasureString(s, f, bounds.Width).Height;
            l.TopH += 10;
            float line = CellFont.GetHeight(g) + 2 * Pad;
            l.HeaderH = HeaderFont.GetHeight(g) + 2 * Pad;
            l.FooterH = TextFont.GetHeight(g) + 2 * Pad;
            DataTable t = l.Table;
            l.ColW = new float[t.Columns.Count];
            l.RowH = new float[t.Rows.Count];
            for (int c = 0; c < t.Columns.Count; c++)
                l.ColW[c] = g.MeasureString(t.Columns[c].ColumnName, HeaderFont).Width;
            for (int r = 0; r < t.Rows.Count; r++)
            {
                l.RowH[r] = line;
                for (int c = 0; c < t.Columns.Count; c++)
                {
                    object v = t.Rows[r][c];
                    if (v is byte[]) { l.RowH[r] = Math.Max(line, ImageH + 2 * Pad); l.ColW[c] = Math.Max(l.ColW[c], ImageW); }
                    else l.ColW[c] = Math.Max(l.ColW[c], g.MeasureString(Text(v), CellFont).Width);
                }
            }
            float total = 0;
            for (int c = 0; c < l.ColW.Length; c++) total += l.ColW[c] += 2 * Pad;
            if (total > bounds.Width)
            {
                // Squeeze to the page width by capping the widest columns at one common width.
                float[] w = (float[])l.ColW.Clone();
                Array.Sort(w);
                float rest = bounds.Width, cap = 0;
                for (int k = 0; k < w.Length && w[k] <= (cap = rest / (w.Length - k)); k++) rest -= w[k];
                for (int c = 0; c < l.ColW.Length; c++) l.ColW[c] = Math.Min(l.ColW[c], cap);
            }
            float avail = bounds.Height - l.TopH - l.HeaderH - l.FooterH, used = 0;
            l.PageStart.Add(0);
            for (int r = 0; r < l.RowH.Length; r++)
            {
                if (used + l.RowH[r] > avail && r > l.PageStart[l.PageStart.Count - 1]) { l.PageStart.Add(r); used = 0; }
                used += l.RowH[r];
            }
            return layout = l;
        }

        /// <summary>Number of pages when drawn into bounds with g.</summary>
        public int GetPageCount(Graphics g, Rectangle bounds) => GetLayout(g, bounds).PageStart.Count;

        /// <summary>Draws page number <paramref name="page"/> (1-based) into bounds.</summary>
        public void DrawPage(Graphics g, Rectangle bounds, int page)
        {
            Layout l = GetLayout(g, bounds);
            DataTable t = l.Table;
            float y = bounds.Top;
            foreach (var (s, f) in TopLines())
            {
                var rc = new RectangleF(bounds.Left, y, bounds.Width, g.MeasureString(s, f, bounds.Width).Height);
                g.DrawString(s, f, Brushes.Black, rc);
                y += rc.Height;
            }
            y += 10;
            var fmt = new StringFormat(StringFormatFlags.NoWrap) { Trimming = StringTrimming.EllipsisCharacter, LineAlignment = StringAlignment.Center };
            float x = bounds.Left;
            g.FillRectangle(Brushes.Gainsboro, x, y, Math.Min(bounds.Width, Sum(l.ColW)), l.HeaderH);
            for (int c = 0; c < t.Columns.Count; x += l.ColW[c++])
                g.DrawString(t.Columns[c].ColumnName, HeaderFont, Brushes.Black, new RectangleF(x + Pad, y, l.ColW[c] - Pad, l.HeaderH), fmt);
            y += l.HeaderH;
            int end = page < l.PageStart.Count ? l.PageStart[page] : t.Rows.Count;
            for (int r = page >= 1 && page <= l.PageStart.Count ? l.PageStart[page - 1] : end; r < end; r++)
            {
                x = bounds.Left;
                for (int c = 0; c < t.Columns.Count; x += l.ColW[c++])
                {
                    var cell = new RectangleF(x + Pad, y + Pad, l.ColW[c] - 2 * Pad, l.RowH[r] - 2 * Pad);
                    if (t.Rows[r][c] is byte[] bytes) DrawImage(g, bytes, cell);
                    else g.DrawString(Text(t.Rows[r][c]), CellFont, Brushes.Black, cell, fmt);
                }
                y += l.RowH[r];
                g.DrawLine(Pens.LightGray, bounds.Left, y, bounds.Left + Math.Min(bounds.Width, Sum(l.ColW)), y);
            }
            var center = new StringFormat { Alignment = StringAlignment.Center };
            g.DrawString("Page " + page + " of " + l.PageStart.Count, TextFont, Brushes.Black,
                new RectangleF(bounds.Left, bounds.Bottom - l.FooterH + Pad, bounds.Width, l.FooterH), center);
        }

        static float Sum(float[] a) { float s = 0; foreach (float v in a) s += v; return s; }

        /// <summary>Draws the image held in bytes scaled to fit the cell; bytes that aren't an image draw nothing.</summary>
        static void DrawImage(Graphics g, byte[] bytes, RectangleF cell)
        {
            try
            {
                using (var ms = new MemoryStream(bytes))
                using (Image img = Image.FromStream(ms))
                {
                    float scale = Math.Min(cell.Width / img.Width, cell.Height / img.Height);
                    g.DrawImage(img, cell.Left, cell.Top, img.Width * scale, img.Height * scale);
                }
            }
            catch (Exception) { }
        }
        #endregion
    }

    /// <summary>Base of the project's report classes, which set FileName; its name is the default title.</summary>
    public class ReportClass : ReportDocument
    {
        public virtual string FileName { get; set; }
        public override string Title => name ?? Path.GetFileNameWithoutExtension(FileName ?? "");
    }
}
