// Stand-in for Excel's interop assembly: Excel is a host program that does not exist here and
// there is no COM. It holds only the members the program calls; cells keep their values and
// SaveAs writes them to the file it names, one "sheet!cell<TAB>value" line each.
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace Microsoft.Office.Interop.Excel
{
    public enum XlSaveAsAccessMode
    {
        xlNoChange = 1,
        xlShared = 2,
        xlExclusive = 3
    }

    public class Application
    {
        public bool Visible { get; set; }
        public bool DisplayAlerts { get; set; }
        public Workbooks Workbooks { get; } = new Workbooks();

        public void Quit()
        {
            Workbooks.Close();
        }
    }

    public class Workbooks
    {
        private readonly List<Workbook> open = new List<Workbook>();

        /// <summary>Opens a new workbook based on the template file; index is 1-based.</summary>
        public Workbook Add(object template)
        {
            // In this stub a missing template throws FileNotFoundException, while Excel raises a
            // COMException.
            if (!File.Exists((string)template))
            {
                throw new FileNotFoundException("Template not found", (string)template);
            }
            Workbook book = new Workbook();
            open.Add(book);
            return book;
        }

        public void Close()
        {
            open.Clear();
        }

        public Workbook this[int index] => open[index - 1];
    }

    public class Workbook
    {
        public Sheets Worksheets { get; } = new Sheets();

        public void SaveAs(object filename, object fileFormat = null, object password = null,
            object writeResPassword = null, object readOnlyRecommended = null, object createBackup = null,
            XlSaveAsAccessMode accessMode = XlSaveAsAccessMode.xlNoChange, object conflictResolution = null,
            object addToMru = null, object textCodepage = null, object textVisualLayout = null, object local = null)
        {
            // This stub ignores fileFormat and every argument after filename and writes plain text
            // lines. Excel saves a workbook in the requested format.
            IEnumerable<string> lines = Worksheets.All.SelectMany(sheet => sheet.Cells
                .Select(cell => string.Format("Sheet{0}!{1}\t{2}", sheet.Index, cell.Key, cell.Value.Value2)));
            File.WriteAllLines((string)filename, lines);
        }
    }

    public class Sheets
    {
        private readonly Dictionary<int, Worksheet> sheets = new Dictionary<int, Worksheet>();

        internal IEnumerable<Worksheet> All => sheets.OrderBy(s => s.Key).Select(s => s.Value);

        public Worksheet this[int index]
        {
            get
            {
                if (!sheets.TryGetValue(index, out Worksheet sheet))
                {
                    // In this stub any index creates a sheet, while Excel throws for an index
                    // beyond its sheet count.
                    sheet = sheets[index] = new Worksheet(index);
                }
                return sheet;
            }
        }
    }

    public class Worksheet
    {
        internal readonly int Index;
        internal readonly SortedDictionary<string, Range> Cells = new SortedDictionary<string, Range>();

        internal Worksheet(int index)
        {
            Index = index;
            Range = new Range(this);
        }

        /// <summary>The whole sheet; index it by cell name.</summary>
        public Range Range { get; }

        public Range get_Range(object cell)
        {
            string name = ((string)cell).ToUpperInvariant();
            if (!Cells.TryGetValue(name, out Range range))
            {
                range = Cells[name] = new Range(this);
            }
            return range;
        }

        /// <summary>Printing needs Excel; here it prints nothing.</summary>
        public void PrintOut(object from, object to, object copies, object preview, object activePrinter,
            object printToFile, object collate, object prToFileName)
        {
        }
    }

    public class Range
    {
        private readonly Worksheet sheet;

        internal Range(Worksheet sheet)
        {
            this.sheet = sheet;
        }

        public object Value2 { get; set; }

        public Range this[object cell] => sheet.get_Range(cell);
    }
}
