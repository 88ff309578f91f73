using System.Threading.Tasks;

namespace RiskApp.PlatformSpecific
{
    /// <summary>
    /// Platform workbook editor. Sheet, row and column indices are 1-based; SheetsCount is the
    /// index of the last sheet. CreateNew starts from a template shipped with the app, Save
    /// writes the file and returns its path, FormatCellWithHyperlink links a range to a target
    /// such as 'Sheet'!A1.
    /// </summary>
    public interface IExcelMaintainer
    {
        int SheetsCount { get; }

        Task CreateNew(string templateName);

        Task<string> Save();

        void AddNewSheet();

        void SetSheetName(int sheetIndex, string name);

        void SetColumnWidth(int sheetIndex, int column, double width);

        void MergeCells(int sheetIndex, int firstRow, int firstColumn, int lastRow, int lastColumn);

        void FillCellWithValue(int sheetIndex, int row, int column, string value);

        void SetFont(int sheetIndex, int row, int column, int size, bool bold);

        void FormatCellWithBorder(int sheetIndex, int row, int column);

        void SetDarkAccent(int sheetIndex, int row, int column);

        void FormatCellWithHyperlink(int sheetIndex, int firstRow, int firstColumn, int lastRow, int lastColumn, string text, string target);
    }
}
