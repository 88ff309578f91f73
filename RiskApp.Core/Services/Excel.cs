/*
 * Builds a risk assessment workbook from an AssessmentPO by driving an IExcelMaintainer, which
 * holds the open workbook as state shared by every method here. GenerateReport starts the workbook
 * from the template, fills its first sheet with work details, appends one sheet per hazard,
 * appends a flat data dump sheet last and saves. Cell writes go through three helpers that put a
 * value and then apply header, label or value styling. The work details sheet links to hazard
 * sheets by name, so sheet names built in CreateHazardDetailsSheets and link targets in
 * CreateWorkDetailsSheet must keep the same format and numbering.
 */
using RiskApp.Localization;
using RiskApp.Models.Models;
using RiskApp.PlatformSpecific;
using System;
using System.Linq;
using System.Threading.Tasks;

namespace RiskApp.Core.Services
{
    public class Excel : IExcel
    {
        /// <summary>
        /// CreateWorkDetailsSheet writes into sheet 1 without adding one, so the workbook started
        /// from this template must already have a first sheet.
        /// </summary>
        private const string TemplateName = "risk.xlsx";

        private readonly IExcelMaintainer _maintainer;

        public Excel(IExcelMaintainer maintainer)
        {
            _maintainer = maintainer;
        }

        /// <summary>
        /// Section titles: the value at size 16 with the font flag on, with no border or accent.
        /// </summary>
        private void FormatCellAsHeader(int sheetIndex, int row, int col, string text)
        {
            _maintainer.FillCellWithValue(sheetIndex, row, col, text);
            _maintainer.SetFont(sheetIndex, row, col, 16, true);
        }

        /// <summary>
        /// Field captions: bordered, dark accent, size 10, flag off.
        /// </summary>
        private void FormatCellAsLabel(int sheetIndex, int row, int col, string text)
        {
            _maintainer.FillCellWithValue(sheetIndex, row, col, text);
            _maintainer.FormatCellWithBorder(sheetIndex, row, col);
            _maintainer.SetDarkAccent(sheetIndex, row, col);
            _maintainer.SetFont(sheetIndex, row, col, 10, false);
        }

        /// <summary>
        /// Field contents: bordered like labels but without the accent.
        /// </summary>
        private void FormatCellAsValue(int sheetIndex, int row, int col, string text)
        {
            _maintainer.FillCellWithValue(sheetIndex, row, col, text);
            _maintainer.FormatCellWithBorder(sheetIndex, row, col);
            _maintainer.SetFont(sheetIndex, row, col, 10, false);
        }

        /// <summary>
        /// The three sheet builders must run in this order: hazard sheets are appended after sheet
        /// 1, and the data dump must be the last sheet added because it finds its own index through
        /// SheetsCount.
        /// </summary>
        public async Task<string> GenerateReport(AssessmentPO assessment)
        {
            // Must complete before any sheet call, since every later call works on the workbook it
            // starts.
            await _maintainer.CreateNew(TemplateName);

            CreateWorkDetailsSheet(assessment);
            CreateHazardDetailsSheets(assessment);
            CreateDataDumpSheet(assessment);

            // Returns whatever string the maintainer's Save produces once all sheets are written.
            return await _maintainer.Save();
        }

        private void CreateDataDumpSheet(AssessmentPO assessment)
        {
            // Because this sheet is appended last, SheetsCount equals its index for every write
            // here and in CreateDataDumpRow; adding a sheet before these writes finish would send
            // them to another sheet.
            _maintainer.AddNewSheet();
            _maintainer.SetSheetName(_maintainer.SheetsCount, Strings.ExcelDataDump);
            _maintainer.SetColumnWidth(_maintainer.SheetsCount, 1, 30);

            // Row 1 holds the 27 captions, in the same column order that CreateDataDumpRow fills
            // from row 2 on.
            FormatCellAsLabel(_maintainer.SheetsCount, 1, 1, Strings.ExcelDate);
            FormatCellAsLabel(_maintainer.SheetsCount, 1, 2, Strings.ExcelName);
            FormatCellAsLabel(_maintainer.SheetsCount, 1, 3, Strings.ExcelDivision);
            FormatCellAsLabel(_maintainer.SheetsCount, 1, 4, Strings.ExcelBU);
            FormatCellAsLabel(_maintainer.SheetsCount, 1, 5, Strings.ExcelPG);
            FormatCellAsLabel(_maintainer.SheetsCount, 1, 6, Strings.ExcelLocation);
            FormatCellAsLabel(_maintainer.SheetsCount, 1, 7, Strings.ExcelWorkDescription);
            FormatCellAsLabel(_maintainer.SheetsCount, 1, 8, Strings.ExcelParticipants);
            FormatCellAsLabel(_maintainer.SheetsCount, 1, 9, Strings.ExcelTaskDescription);
            FormatCellAsLabel(_maintainer.SheetsCount, 1, 10, Strings.ExcelHazardCategory);
            FormatCellAsLabel(_maintainer.SheetsCount, 1, 11, Strings.ExcelSubCategory);
            FormatCellAsLabel(_maintainer.SheetsCount, 1, 12, Strings.ExcelHazardDescription);
            FormatCellAsLabel(_maintainer.SheetsCount, 1, 13, Strings.ExcelHazardConsequence);
            FormatCellAsLabel(_maintainer.SheetsCount, 1, 14, Strings.ExcelExistingControlCategory);
            FormatCellAsLabel(_maintainer.SheetsCount, 1, 15, Strings.ExcelExistingControlSubCategory);
            FormatCellAsLabel(_maintainer.SheetsCount, 1, 16, Strings.ExcelExistingControlDescription);
            FormatCellAsLabel(_maintainer.SheetsCount, 1, 17, Strings.ExcelExistingHazardSeverity);
            FormatCellAsLabel(_maintainer.SheetsCount, 1, 18, Strings.ExcelExistingHazardLikelihood);
            FormatCellAsLabel(_maintainer.SheetsCount, 1, 19, Strings.ExcelExistingHazardRiskFactor);
            FormatCellAsLabel(_maintainer.SheetsCount, 1, 20, Strings.ExcelProposedControlCategory);
            FormatCellAsLabel(_maintainer.SheetsCount, 1, 21, Strings.ExcelProposedControlSubCategory);
            FormatCellAsLabel(_maintainer.SheetsCount, 1, 22, Strings.ExcelProposedControlDescription);
            FormatCellAsLabel(_maintainer.SheetsCount, 1, 23, Strings.ExcelProposedControlResponsible);
            FormatCellAsLabel(_maintainer.SheetsCount, 1, 24, Strings.ExcelProposedControlDueDate);
            FormatCellAsLabel(_maintainer.SheetsCount, 1, 25, Strings.ExcelProposedHazardSeverity);
            FormatCellAsLabel(_maintainer.SheetsCount, 1, 26, Strings.ExcelProposedHazardLikelihood);
            FormatCellAsLabel(_maintainer.SheetsCount, 1, 27, Strings.ExcelProposedHazardRiskFactor);

            // One row per combination: a hazard with 2 existing and 3 proposed controls gives 6
            // rows, 2 existing and none proposed gives 2, none existing and 2 proposed gives 2,
            // and neither gives 1.
            int row = 2;
            foreach (TaskPO workTask in assessment.WorkTasks)
            {
                if (workTask.Hazards.Any())
                {
                    foreach (HazardPO hazard in workTask.Hazards)
                    {
                        if (hazard.Controls.Any())
                        {
                            foreach (ControlPO control in hazard.Controls)
                            {
                                // Proposed controls are crossed with each existing control.
                                if (hazard.ProposedControls.Any())
                                {
                                    foreach (ProposedControlPO proposedControl in hazard.ProposedControls)
                                    {
                                        CreateDataDumpRow(row, assessment, workTask, hazard, control, proposedControl);
                                        row++;
                                    }
                                }
                                else
                                {
                                    // With no proposed controls, each existing control gets a
                                    // single row whose proposed columns are null.
                                    CreateDataDumpRow(row, assessment, workTask, hazard, control, null);
                                    row++;
                                }
                            }
                        }
                        else
                        {
                            // A hazard with no existing controls gets one row per proposed control.
                            foreach (ProposedControlPO proposedControl in hazard.ProposedControls.DefaultIfEmpty())
                            {
                                // DefaultIfEmpty supplies one null when there are no proposed
                                // controls, so a hazard with neither kind still gets one row with
                                // both control groups null.
                                CreateDataDumpRow(row, assessment, workTask, hazard, null, proposedControl);
                                row++;
                            }
                        }
                    }
                }
                else
                {
                    // A task without hazards still gets one row, with only the assessment and task
                    // columns set.
                    CreateDataDumpRow(row, assessment, workTask, null, null, null);
                    row++;
                }
            }
        }

        /// <summary>
        /// Writes one data dump row on the last sheet; a null hazard, control or proposed control
        /// yields null values for its group of columns instead of throwing, while assessment and
        /// task must be non-null.
        /// </summary>
        private void CreateDataDumpRow(int row, AssessmentPO assessment, TaskPO task, HazardPO hazard, ControlPO control, ProposedControlPO proposedControl)
        {
            FormatCellAsValue(_maintainer.SheetsCount, row, 1, assessment.Date.ToString());
            FormatCellAsValue(_maintainer.SheetsCount, row, 2, assessment.Name);
            FormatCellAsValue(_maintainer.SheetsCount, row, 3, assessment.Division);
            FormatCellAsValue(_maintainer.SheetsCount, row, 4, assessment.BU);
            FormatCellAsValue(_maintainer.SheetsCount, row, 5, assessment.PG);
            FormatCellAsValue(_maintainer.SheetsCount, row, 6, assessment.Location);
            FormatCellAsValue(_maintainer.SheetsCount, row, 7, assessment.WorkDescription);

            // All participant names go into one cell, separated by a comma and a space; an empty
            // list gives an empty string.
            string participants = string.Join(", ", assessment.Participants.Select(p => p.Name));
            FormatCellAsValue(_maintainer.SheetsCount, row, 8, participants);

            FormatCellAsValue(_maintainer.SheetsCount, row, 9, task.Description);

            FormatCellAsValue(_maintainer.SheetsCount, row, 10, hazard?.Category?.ParentName);
            FormatCellAsValue(_maintainer.SheetsCount, row, 11, hazard?.Category?.Name);
            FormatCellAsValue(_maintainer.SheetsCount, row, 12, hazard?.Description);
            FormatCellAsValue(_maintainer.SheetsCount, row, 13, hazard?.Consequence);

            // Only control itself is null-checked here, so a control that is present must have a
            // Category.
            FormatCellAsValue(_maintainer.SheetsCount, row, 14, control?.Category.ParentName);
            FormatCellAsValue(_maintainer.SheetsCount, row, 15, control?.Category.Name);
            FormatCellAsValue(_maintainer.SheetsCount, row, 16, control?.Description);

            FormatCellAsValue(_maintainer.SheetsCount, row, 17, hazard?.Severity?.Description);
            FormatCellAsValue(_maintainer.SheetsCount, row, 18, hazard?.Likelihood?.Description);
            FormatCellAsValue(_maintainer.SheetsCount, row, 19, hazard?.RiskFactor?.ToString());

            FormatCellAsValue(_maintainer.SheetsCount, row, 20, proposedControl?.Category?.ParentName);
            FormatCellAsValue(_maintainer.SheetsCount, row, 21, proposedControl?.Category?.Name);
            FormatCellAsValue(_maintainer.SheetsCount, row, 22, proposedControl?.Description);
            FormatCellAsValue(_maintainer.SheetsCount, row, 23, proposedControl?.Responsible);
            // When proposedControl is null the whole expression is null, so DueDate.ToString() is
            // not reached.
            FormatCellAsValue(_maintainer.SheetsCount, row, 24, proposedControl?.DueDate.ToString());

            FormatCellAsValue(_maintainer.SheetsCount, row, 25, hazard?.PostControlSeverity?.Description);
            FormatCellAsValue(_maintainer.SheetsCount, row, 26, hazard?.PostControlLikelihood?.Description);
            FormatCellAsValue(_maintainer.SheetsCount, row, 27, hazard?.PostControlRiskFactor?.ToString());
        }

        /// <summary>
        /// Appends one sheet per hazard, in task then hazard order: task 1 with two hazards and
        /// task 2 with one give sheets 2, 3 and 4, numbered hazard 1 and 2 of task 1, then hazard 1
        /// of task 2.
        /// </summary>
        private void CreateHazardDetailsSheets(AssessmentPO assessment)
        {
            // The sheet index starts at 2 because sheet 1 holds work details, and it rises by one
            // per hazard, so it follows the sheet just added.
            int sheetIndex = 2;
            // Numbers used only in sheet names; the hazard number restarts at 1 for each task.
            int currentTaskNumber = 1;
            int currentHazardNumber = 1;
            foreach (TaskPO task in assessment.WorkTasks)
            {
                foreach (HazardPO hazard in task.Hazards)
                {
                    // Existing control rows start at 16, right under their captions in row 15;
                    // every later section is placed relative to where this counter ends.
                    int row = 16;
                    // SetSheetName addresses the new sheet through SheetsCount while cell writes
                    // use sheetIndex; both name the same sheet while the workbook held exactly
                    // sheetIndex - 1 sheets before this add.
                    _maintainer.AddNewSheet();
                    // This name format must match the hyperlink target built in
                    // CreateWorkDetailsSheet, or the links there will not reach this sheet.
                    _maintainer.SetSheetName(_maintainer.SheetsCount, $"{Strings.Hazard} {currentHazardNumber} ({Strings.Task} {currentTaskNumber})");

                    // Merge cells
                    _maintainer.MergeCells(sheetIndex, 1, 3, 3, 8);
                    _maintainer.MergeCells(sheetIndex, 4, 3, 4, 8);
                    _maintainer.MergeCells(sheetIndex, 5, 3, 5, 8);
                    _maintainer.MergeCells(sheetIndex, 7, 3, 7, 5);
                    _maintainer.MergeCells(sheetIndex, 7, 6, 7, 8);
                    _maintainer.MergeCells(sheetIndex, 8, 3, 8, 5);
                    _maintainer.MergeCells(sheetIndex, 8, 6, 8, 8);
                    _maintainer.MergeCells(sheetIndex, 10, 3, 10, 5);
                    _maintainer.MergeCells(sheetIndex, 10, 6, 10, 8);
                    _maintainer.MergeCells(sheetIndex, 11, 3, 11, 5);
                    _maintainer.MergeCells(sheetIndex, 11, 6, 11, 8);
                    _maintainer.MergeCells(sheetIndex, 13, 3, 14, 8);
                    _maintainer.MergeCells(sheetIndex, 15, 3, 15, 4);
                    _maintainer.MergeCells(sheetIndex, 15, 5, 15, 6);
                    _maintainer.MergeCells(sheetIndex, 15, 7, 15, 8);

                    // Each styled cell is the top-left cell of one of the merges above; the title
                    // at row 1, column 3 spans rows 1 to 3 and columns 3 to 8.
                    FormatCellAsHeader(sheetIndex, 1, 3, Strings.ExcelHazardDetails);
                    FormatCellAsLabel(sheetIndex, 4, 3, Strings.ExcelTaskDescription);
                    FormatCellAsValue(sheetIndex, 5, 3, task.Description);

                    FormatCellAsLabel(sheetIndex, 7, 3, Strings.ExcelCategory);
                    FormatCellAsLabel(sheetIndex, 7, 6, Strings.ExcelSubCategory);
                    // Category, Severity and Likelihood are dereferenced without null checks on
                    // this sheet, unlike the post-control values at the bottom, so each hazard
                    // must have them.
                    FormatCellAsValue(sheetIndex, 8, 3, hazard.Category.ParentName);
                    FormatCellAsValue(sheetIndex, 8, 6, hazard.Category.Name);
                    FormatCellAsLabel(sheetIndex, 10, 3, Strings.ExcelDescription);
                    FormatCellAsLabel(sheetIndex, 10, 6, Strings.ExcelConsequence);
                    FormatCellAsValue(sheetIndex, 11, 3, hazard.Description);
                    FormatCellAsValue(sheetIndex, 11, 6, hazard.Consequence);
                    
                    FormatCellAsHeader(sheetIndex, 13, 3, Strings.ExcelExistingControls);

                    FormatCellAsLabel(sheetIndex, 15, 3, Strings.ExcelCategory);
                    FormatCellAsLabel(sheetIndex, 15, 5, Strings.ExcelSubCategory);
                    FormatCellAsLabel(sheetIndex, 15, 7, Strings.ExcelDescription);
                    // One merged row per existing control; with none, the captions at row 15 stand
                    // alone and row stays 16.
                    foreach (ControlPO control in hazard.Controls)
                    {
                        _maintainer.MergeCells(sheetIndex, row, 3, row, 4);
                        _maintainer.MergeCells(sheetIndex, row, 5, row, 6);
                        _maintainer.MergeCells(sheetIndex, row, 7, row, 8);
                        FormatCellAsValue(sheetIndex, row, 3, control.Category.ParentName);
                        FormatCellAsValue(sheetIndex, row, 5, control.Category.Name);
                        FormatCellAsValue(sheetIndex, row, 7, control.Description);
                        row++;
                    }

                    // Skips one blank row before the initial risk captions: with 2 controls, rows
                    // 16 and 17 are used, 18 is blank, captions go in 19 and values in 20.
                    row++;
                    _maintainer.MergeCells(sheetIndex, row, 3, row, 4);
                    _maintainer.MergeCells(sheetIndex, row, 5, row, 6);
                    _maintainer.MergeCells(sheetIndex, row, 7, row, 8);
                    FormatCellAsLabel(sheetIndex, row, 3, Strings.ExcelSeverity);
                    FormatCellAsLabel(sheetIndex, row, 5, Strings.ExcelLikelihood);
                    FormatCellAsLabel(sheetIndex, row, 7, Strings.ExcelRiskFactor);

                    row++;
                    _maintainer.MergeCells(sheetIndex, row, 3, row, 4);
                    _maintainer.MergeCells(sheetIndex, row, 5, row, 6);
                    _maintainer.MergeCells(sheetIndex, row, 7, row, 8);
                    FormatCellAsValue(sheetIndex, row, 3, hazard.Severity.Description);
                    FormatCellAsValue(sheetIndex, row, 5, hazard.Likelihood.Description);
                    FormatCellAsValue(sheetIndex, row, 7, hazard.RiskFactor.ToString());

                    // Leaves one blank row, then the proposed controls title spans two rows;
                    // continuing the trace, 21 is blank, the title covers 22 and 23, and the
                    // captions land in 24.
                    row += 2;
                    _maintainer.MergeCells(sheetIndex, row, 3, row + 1, 8);
                    FormatCellAsHeader(sheetIndex, row, 3, Strings.ExcelProposedControls);
                    row += 2;

                    // This caption row uses columns 1 to 11, wider than the sections above, to fit
                    // five fields.
                    _maintainer.MergeCells(sheetIndex, row, 1, row, 2);
                    _maintainer.MergeCells(sheetIndex, row, 3, row, 4);
                    _maintainer.MergeCells(sheetIndex, row, 5, row, 6);
                    _maintainer.MergeCells(sheetIndex, row, 7, row, 8);
                    _maintainer.MergeCells(sheetIndex, row, 9, row, 11);
                    FormatCellAsLabel(sheetIndex, row, 1, Strings.ExcelCategory);
                    FormatCellAsLabel(sheetIndex, row, 3, Strings.ExcelSubCategory);
                    FormatCellAsLabel(sheetIndex, row, 5, Strings.ExcelDescription);
                    FormatCellAsLabel(sheetIndex, row, 7, Strings.ExcelResponsible);
                    FormatCellAsLabel(sheetIndex, row, 9, Strings.ExcelDueDate);
                    row++;

                    // One merged row per proposed control from the row after the captions; in the
                    // trace, a single proposed control fills row 25.
                    foreach (ProposedControlPO proposedControl in hazard.ProposedControls)
                    {
                        _maintainer.MergeCells(sheetIndex, row, 1, row, 2);
                        _maintainer.MergeCells(sheetIndex, row, 3, row, 4);
                        _maintainer.MergeCells(sheetIndex, row, 5, row, 6);
                        _maintainer.MergeCells(sheetIndex, row, 7, row, 8);
                        _maintainer.MergeCells(sheetIndex, row, 9, row, 10);
                        FormatCellAsValue(sheetIndex, row, 1, proposedControl.Category.ParentName);
                        FormatCellAsValue(sheetIndex, row, 3, proposedControl.Category.Name);
                        FormatCellAsValue(sheetIndex, row, 5, proposedControl.Description);
                        FormatCellAsValue(sheetIndex, row, 7, proposedControl.Responsible);
                        FormatCellAsValue(sheetIndex, row, 9, proposedControl.DueDate.ToString());
                        row++;
                    }
                    
                    // One blank row, then captions and values for the risk after proposed
                    // controls; the trace ends with captions in 27 and values in 28.
                    row++;
                    _maintainer.MergeCells(sheetIndex, row, 3, row, 4);
                    _maintainer.MergeCells(sheetIndex, row, 5, row, 6);
                    _maintainer.MergeCells(sheetIndex, row, 7, row, 8);
                    FormatCellAsLabel(sheetIndex, row, 3, Strings.ExcelSeverity);
                    FormatCellAsLabel(sheetIndex, row, 5, Strings.ExcelLikelihood);
                    FormatCellAsLabel(sheetIndex, row, 7, Strings.ExcelRiskFactor);
                    row++;

                    _maintainer.MergeCells(sheetIndex, row, 3, row, 4);
                    _maintainer.MergeCells(sheetIndex, row, 5, row, 6);
                    _maintainer.MergeCells(sheetIndex, row, 7, row, 8);
                    // Post-control values are null-checked, so a hazard without them still gets
                    // its sheet, with null passed for these cells.
                    FormatCellAsValue(sheetIndex, row, 3, hazard.PostControlSeverity?.Description);
                    FormatCellAsValue(sheetIndex, row, 5, hazard.PostControlLikelihood?.Description);
                    FormatCellAsValue(sheetIndex, row, 7, hazard.PostControlRiskFactor?.ToString());

                    // Advances with each appended sheet so the next hazard's cells go to the sheet
                    // added for it.
                    sheetIndex++;
                    currentHazardNumber++;
                }
                // Resets per task so names match the per-task hazard numbering in the work details
                // links.
                currentHazardNumber = 1;
                currentTaskNumber++;
            }
        }

        /// <summary>
        /// Fills sheet 1 of the template.
        /// </summary>
        private void CreateWorkDetailsSheet(AssessmentPO assessment)
        {
            // Writes into the template's existing first sheet; no sheet is added here.
            int sheetIndex = 1;
            _maintainer.SetSheetName(1, Strings.WorkDetailsTitle);

            // The title spans rows 1 to 3 and columns 1 to 6; captions sit in row 4 and values in
            // row 5, one field per column.
            _maintainer.MergeCells(sheetIndex, 1, 1, 3, 6);
            FormatCellAsHeader(sheetIndex, 1, 1, Strings.ExcelWorkDetails);

            FormatCellAsLabel(sheetIndex, 4, 1, Strings.ExcelDate);
            FormatCellAsLabel(sheetIndex, 4, 2, Strings.ExcelName);
            FormatCellAsLabel(sheetIndex, 4, 3, Strings.ExcelDivision);
            FormatCellAsLabel(sheetIndex, 4, 4, Strings.ExcelBU);
            FormatCellAsLabel(sheetIndex, 4, 5, Strings.ExcelPG);
            FormatCellAsLabel(sheetIndex, 4, 6, Strings.ExcelLocation);

            FormatCellAsValue(sheetIndex, 5, 1, assessment.Date.ToString());
            FormatCellAsValue(sheetIndex, 5, 2, assessment.Name);
            FormatCellAsValue(sheetIndex, 5, 3, assessment.Division);
            FormatCellAsValue(sheetIndex, 5, 4, assessment.BU);
            FormatCellAsValue(sheetIndex, 5, 5, assessment.PG);
            FormatCellAsValue(sheetIndex, 5, 6, assessment.Location);
            
            // Work Description Section:
            _maintainer.MergeCells(sheetIndex, 7, 1, 7, 6);
            _maintainer.MergeCells(sheetIndex, 8, 1, 8, 6);
            FormatCellAsLabel(sheetIndex, 7, 1, Strings.ExcelDescription);
            FormatCellAsValue(sheetIndex, 8, 1, assessment.WorkDescription);

            // Participants Section:
            int row = 11;
            // The participants caption goes in row 10, and names follow one per row from 11.
            _maintainer.MergeCells(sheetIndex, row - 1, 1, row - 1, 6);
            FormatCellAsLabel(sheetIndex, row - 1, 1, Strings.ExcelParticipants);
            foreach (var participant in assessment.Participants)
            {
                _maintainer.MergeCells(sheetIndex, row, 1, row, 6);
                FormatCellAsValue(sheetIndex, row, 1, participant.Name);
                row++;
            }

            // Task Details Section:
            _maintainer.MergeCells(sheetIndex, row, 1, row + 3, 6);
            // After the participant rows, the task details title spans four rows: with 3
            // participants, names fill rows 11 to 13, the title covers 14 to 17 and the first task
            // lands in row 18.
            FormatCellAsHeader(sheetIndex, row, 1, Strings.ExcelTaskDetails);
            
            row += 4;
            int currentTaskNumber = 1;
            foreach (var task in assessment.WorkTasks)
            {
                _maintainer.MergeCells(sheetIndex, row, 1, row, 6);
                // Each task description uses label styling as a heading, followed by one row per
                // hazard.
                FormatCellAsLabel(sheetIndex, row, 1, task.Description);
                
                // Restarts at 1 for each task, matching the numbering in
                // CreateHazardDetailsSheets, so each link below names a hazard sheet that is
                // created.
                int currentHazardNumber = 1;
                foreach (var hazard in task.Hazards)
                {
                    row++;
                    _maintainer.MergeCells(sheetIndex, row, 1, row, 6);
                    FormatCellAsValue(sheetIndex, row, 1, hazard.Category.Name);
                    // Links the merged row to cell A1 of the hazard's sheet; the sheet name is in
                    // single quotes because it contains spaces and parentheses, so task 1's second
                    // hazard links to the sheet numbered hazard 2, task 1.
                    _maintainer.FormatCellWithHyperlink(sheetIndex, row, 1, row, 6, hazard.Category.Name,
                        $"'{Strings.Hazard} {currentHazardNumber} ({Strings.Task} {currentTaskNumber})'!A1");
                    currentHazardNumber++;
                }
                // Moves past the last row written and leaves one blank row before the next task;
                // with a task at row 18 and two hazards, the next task starts at 22.
                row += 2;
                currentTaskNumber++;
            }
            
            // Sets column 1 of sheet 1 to width 8 after all its cells are written.
            _maintainer.SetColumnWidth(1, 1, 8);
        }
    }
}
