/*
 * Builds a workbook from a template bundled with the app, lets callers edit its sheets and cells,
 * then writes it to external storage and returns the saved path. CreateNew must finish before any
 * other member is used, because every edit goes through the workbook it loads. Each formatting
 * method finds its cell or range by sheet index, row and column.
 */
using System;
using System.IO;
using System.Threading.Tasks;
using ClosedXML.Excel;
using RiskApp.PlatformSpecific;

namespace RiskApp.Droid.Services
{
    /// <summary>
    /// Edits a copy of a workbook template from the app's assets and saves it to the device's
    /// shared storage, where the mail app can attach it.
    /// </summary>
    public class DroidExcelMaintainer : IExcelMaintainer
    {
        /// <summary>
        /// Null until CreateNew completes; each later CreateNew replaces it and drops the earlier
        /// edits.
        /// </summary>
        private XLWorkbook _workbook;

        public int SheetsCount => _workbook.Worksheets.Count;

        public Task CreateNew(string templateName)
        {
            return Task.Run(() =>
            {
                // The asset is copied into memory so the workbook still has a readable stream
                // after the using block disposes the asset stream.
                var copy = new MemoryStream();
                using (var template = Android.App.Application.Context.Assets.Open(templateName))
                {
                    template.CopyTo(copy);
                }
                _workbook = new XLWorkbook(copy);
            });
        }

        public Task<string> Save()
        {
            return Task.Run(() =>
            {
                // Saved at the root of external storage under a name stamped to the second, so
                // saves in different seconds get different files.
                var path = Path.Combine(Android.OS.Environment.ExternalStorageDirectory.AbsolutePath,
                    $"RiskAssessment_{DateTime.Now:yyyyMMdd_HHmmss}.xlsx");
                _workbook.SaveAs(path);
                return path;
            });
        }

        /// <summary>
        /// The name comes from the count before the sheet is added: with two sheets, the new one is
        /// named Sheet3.
        /// </summary>
        public void AddNewSheet() => _workbook.Worksheets.Add("Sheet" + (SheetsCount + 1));

        /// <summary>
        /// ClosedXML numbers worksheets from 1, so sheetIndex 1 is the first sheet; the same holds
        /// for every sheetIndex below.
        /// </summary>
        public void SetSheetName(int sheetIndex, string name) => _workbook.Worksheet(sheetIndex).Name = name;

        public void SetColumnWidth(int sheetIndex, int column, double width) => _workbook.Worksheet(sheetIndex).Column(column).Width = width;

        public void MergeCells(int sheetIndex, int firstRow, int firstColumn, int lastRow, int lastColumn) =>
            _workbook.Worksheet(sheetIndex).Range(firstRow, firstColumn, lastRow, lastColumn).Merge();

        public void FillCellWithValue(int sheetIndex, int row, int column, string value) => Cell(sheetIndex, row, column).Value = value ?? string.Empty;

        public void SetFont(int sheetIndex, int row, int column, int size, bool bold)
        {
            var font = Cell(sheetIndex, row, column).Style.Font;
            font.FontSize = size;
            font.Bold = bold;
        }

        public void FormatCellWithBorder(int sheetIndex, int row, int column) =>
            Cell(sheetIndex, row, column).Style.Border.OutsideBorder = XLBorderStyleValues.Thin;

        public void SetDarkAccent(int sheetIndex, int row, int column)
        {
            var style = Cell(sheetIndex, row, column).Style;
            // Theme colour Accent1 darkened by half, with white text on it.
            style.Fill.BackgroundColor = XLColor.FromTheme(XLThemeColor.Accent1, -0.5);
            style.Font.FontColor = XLColor.White;
        }

        /// <summary>
        /// Only the first cell of the range gets the text and the link; the other cells in the
        /// range are left unchanged.
        /// </summary>
        public void FormatCellWithHyperlink(int sheetIndex, int firstRow, int firstColumn, int lastRow, int lastColumn, string text, string target)
        {
            var range = _workbook.Worksheet(sheetIndex).Range(firstRow, firstColumn, lastRow, lastColumn);
            range.FirstCell().Value = text;
            range.FirstCell().SetHyperlink(new XLHyperlink(target));
        }

        private IXLCell Cell(int sheetIndex, int row, int column) => _workbook.Worksheet(sheetIndex).Cell(row, column);
    }
}
