// Stand-in replacement for XPTable (not the real library), written for this project from its
// callers in src/: event arguments, the drag-drop renderer and the combo box cell editor.
using System;
using System.Drawing;
using System.Windows.Forms;
using XPTable.Models;

namespace XPTable.Events
{
    public delegate void CellMouseEventHandler(object sender, CellMouseEventArgs e);

    public delegate void CellCheckBoxEventHandler(object sender, CellCheckBoxEventArgs e);

    public delegate void CellEditEventHandler(object sender, CellEditEventArgs e);

    public class CellEventArgs : EventArgs
    {
        internal CellEventArgs(Cell cell, int row, int column)
        {
            Cell = cell;
            Row = row;
            Column = column;
        }

        public Cell Cell { get; }
        public int Row { get; }
        public int Column { get; }
    }

    public class CellMouseEventArgs : CellEventArgs
    {
        internal CellMouseEventArgs(Cell cell, int row, int column) : base(cell, row, column)
        {
        }
    }

    public class CellCheckBoxEventArgs : CellEventArgs
    {
        internal CellCheckBoxEventArgs(Cell cell, int row, int column) : base(cell, row, column)
        {
        }
    }

    public class CellEditEventArgs : CellEventArgs
    {
        internal CellEditEventArgs(Cell cell, int row, int column, object editor) : base(cell, row, column)
        {
            Editor = editor;
        }

        public object Editor { get; }
    }
}

namespace XPTable.Renderers
{
    public class DragDropRenderer
    {
        public Color ForeColor { get; set; }
    }
}

namespace XPTable.Editors
{
    [Flags]
    public enum EditStartAction
    {
        DoubleClick = 1,
        CustomKey = 2
    }

    // Edits a ComboBoxColumn cell with a real drop-down list placed over the cell. The items are
    // drawn here because Mono's own combo box list leaves Chinese item text blank.
    public class ComboBoxCellEditor
    {
        internal readonly ComboBox Combo = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, DrawMode = DrawMode.OwnerDrawFixed, Visible = false };

        internal ComboBoxCellEditor()
        {
            Combo.DrawItem += (s, e) =>
            {
                e.DrawBackground();
                if (e.Index >= 0)
                {
                    using (var b = new SolidBrush(e.ForeColor))
                    {
                        e.Graphics.DrawString(Combo.Items[e.Index].ToString(), e.Font, b, e.Bounds);
                    }
                }
            };
        }

        public ComboBox.ObjectCollection Items
        {
            get { return Combo.Items; }
        }
    }
}
