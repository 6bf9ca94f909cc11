// Stand-in for ComponentOne C1FlexGrid: own code, only the members solrevel calls (a DataGridView shows and edits the data).
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

namespace C1.Win.C1FlexGrid
{
    public enum AllowMergingEnum { None, Free, Fixed, FixedOnly, Spill }
    public enum AllowSortingEnum { None }
    /// <summary>
    /// This stub has only Default and Row: Row maps to full-row selection and any other value to
    /// single-cell selection. C1FlexGrid also offers modes such as ListBox and CellRange.
    /// </summary>
    public enum SelectionModeEnum { Default, Row }
    public enum TextAlignEnum { General, LeftTop, LeftCenter, LeftBottom, CenterTop, CenterCenter, CenterBottom, RightTop, RightCenter, RightBottom }

    public delegate void RowColEventHandler(object sender, RowColEventArgs e);

    public class RowColEventArgs : EventArgs
    {
        public RowColEventArgs(int row, int col) { Row = row; Col = col; }
        public int Row { get; private set; }
        public int Col { get; private set; }
    }

    public class CellBorder
    {
        public Color Color { get; set; } = SystemColors.ControlDark;
    }

    public class CellStyle
    {
        internal Action Changed;
        bool wrap;
        Color back;
        TextAlignEnum align;
        public CellBorder Border { get; } = new CellBorder();
        public bool WordWrap { get { return wrap; } set { wrap = value; Changed?.Invoke(); } }
        public Color BackColor { get { return back; } set { back = value; Changed?.Invoke(); } }
        public TextAlignEnum TextAlign { get { return align; } set { align = value; Changed?.Invoke(); } }

        internal DataGridViewContentAlignment Alignment
        {
            get
            {
                if (align == TextAlignEnum.General) return DataGridViewContentAlignment.MiddleLeft;
                int i = (int)align - 1;
                return (DataGridViewContentAlignment)((1 << (i / 3)) << (4 * (i % 3)));
            }
        }
    }

    public class CellStyleCollection
    {
        public CellStyle Normal { get; } = new CellStyle();
        public CellStyle Fixed { get; } = new CellStyle { BackColor = SystemColors.Control };

        public CellStyleCollection() { }

        // "Name{Key:Value;...}" entries separated by tabs; unknown names and keys are ignored
        public CellStyleCollection(string styles)
        {
            foreach (string e in (styles ?? "").Split('\t'))
            {
                int a = e.IndexOf('{'), b = e.LastIndexOf('}');
                if (a < 0 || b < a) continue;
                string name = e.Substring(0, a).Trim();
                CellStyle st = name == "Normal" ? Normal : name == "Fixed" ? Fixed : null;
                if (st == null) continue;
                foreach (string kv in e.Substring(a + 1, b - a - 1).Split(';'))
                {
                    int k = kv.IndexOf(':');
                    if (k < 0) continue;
                    string key = kv.Substring(0, k).Trim(), v = kv.Substring(k + 1).Trim();
                    try
                    {
                        if (key == "WordWrap") st.WordWrap = bool.Parse(v);
                        else if (key == "BackColor") st.BackColor = (Color)new ColorConverter().ConvertFromInvariantString(v);
                        else if (key == "TextAlign") st.TextAlign = (TextAlignEnum)Enum.Parse(typeof(TextAlignEnum), v);
                    }
                    catch (Exception) { }
                }
            }
        }
    }

    public class CellRange
    {
        readonly C1FlexGrid grid;
        public int r1, c1, r2, c2;

        internal CellRange(C1FlexGrid g, int row1, int col1, int row2, int col2)
        {
            grid = g;
            r1 = Math.Min(row1, row2); r2 = Math.Max(row1, row2);
            c1 = Math.Min(col1, col2); c2 = Math.Max(col1, col2);
        }

        public object Data
        {
            get { return grid[r1, c1]; }
            set
            {
                for (int r = r1; r <= r2; r++)
                    for (int c = c1; c <= c2; c++) grid[r, c] = value;
            }
        }
    }

    public class Row
    {
        readonly C1FlexGrid grid;
        readonly int index;
        internal int height = -1;
        internal Row(C1FlexGrid g, int i) { grid = g; index = i; }
        public bool AllowMerging { get; set; }
        public int Height
        {
            get { return height < 0 ? grid.view.RowTemplate.Height : height; }
            set { height = value; grid.ApplyRow(index); }
        }
    }

    public class Column
    {
        readonly C1FlexGrid grid;
        internal DataColumn data;
        bool visible = true;
        int width = -1;
        string combo;
        internal Column(C1FlexGrid g, DataColumn d)
        {
            grid = g; data = d;
            Name = d != null ? d.ColumnName : "Column" + g.cols.Count;   // unbound columns get a unique name
            Style.Changed = () => grid.ApplyCol(this);
        }
        internal int Index { get { return grid.cols.IndexOf(this); } }
        public string Name { get; set; }
        public bool AllowMerging { get; set; }
        public CellStyle Style { get; } = new CellStyle();
        public bool Visible { get { return visible; } set { visible = value; grid.ApplyCol(this); } }
        public int Width { get { return width < 0 ? 75 : width; } set { width = value; grid.ApplyCol(this); } }
        public string ComboList { get { return combo; } set { combo = value; grid.ApplyCol(this); } }
    }

    public class RowCollection
    {
        readonly C1FlexGrid grid;
        internal RowCollection(C1FlexGrid g) { grid = g; }
        /// <summary>
        /// Read-only in this stub and counts only the fixed rows plus the bound table's rows. In
        /// C1FlexGrid, Rows.Count can be set to add unbound rows.
        /// </summary>
        public int Count { get { return grid.fixedRows + (grid.table == null ? 0 : grid.table.Rows.Count); } }
        public int Fixed { get { return grid.fixedRows; } set { grid.SetFixed(value); } }
        public Row this[int i]
        {
            get
            {
                if (i < 0 || i >= Count) throw new ArgumentOutOfRangeException("index");
                Row r;
                if (!grid.rows.TryGetValue(i, out r)) grid.rows[i] = r = new Row(grid, i);
                return r;
            }
        }
    }

    public class ColumnCollection
    {
        readonly C1FlexGrid grid;
        internal ColumnCollection(C1FlexGrid g) { grid = g; }
        public int Count { get { return grid.cols.Count; } set { grid.SetColCount(value); } }
        public Column this[int i] { get { return grid.cols[i]; } }
    }

    public class C1FlexGrid : Control, ISupportInitialize
    {
        internal readonly GridView view;
        internal readonly List<Column> cols = new List<Column>();
        internal readonly Dictionary<int, Row> rows = new Dictionary<int, Row>();
        readonly Dictionary<long, object> cells = new Dictionary<long, object>();  // fixed cells and unbound cells
        internal DataTable table;
        internal int fixedRows = 1;
        object source;
        string member = "";
        int row = 1, col = 1;
        bool busy, editing = true;
        CellStyleCollection styles;

        // the fixed rows are drawn as the view's column header; view row i is grid row Rows.Fixed + i
        public C1FlexGrid()
        {
            view = new GridView(this)
            {
                Dock = DockStyle.Fill,
                RowHeadersVisible = false,
                AllowUserToAddRows = false,
                AllowUserToDeleteRows = false,
                AllowUserToResizeRows = false,
                MultiSelect = false,
                ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing
            };
            view.CellBeginEdit += (s, e) => e.Cancel = !editing || e.ColumnIndex == 0;
            view.CellValidating += (s, e) =>
            {
                // text that the bound column cannot hold keeps the editor open
                DataColumn d = view.IsCurrentCellInEditMode ? cols[e.ColumnIndex].data : null;
                string t = Convert.ToString(e.FormattedValue);
                if (d == null || d.DataType == typeof(string) || t == "") return;
                try { Convert.ChangeType(t, d.DataType); }
                catch (Exception) { e.Cancel = true; }
            };
            view.CellValueChanged += View_CellValueChanged;
            view.CurrentCellDirtyStateChanged += (s, e) =>
            {
                if (view.IsCurrentCellDirty && view.CurrentCell is DataGridViewComboBoxCell) view.CommitEdit(DataGridViewDataErrorContexts.Commit);
            };
            view.CurrentCellChanged += View_CurrentCellChanged;
            view.EditingControlShowing += (s, e) =>
            {
                var cb = e.Control as ComboBox;
                if (cb == null) return;
                cb.DrawMode = DrawMode.OwnerDrawFixed;   // Mono's own drop-down list draws no Chinese text
                cb.DrawItem -= DrawComboItem;
                cb.DrawItem += DrawComboItem;
            };
            view.CellPainting += View_CellPainting;
            view.DataError += (s, e) => e.ThrowException = false;
            Controls.Add(view);
            Styles = new CellStyleCollection();
            SetColCount(1);
        }

        public event RowColEventHandler CellChanged;
        public event EventHandler EnterCell;

        /// <summary>
        /// In this stub the text is only stored and never applied to the columns, whereas
        /// C1FlexGrid reads column settings from ColumnInfo.
        /// </summary>
        public string ColumnInfo { get; set; }
        public AllowMergingEnum AllowMerging { get; set; }
        /// <summary>
        /// Stored but never read: every view column is built NotSortable, so header clicks never
        /// sort. C1FlexGrid sorts on header clicks unless AllowSorting is None.
        /// </summary>
        public AllowSortingEnum AllowSorting { get; set; }
        public RowCollection Rows { get { return new RowCollection(this); } }
        public ColumnCollection Cols { get { return new ColumnCollection(this); } }
        public CellRange Selection { get { return new CellRange(this, row, col, row, col); } }

        public SelectionModeEnum SelectionMode
        {
            get { return view.SelectionMode == DataGridViewSelectionMode.FullRowSelect ? SelectionModeEnum.Row : SelectionModeEnum.Default; }
            set { view.SelectionMode = value == SelectionModeEnum.Row ? DataGridViewSelectionMode.FullRowSelect : DataGridViewSelectionMode.CellSelect; }
        }

        public bool AllowEditing
        {
            get { return editing; }
            set { editing = value; for (int c = 0; c < cols.Count; c++) ApplyCol(cols[c]); }
        }

        public CellStyleCollection Styles
        {
            get { return styles; }
            set
            {
                styles = value ?? new CellStyleCollection();
                styles.Normal.Changed = styles.Fixed.Changed = ApplyStyles;
                ApplyStyles();
            }
        }

        public string DataMember
        {
            get { return member; }
            set { member = value ?? ""; Bind(); }
        }

        public object DataSource
        {
            get { return source; }
            set { source = value; Bind(); }
        }

        public CellRange GetCellRange(int r1, int c1, int r2, int c2)
        {
            return new CellRange(this, r1, c1, r2, c2);
        }

        public object this[int r, int c]
        {
            get
            {
                Check(r, c);
                DataColumn d = cols[c].data;
                if (r >= fixedRows && d != null) return table.Rows[r - fixedRows][d];
                object v;
                return cells.TryGetValue(Key(r, c), out v) ? v : null;
            }
            set
            {
                Store(r, c, value);
                Show(r, c);
                CellChanged?.Invoke(this, new RowColEventArgs(r, c));
            }
        }

        void ISupportInitialize.BeginInit() { }
        void ISupportInitialize.EndInit() { }

        protected override void OnGotFocus(EventArgs e)
        {
            base.OnGotFocus(e);
            view.Focus();
        }

        void Check(int r, int c)
        {
            if (r < 0 || r >= Rows.Count || c < 0 || c >= cols.Count) throw new IndexOutOfRangeException("单元格 (" + r + "," + c + ") 超出表格范围");
        }

        long Key(int r, int c)
        {
            // data rows are keyed by data row index (negative), so changing Rows.Fixed keeps them
            return ((long)(r < fixedRows ? r : fixedRows - r - 1) << 20) + c;
        }

        void Store(int r, int c, object value)
        {
            Check(r, c);
            DataColumn d = cols[c].data;
            if (r >= fixedRows && d != null)
            {
                if (value == null || (value is string && (string)value == "" && d.DataType != typeof(string))) value = DBNull.Value;
                table.Rows[r - fixedRows][d] = value;
            }
            else cells[Key(r, c)] = value;
        }

        void Bind()
        {
            DataSet ds = source as DataSet;
            table = ds != null ? (ds.Tables.Contains(member) ? ds.Tables[member] : ds.Tables.Count > 0 ? ds.Tables[0] : null)
                : source is DataView ? ((DataView)source).Table : source as DataTable;
            cols.Clear();
            rows.Clear();
            cells.Clear();
            cols.Add(new Column(this, null));
            if (table != null)
                foreach (DataColumn d in table.Columns)
                {
                    cells[Key(0, cols.Count)] = d.ColumnName;
                    cols.Add(new Column(this, d));
                }
            Rebuild();
        }

        internal void SetFixed(int n)
        {
            if (n < 0) n = 0;
            var keep = new Dictionary<long, object>();
            foreach (var kv in cells)
                if ((kv.Key >> 20) < n) keep[kv.Key] = kv.Value;
            cells.Clear();
            foreach (var kv in keep) cells[kv.Key] = kv.Value;
            fixedRows = n;
            rows.Clear();
            Rebuild();
        }

        internal void SetColCount(int n)
        {
            while (cols.Count > n) cols.RemoveAt(cols.Count - 1);
            while (cols.Count < n) cols.Add(new Column(this, null));
            Rebuild();
        }

        void Rebuild()
        {
            busy = true;
            view.Rows.Clear();
            view.Columns.Clear();
            foreach (Column c in cols)
                view.Columns.Add(new DataGridViewTextBoxColumn { SortMode = DataGridViewColumnSortMode.NotSortable });
            int n = Rows.Count - fixedRows;
            if (cols.Count > 0 && n > 0)
            {
                var list = new DataGridViewRow[n];
                for (int r = 0; r < n; r++)
                {
                    var values = new object[cols.Count];
                    for (int c = 0; c < cols.Count; c++) values[c] = this[r + fixedRows, c];
                    list[r] = new DataGridViewRow();
                    list[r].CreateCells(view, values);
                }
                view.Rows.AddRange(list);
            }
            foreach (Column c in cols) ApplyCol(c);
            ApplyStyles();
            row = fixedRows;
            col = cols.Count > 1 ? 1 : 0;
            ShowCurrent();
            busy = false;
        }

        internal void Quiet(Action a)
        {
            bool wasBusy = busy;
            busy = true;
            a();
            ShowCurrent();
            busy = wasBusy;
        }

        void ShowCurrent()
        {
            int r = row - fixedRows;
            if (r < 0 || r >= view.Rows.Count) return;
            for (int c = col; c < cols.Count; c++)
                if (cols[c].Visible)
                {
                    try { view.CurrentCell = view[c, r]; } catch (Exception) { }
                    return;
                }
        }

        int RowHeight(int r)
        {
            Row info;
            return rows.TryGetValue(r, out info) ? info.Height : view.RowTemplate.Height;
        }

        internal void ApplyRow(int r)
        {
            if (r < fixedRows)
            {
                int h = 0;
                for (int i = 0; i < fixedRows; i++) h += RowHeight(i);
                view.ColumnHeadersVisible = h > 0;
                if (h > 0) view.ColumnHeadersHeight = h;
            }
            else if (r - fixedRows < view.Rows.Count) view.Rows[r - fixedRows].Height = RowHeight(r);
        }

        internal void ApplyCol(Column c)
        {
            int i = c.Index;
            if (i < 0 || i >= view.Columns.Count) return;
            bool wasBusy = busy;
            busy = true;
            DataGridViewColumn vc = view.Columns[i];
            vc.Width = c.Width;
            if (!c.Visible && view.CurrentCell != null && view.CurrentCell.ColumnIndex == i) view.CurrentCell = null;
            vc.Visible = c.Visible;
            // Column 0 always gets the fixed style because this stub has exactly one fixed column
            // and no Cols.Fixed. C1FlexGrid lets Cols.Fixed set how many there are.
            vc.DefaultCellStyle = i == 0 ? FixedStyle() : new DataGridViewCellStyle { Alignment = c.Style.Alignment };
            if (c.Style.BackColor != Color.Empty) vc.DefaultCellStyle.BackColor = c.Style.BackColor;
            string[] items = editing && !string.IsNullOrEmpty(c.ComboList) ? c.ComboList.Split('|') : null;
            for (int r = 0; r < view.Rows.Count; r++)
            {
                DataGridViewCell old = view.Rows[r].Cells[i];
                if (items == null && !(old is DataGridViewComboBoxCell)) continue;
                DataGridViewCell cell = items == null ? (DataGridViewCell)new DataGridViewTextBoxCell()
                    : new DataGridViewComboBoxCell { DisplayStyleForCurrentCellOnly = true, FlatStyle = FlatStyle.Flat };
                view.Rows[r].Cells.RemoveAt(i);   // Mono's cell indexer setter inserts instead of replacing
                view.Rows[r].Cells.Insert(i, cell);
                Show(r + fixedRows, i);
            }
            if (view.CurrentCell == null && !wasBusy) ShowCurrent();
            busy = wasBusy;
        }

        void ApplyStyles()
        {
            if (styles == null) return;
            DataGridViewCellStyle s = view.DefaultCellStyle;
            s.WrapMode = styles.Normal.WordWrap ? DataGridViewTriState.True : DataGridViewTriState.False;
            s.Alignment = styles.Normal.Alignment;
            if (styles.Normal.BackColor != Color.Empty) s.BackColor = styles.Normal.BackColor;
            if (view.Columns.Count > 0) view.Columns[0].DefaultCellStyle = FixedStyle();
            ApplyRow(0);
            view.Invalidate();
        }

        DataGridViewCellStyle FixedStyle()
        {
            CellStyle f = styles.Fixed;
            Color back = f.BackColor == Color.Empty ? SystemColors.Control : f.BackColor;
            return new DataGridViewCellStyle
            {
                BackColor = back,
                SelectionBackColor = back,
                ForeColor = SystemColors.ControlText,
                SelectionForeColor = SystemColors.ControlText,
                Alignment = f.Alignment,
                WrapMode = DataGridViewTriState.True
            };
        }

        // puts the model value of (r, c) into the view without raising events
        void Show(int r, int c)
        {
            if (r < fixedRows) { view.Invalidate(); return; }
            if (r - fixedRows >= view.Rows.Count || c >= view.Columns.Count) return;
            bool wasBusy = busy;
            busy = true;
            object v = this[r, c];
            DataGridViewCell cell = view.Rows[r - fixedRows].Cells[c];
            var combo = cell as DataGridViewComboBoxCell;
            if (combo != null)
            {
                string s = v == null || v == DBNull.Value ? "" : v.ToString();
                combo.Items.Clear();
                foreach (string item in cols[c].ComboList.Split('|')) combo.Items.Add(item);
                if (!combo.Items.Contains(s)) combo.Items.Add(s);
                v = s;
            }
            cell.Value = v;
            busy = wasBusy;
        }

        void View_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            if (busy || e.RowIndex < 0 || e.ColumnIndex < 0) return;
            int r = e.RowIndex + fixedRows, c = e.ColumnIndex;
            try
            {
                Store(r, c, view.Rows[e.RowIndex].Cells[c].Value);
            }
            catch (Exception)
            {
                view.BeginInvoke(new Action(() => Show(r, c)));
                return;
            }
            CellChanged?.Invoke(this, new RowColEventArgs(r, c));
        }

        void View_CurrentCellChanged(object sender, EventArgs e)
        {
            if (busy || view.CurrentCell == null) return;
            Point p = view.CurrentCellAddress;
            if (p.Y + fixedRows == row && p.X == col) return;
            row = p.Y + fixedRows;
            col = p.X;
            EnterCell?.Invoke(this, EventArgs.Empty);
        }

        // the fixed rows, one line each inside the column header; equal neighbours are drawn as one merged cell
        void View_CellPainting(object sender, DataGridViewCellPaintingEventArgs e)
        {
            int c = e.ColumnIndex;
            // Merging is drawn only in the fixed rows; data cells are left to the view unmerged.
            // C1FlexGrid with AllowMerging set to Free also merges equal neighbouring data cells.
            if (e.RowIndex != -1 || c < 0) return;
            Graphics g = e.Graphics;
            Rectangle b = e.CellBounds;
            bool merge = AllowMerging != AllowMergingEnum.None;
            int a = (int)styles.Fixed.Alignment;
            Color back = styles.Fixed.BackColor == Color.Empty ? SystemColors.Control : styles.Fixed.BackColor;
            Region clip = g.Clip;
            g.SetClip(b, System.Drawing.Drawing2D.CombineMode.Intersect);
            using (var brush = new SolidBrush(back)) g.FillRectangle(brush, b);
            using (var pen = new Pen(view.GridColor))
            using (var fore = new SolidBrush(SystemColors.ControlText))
            using (var sf = new StringFormat
            {
                Alignment = (a & 0x111) != 0 ? StringAlignment.Near : (a & 0x222) != 0 ? StringAlignment.Center : StringAlignment.Far,
                LineAlignment = a < 16 ? StringAlignment.Near : a < 256 ? StringAlignment.Center : StringAlignment.Far
            })
            {
                int y = b.Y;
                for (int k = 0; k < fixedRows; k++)
                {
                    string text = Convert.ToString(this[k, c]);
                    Row info;
                    bool across = merge && rows.TryGetValue(k, out info) && info.AllowMerging;
                    int h = RowHeight(k);
                    while (merge && cols[c].AllowMerging && k + 1 < fixedRows && Same(k + 1, c, text)) h += RowHeight(++k);
                    var m = new Rectangle(b.X, y, b.Width, h);
                    for (int i = c - 1; across && i >= 0 && Same(k, i, text); i--)
                        if (cols[i].Visible) { m.X -= view.Columns[i].Width; m.Width += view.Columns[i].Width; }
                    for (int i = c + 1; across && i < cols.Count && Same(k, i, text); i++)
                        if (cols[i].Visible) m.Width += view.Columns[i].Width;
                    int next = NextVisible(c);
                    if (!across || next < 0 || !Same(k, next, text)) g.DrawLine(pen, b.Right - 1, y, b.Right - 1, y + h - 1);
                    g.DrawLine(pen, b.X, y + h - 1, b.Right - 1, y + h - 1);
                    g.DrawString(text, view.Font, fore, m, sf);
                    y += h;
                }
            }
            g.Clip = clip;
            e.Handled = true;
        }

        static void DrawComboItem(object sender, DrawItemEventArgs e)
        {
            e.DrawBackground();
            if (e.Index < 0) return;
            using (var b = new SolidBrush(e.ForeColor)) e.Graphics.DrawString(((ComboBox)sender).Items[e.Index].ToString(), e.Font, b, e.Bounds);
        }

        int NextVisible(int c)
        {
            for (int i = c + 1; i < cols.Count; i++) if (cols[i].Visible) return i;
            return -1;
        }

        bool Same(int r, int c, string text)
        {
            return text.Length > 0 && Convert.ToString(this[r, c]) == text;
        }
    }

    sealed class GridView : DataGridView
    {
        readonly C1FlexGrid owner;
        static readonly FieldInfo firstCol = typeof(DataGridView).GetField("first_col_index", BindingFlags.NonPublic | BindingFlags.Instance);

        internal GridView(C1FlexGrid g)
        {
            owner = g;
            HorizontalScrollBar.Scroll += (s, e) => Invalidate();
        }

        // Mono paints from a whole column that it maps from the scroll value counting hidden columns, and stops
        // before the last ones fit: take the visible column at the scroll value, or at the end the first one from which the rest fit
        protected override void OnPaint(PaintEventArgs e)
        {
            if (firstCol != null && HorizontalScrollBar.Visible)
            {
                var shown = Columns.Cast<DataGridViewColumn>().Where(c => c.Visible).OrderBy(c => c.DisplayIndex).ToList();
                ScrollBar bar = HorizontalScrollBar;
                int room = ClientSize.Width - 2 - (VerticalScrollBar.Visible ? VerticalScrollBar.Width : 0), tail = shown.Count, first = 0, left = 0;
                while (tail > 0 && room >= shown[tail - 1].Width) room -= shown[--tail].Width;
                while (first < tail && left + shown[first].Width <= bar.Value) left += shown[first++].Width;
                if (bar.Value + bar.LargeChange > bar.Maximum) first = tail;
                if (first < shown.Count) firstCol.SetValue(this, shown[first].DisplayIndex);
            }
            base.OnPaint(e);
        }

        // Mono moves the current cell to the first cell when the handle is made or the binding context changes
        protected override void OnHandleCreated(EventArgs e) { owner.Quiet(() => base.OnHandleCreated(e)); }
        protected override void OnBindingContextChanged(EventArgs e) { owner.Quiet(() => base.OnBindingContextChanged(e)); }
    }
}
