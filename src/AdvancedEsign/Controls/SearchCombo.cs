/*
 * A type-ahead box. Every edit clears the picked value and runs Search, which adds a starts-with
 * filter on the SearchingMember columns to the query, keeps at most TotalRowAllowed rows and hands
 * them to ShowList to bind and size the shared grid. Arrow keys, Enter and clicks reach Pick,
 * which writes the DisplayMember into the box under the picking flag and stores the ValueMember in
 * GetID and Tag. Several boxes may share one grid, so results records which table this box bound,
 * and ListShown only reacts while that table is the grid's data source.
 */
using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using AdvancedEsign.BLL;

namespace AdvancedEsign.Controls
{
    /// <summary>
    /// A type-ahead box: what is typed filters the query on the SearchingMember columns and the matches are
    /// listed in the grid SetCtr; picking a row puts its DisplayMember in the box and its ValueMember in Tag and GetID.
    /// </summary>
    public class SearchCombo : UserControl
    {
        public enum ThreadingPriority { Normal, AboveNormal, BelowNormal, Highest, Lowest }

        #region Members
        public TextBox TextBox1 = new TextBox { Dock = DockStyle.Fill };
        /// <summary>
        /// Stays "" until a row is picked, and goes back to "" on any edit.
        /// </summary>
        public string GetID = "";
        private DataGridView setCtr;
        /// <summary>
        /// The table this box last bound to the grid; ListShown compares it with the grid's
        /// DataSource to tell this box's list from another's.
        /// </summary>
        private DataTable results;
        /// <summary>
        /// -1 means no row is highlighted yet.
        /// </summary>
        private int selectedRow = -1;
        /// <summary>
        /// Set while Pick writes the text, so TextChanged does not clear the value and search
        /// again.
        /// </summary>
        private bool picking;
        #endregion

        #region Properties
        public byte AllowThreading { get; set; }
        public string CtrlType { get; set; }
        public string DatabaseName { get; set; }
        public bool DirectSearch { get; set; }
        public string DisplayMember { get; set; }
        public string Filter { get; set; }
        public string HidenMember { get; set; }
        public bool LoadProfileData { get; set; }
        public string Password { get; set; }
        public string Query { get; set; }
        public string QueryName { get; set; }
        public string SearchingMember { get; set; }
        public string ServerName { get; set; }
        public ThreadingPriority ThreadPriority { get; set; }
        /// <summary>
        /// Cap on listed matches. At 0 every row is removed, so the list never shows.
        /// </summary>
        public byte TotalRowAllowed { get; set; } = 10;
        public string UserId { get; set; }
        public string ValueMember { get; set; }
        public int x { get; set; }
        public int y { get; set; }
        public string XMLFieldDisplay { get; set; }
        public string XmlFilePath { get; set; }

        /// <summary>The grid that lists the matches, hidden until there are some; several boxes may share one grid.</summary>
        public DataGridView SetCtr
        {
            get { return setCtr; }
            set
            {
                // The old grid is unhooked so its clicks no longer reach this box.
                if (setCtr != null)
                {
                    setCtr.CellClick -= SetCtr_CellClick;
                    setCtr.CellDoubleClick -= SetCtr_CellClick;
                }
                setCtr = value;
                if (setCtr != null)
                {
                    setCtr.CellClick += SetCtr_CellClick;
                    setCtr.CellDoubleClick += SetCtr_CellClick;
                    setCtr.Visible = false;
                }
            }
        }

        /// <summary>True while SetCtr is shown with this box's matches.</summary>
        private bool ListShown
        {
            // The DataSource check matters when boxes share a grid: only the box whose table is
            // bound handles its keys and clicks.
            get { return setCtr != null && setCtr.Visible && results != null && setCtr.DataSource == results; }
        }
        #endregion

        public SearchCombo()
        {
            Controls.Add(TextBox1);
            TextBox1.TextChanged += TextBox1_TextChanged;
        }

        #region Events
        private void TextBox1_TextChanged(object sender, EventArgs e)
        {
            if (picking) return;
            // Typing without picking leaves Tag and GetID empty, so a value is held only after a
            // pick.
            Tag = "";
            GetID = "";
            if (TextBox1.Text == "")
            {
                if (setCtr != null) setCtr.Visible = false;
                return;
            }
            Search(TextBox1.Text);
        }

        private void SetCtr_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            // Header clicks have RowIndex -1 and are ignored.
            if (e.RowIndex >= 0 && ListShown) Pick(e.RowIndex);
        }

        protected override void OnGotFocus(EventArgs e)
        {
            base.OnGotFocus(e);
            // Focus given to the control itself is passed on to the inner text box.
            TextBox1.Focus();
        }

        /// <summary>Down/Up move through the list, Enter picks, Escape closes it, before the form sees the key.</summary>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            if (ListShown)
            {
                int count = setCtr.Rows.Count;
                switch (keyData)
                {
                    case Keys.Down:
                        // With 5 rows and none highlighted (-1), Down selects row 0; at row 4 it
                        // stays on 4. Up from -1 also gives 0.
                        SelectRow(Math.Min(selectedRow + 1, count - 1));
                        return true;
                    case Keys.Up:
                        SelectRow(Math.Max(selectedRow - 1, 0));
                        return true;
                    case Keys.Enter:
                        // Enter with nothing highlighted picks the first row.
                        Pick(selectedRow < 0 ? 0 : selectedRow);
                        return true;
                    case Keys.Escape:
                        setCtr.Visible = false;
                        return true;
                }
            }
            // When the list is hidden, keys pass to the form as usual.
            return base.ProcessCmdKey(ref msg, keyData);
        }
        #endregion

        #region Methods
        private void Search(string text)
        {
            if (setCtr == null) return;
            try
            {
                // A CtrlType of "patient" in any case uses the shared PatientQuery instead of
                // Query.
                string sql = string.Equals(CtrlType, "patient", StringComparison.OrdinalIgnoreCase) ? GlobalData.GlobalVariables.PatientQuery : Query;
                string members = string.IsNullOrEmpty(SearchingMember) ? DisplayMember : SearchingMember;
                // SearchingMember "PName, Phone" gives "(PName like @p0 or Phone like @p0)"; the
                // argument is the typed text plus %, e.g. "Sm%", so matches start with the text.
                string filter = "(" + string.Join(" or ", Names(members).Select(c => c + " like @p0")) + ")";
                // Any " where " in the query, with its spaces, makes the filter join with "and".
                // The filter goes at the very end, so Query must end where a condition can follow.
                sql += (sql.IndexOf(" where ", StringComparison.OrdinalIgnoreCase) >= 0 ? " and " : " where ") + filter;
                DataTable dt = DB.GetData(sql, text + "%");
                // Rows are removed from the end, keeping the first TotalRowAllowed; 25 rows with a
                // cap of 10 lose rows 10 to 24.
                for (int i = dt.Rows.Count - 1; i >= TotalRowAllowed; i--) dt.Rows.RemoveAt(i);
                if (dt.Rows.Count == 0)
                {
                    setCtr.Visible = false;
                    return;
                }
                ShowList(dt);
            }
            catch (Exception ex)
            {
                // A failing query is logged and the list hidden, so typing never raises an error.
                Errorlog.WriteError("SearchCombo", "Search", ex.Message, ex);
                setCtr.Visible = false;
            }
        }

        /// <summary>
        /// Binds the matches to the grid, hides the HidenMember columns and sizes the grid to fit
        /// all rows. results must be set as well as DataSource for ListShown to hold.
        /// </summary>
        private void ShowList(DataTable dt)
        {
            results = dt;
            selectedRow = -1;
            setCtr.ReadOnly = true;
            setCtr.RowHeadersVisible = false;
            setCtr.AllowUserToAddRows = false;
            setCtr.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            setCtr.MultiSelect = false;
            setCtr.Visible = true;
            setCtr.BringToFront();
            setCtr.DataSource = dt;
            string[] hidden = Names(HidenMember);
            foreach (DataGridViewColumn col in setCtr.Columns)
            {
                // For example, "RecordID,ChargeAccount" hides those two columns in any case.
                col.Visible = !hidden.Contains(col.Name, StringComparer.OrdinalIgnoreCase);
            }
            // The last visible column takes the room left over, so the list spans the grid.
            // (Plain loops: Mono's Columns.GetFirstColumn/GetLastColumn/GetColumnsWidth find nothing.)
            DataGridViewColumn[] shown = setCtr.Columns.Cast<DataGridViewColumn>().Where(c => c.Visible).OrderBy(c => c.DisplayIndex).ToArray();
            DataGridViewColumn last = shown.LastOrDefault();
            // A 577-pixel client area with 400 pixels of visible columns leaves a spare of 175,
            // which is added to the last column.
            int spare = setCtr.ClientSize.Width - 2 - shown.Sum(c => c.Width);
            if (last != null && spare > 0) last.Width += spare;
            // Clearing any selection the binding made keeps the grid in step with selectedRow
            // being -1.
            setCtr.ClearSelection();
            // The height covers every row plus the header.
            int height = setCtr.Rows.GetRowsHeight(DataGridViewElementStates.Visible) + (setCtr.ColumnHeadersVisible ? setCtr.ColumnHeadersHeight : 0);
            // A negative spare means the columns are wider than the grid, so room is added for the
            // horizontal scroll bar.
            if (spare < 0) height += SystemInformation.HorizontalScrollBarHeight;
            // The border difference is added back, so the client area gets the computed height;
            // for example, 89 needed with a 2-pixel border gives a Height of 91.
            setCtr.Height = height + setCtr.Height - setCtr.ClientSize.Height;
        }

        private void SelectRow(int index)
        {
            selectedRow = index;
            DataGridViewColumn first = setCtr.Columns.Cast<DataGridViewColumn>().Where(c => c.Visible).OrderBy(c => c.DisplayIndex).FirstOrDefault();
            // The current cell is put in the first visible column, because a hidden cell cannot be
            // made current; this also scrolls the row into view.
            if (first != null) setCtr.CurrentCell = setCtr.Rows[index].Cells[first.Index];
            setCtr.ClearSelection();
            setCtr.Rows[index].Selected = true;
        }

        private void Pick(int index)
        {
            // The grid is bound to a DataTable, so each row's DataBoundItem is a DataRowView.
            DataRow row = ((DataRowView)setCtr.Rows[index].DataBoundItem).Row;
            picking = true;
            // The finally clears picking even if a TextChanged handler throws, so later typing
            // still searches.
            try
            {
                TextBox1.Text = Field(row, DisplayMember);
            }
            finally
            {
                picking = false;
            }
            // DataColumnCollection.Contains ignores case, so ValueMember "RecordId" finds a
            // "RecordID" column.
            GetID = Field(row, ValueMember);
            Tag = GetID;
            setCtr.Visible = false;
            TextBox1.Focus();
            // Puts the caret after the picked text.
            TextBox1.Select(TextBox1.Text.Length, 0);
        }

        private static string Field(DataRow row, string column)
        {
            // An empty member name or a missing column gives "".
            return !string.IsNullOrEmpty(column) && row.Table.Columns.Contains(column) ? Convert.ToString(row[column]) : "";
        }

        private static string[] Names(string list)
        {
            return (list ?? "").Split(',').Select(n => n.Trim()).Where(n => n != "").ToArray();
        }
        #endregion
    }
}
