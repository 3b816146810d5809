// Stand-in replacement for ExcelLibrary (not the real library), written for this project: .xls files read and written through NPOI's HSSF.
using System;
using System.Collections.Generic;
using System.IO;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;

namespace ExcelLibrary.SpreadSheet
{
    public class Cell
    {
        public static readonly Cell EmptyCell = new Cell(null);

        // string, number, DateTime (written as its date serial number) or null (nothing written).
        public Cell(object value)
        {
            Value = value;
        }

        internal object Value { get; }

        public string StringValue => Value?.ToString() ?? "";

        public DateTime DateTimeValue => Value is DateTime d ? d
            : Value is string s ? DateTime.Parse(s)
            : Value is IConvertible && !(Value is bool) ? DateTime.FromOADate(Convert.ToDouble(Value))
            : throw new InvalidCastException("Cell is not a date");
    }

    public class ColumnWidth
    {
        internal readonly Dictionary<int, ushort> Widths = new Dictionary<int, ushort>();

        // Width in 1/256 of a character for columns first..last.
        public ushort this[ushort first, ushort last]
        {
            set
            {
                for (int c = first; c <= last; c++)
                {
                    Widths[c] = value;
                }
            }
        }
    }

    public class CellCollection
    {
        internal readonly Dictionary<(int, int), Cell> Items = new Dictionary<(int, int), Cell>();

        // -1 on an empty sheet.
        public int FirstRowIndex { get; private set; } = -1;
        public int LastRowIndex { get; private set; } = -1;
        public int FirstColIndex { get; private set; } = -1;
        public int LastColIndex { get; private set; } = -1;

        public ColumnWidth ColumnWidth { get; } = new ColumnWidth();

        public Cell this[int row, int col]
        {
            get => Items.TryGetValue((row, col), out var c) ? c : Cell.EmptyCell;
            set
            {
                Items[(row, col)] = value;
                bool first = FirstRowIndex < 0;
                FirstRowIndex = first ? row : Math.Min(FirstRowIndex, row);
                LastRowIndex = first ? row : Math.Max(LastRowIndex, row);
                FirstColIndex = first ? col : Math.Min(FirstColIndex, col);
                LastColIndex = first ? col : Math.Max(LastColIndex, col);
            }
        }
    }

    public class Worksheet
    {
        public Worksheet(string name)
        {
            Name = name;
        }

        public string Name { get; }

        public CellCollection Cells { get; } = new CellCollection();
    }

    public class Workbook
    {
        public List<Worksheet> Worksheets { get; } = new List<Worksheet>();

        public void Save(string file)
        {
            var wb = new HSSFWorkbook();
            foreach (var ws in Worksheets)
            {
                var sheet = wb.CreateSheet(ws.Name);
                foreach (var kv in ws.Cells.Items)
                {
                    object v = kv.Value?.Value;
                    if (v == null)
                    {
                        continue;
                    }
                    var cell = (sheet.GetRow(kv.Key.Item1) ?? sheet.CreateRow(kv.Key.Item1)).CreateCell(kv.Key.Item2);
                    if (v is DateTime d)
                    {
                        cell.SetCellValue(d.ToOADate());
                    }
                    else if (v is bool b)
                    {
                        cell.SetCellValue(b);
                    }
                    else if (v is string || !(v is IConvertible))
                    {
                        cell.SetCellValue(v.ToString());
                    }
                    else
                    {
                        cell.SetCellValue(Convert.ToDouble(v));
                    }
                }
                foreach (var w in ws.Cells.ColumnWidth.Widths)
                {
                    sheet.SetColumnWidth(w.Key, w.Value);
                }
            }
            using (var fs = new FileStream(file, FileMode.Create, FileAccess.Write))
            {
                wb.Write(fs);
            }
        }

        // Numbers (dates included) load as double, text as string, booleans as bool; blank cells are left out.
        public static Workbook Load(string file)
        {
            IWorkbook wb;
            using (var fs = new FileStream(file, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
            {
                wb = new HSSFWorkbook(fs);
            }
            var book = new Workbook();
            for (int i = 0; i < wb.NumberOfSheets; i++)
            {
                var sheet = wb.GetSheetAt(i);
                var ws = new Worksheet(sheet.SheetName);
                foreach (IRow row in sheet)
                {
                    foreach (var c in row)
                    {
                        var t = c.CellType == CellType.Formula ? c.CachedFormulaResultType : c.CellType;
                        object v = t == CellType.Numeric ? c.NumericCellValue
                            : t == CellType.String ? c.StringCellValue
                            : t == CellType.Boolean ? (object)c.BooleanCellValue : null;
                        if (v != null)
                        {
                            ws.Cells[c.RowIndex, c.ColumnIndex] = new Cell(v);
                        }
                    }
                }
                book.Worksheets.Add(ws);
            }
            return book;
        }
    }
}
