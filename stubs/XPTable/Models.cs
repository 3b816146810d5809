// Stand-in replacement for XPTable (not the real library), written for this project from its
// callers in src/: the table's data model (cells, rows, columns and their collections).
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Drawing;

namespace XPTable.Models
{
    public enum ColumnAlignment
    {
        Left,
        Center,
        Right
    }

    public enum GridLines
    {
        None,
        Columns,
        Rows,
        Both
    }

    public enum GridLineStyle
    {
        Solid
    }

    public class DataSourceColumnBinder
    {
    }

    // A list that tells its owner when it changes, so the table can repaint.
    public class ModelCollection<T> : Collection<T>
    {
        private readonly Action<T> attach;
        private readonly Action changed;

        internal ModelCollection(Action<T> attach, Action changed)
        {
            this.attach = attach;
            this.changed = changed;
        }

        protected override void InsertItem(int index, T item)
        {
            base.InsertItem(index, item);
            attach?.Invoke(item);
            changed();
        }

        protected override void SetItem(int index, T item)
        {
            base.SetItem(index, item);
            attach?.Invoke(item);
            changed();
        }

        protected override void RemoveItem(int index)
        {
            base.RemoveItem(index);
            changed();
        }

        protected override void ClearItems()
        {
            base.ClearItems();
            changed();
        }

        internal void Reorder(List<T> order)
        {
            Items.Clear();
            order.ForEach(Items.Add);
            changed();
        }
    }

    public class CellStyle
    {
        internal Color ForeColor = Color.Empty;
        internal Color BackColor = Color.Empty;
        public Font Font { get; set; }
        public ColumnAlignment Alignment { get; set; }
    }

    public class Cell
    {
        private string text;
        private bool isChecked, enabled = true;
        private CellStyle style;
        internal Row Row;
        internal readonly object Data;

        public Cell(string text)
        {
            this.text = text;
        }

        // A cell made from a value shows the value's text.
        public Cell(object data)
        {
            Data = data;
            text = data?.ToString();
        }

        public Cell(string text, bool check) : this(text)
        {
            isChecked = check;
        }

        public Cell(string text, Color foreColor, Color backColor, Font font) : this(text)
        {
            style = new CellStyle { ForeColor = foreColor, BackColor = backColor, Font = font };
        }

        public string Text
        {
            get { return text ?? ""; }
            set { text = value; Changed(); }
        }

        public bool Checked
        {
            get { return isChecked; }
            set { isChecked = value; Changed(); }
        }

        public bool Enabled
        {
            get { return enabled; }
            set { enabled = value; Changed(); }
        }

        public bool Editable { get; set; } = true;

        public Font Font
        {
            get { return style?.Font; }
            set { CellStyle.Font = value; Changed(); }
        }

        public CellStyle CellStyle
        {
            get { return style ?? (style = new CellStyle()); }
        }

        internal CellStyle Style
        {
            get { return style; }
        }

        private void Changed()
        {
            Row?.Changed();
        }
    }

    public class Row
    {
        internal TableModel Model;

        public Row()
        {
            Cells = new ModelCollection<Cell>(c => c.Row = this, Changed);
        }

        public Row(Cell[] cells) : this()
        {
            foreach (var c in cells)
            {
                Cells.Add(c);
            }
        }

        public object Tag { get; set; }

        public ModelCollection<Cell> Cells { get; }

        public int Index
        {
            get { return Model == null ? -1 : Model.Rows.IndexOf(this); }
        }

        internal void Changed()
        {
            Model?.Changed();
        }
    }

    public class TableModel
    {
        private int rowHeight = 20;
        internal Table Table;

        public TableModel()
        {
            Rows = new ModelCollection<Row>(r => r.Model = this, Changed);
        }

        public int RowHeight
        {
            get { return rowHeight; }
            set { rowHeight = Math.Max(1, value); Changed(); }
        }

        public ModelCollection<Row> Rows { get; }

        internal void Changed()
        {
            Table?.ModelChanged();
        }
    }

    public abstract class Column
    {
        internal readonly string Text;
        internal readonly int Width;

        protected Column(string text, int width)
        {
            Text = text;
            Width = width;
        }
    }

    public class TextColumn : Column
    {
        public TextColumn(string text) : base(text, 75)
        {
        }

        public TextColumn(string text, int width) : base(text, width)
        {
        }
    }

    public class CheckBoxColumn : Column
    {
        public CheckBoxColumn(string text, int width) : base(text, width)
        {
        }
    }

    public class ComboBoxColumn : Column
    {
        public ComboBoxColumn(string text, int width) : base(text, width)
        {
        }
    }

    public class ColumnModel
    {
        internal Table Table;

        public ColumnModel()
        {
            Columns = new ModelCollection<Column>(null, () => Table?.ModelChanged());
        }

        public ModelCollection<Column> Columns { get; }
    }
}
