// Stand-in for Microsoft.Office.Interop.Excel (not the real interop; no Excel here), written for this project: print preview writes a line to standard output naming the file and sheet.
using System;
using System.Collections.Generic;
using System.IO;
using NPOI.HSSF.UserModel;

namespace Microsoft.Office.Interop.Excel
{
    public enum XlPlatform
    {
        xlMacintosh = 1
    }

    public interface Application
    {
        bool Visible { get; set; }
        Workbooks Workbooks { get; }
    }

    public class ApplicationClass : Application
    {
        public bool Visible { get; set; }

        public Workbooks Workbooks { get; } = new Workbooks();
    }

    public class Workbooks
    {
        // Only the file name is used; the file must be an .xls workbook.
        public Workbook Open(string Filename, object UpdateLinks, object ReadOnly, object Format, object Password,
            object WriteResPassword, object IgnoreReadOnlyRecommended, object Origin, object Delimiter, object Editable,
            object Notify, object Converter, object AddToMru, object Local, object CorruptLoad)
        {
            using (var fs = new FileStream(Filename, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
            {
                var wb = new HSSFWorkbook(fs);
                var book = new Workbook();
                for (int i = 0; i < wb.NumberOfSheets; i++)
                {
                    book.Worksheets.List[i + 1] = new Worksheet { File = Filename, Name = wb.GetSheetName(i) };
                }
                return book;
            }
        }
    }

    public interface _Workbook
    {
        Sheets Worksheets { get; }
    }

    public class Workbook : _Workbook
    {
        public Sheets Worksheets { get; } = new Sheets();
    }

    public class Sheets
    {
        internal readonly Dictionary<int, Worksheet> List = new Dictionary<int, Worksheet>();

        // 1-based, as in Excel.
        public object this[int index] => List[index];
    }

    public interface _Worksheet
    {
        void PrintPreview(object EnableChanges = null);
    }

    public class Worksheet : _Worksheet
    {
        internal string File, Name;

        public void PrintPreview(object EnableChanges = null)
        {
            Console.WriteLine("Excel stand-in: print preview of sheet \"" + Name + "\" in " + File);
        }
    }
}
