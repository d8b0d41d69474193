/*
 * Tests ReportGeneratorService end to end: each test builds input with one "Applications" table
 * and a fixed set of variables, generates a PDF from a named template, and searches the PDF's
 * text, read back with PdfPig, for the expected values. The tests cover a full render, an
 * expression that refers to a column the data lacks, and a template name with no file.
 */
using VelreRex.Application.Reports;
using VelreRex.Application.Reports.Models;
using Stimulsoft.Report;
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using UglyToad.PdfPig;
using Xunit;

namespace VelreRex.Application.Tests
{
    public class ReportGeneratorServiceTests
    {
        /// <summary>
        /// Variables set on every report; each is given the value name + "_value", so finding that
        /// value in the PDF shows the variable was substituted.
        /// </summary>
        private static readonly string[] Variables =
        {
            "DocumentNumber", "CompetitionShortName", "ActivityTitle", "OrganizationName", "TagActivityPppItemName", "BeginDate",
            "EndDate", "ValidationBeginDate", "ValidationEndDate", "ApplicationCount", "HasWinners", "HasRejected"
        };

        /// <summary>
        /// Columns of the Applications table; the first test expects the CompetitionProtocolReview
        /// template to print every one of them.
        /// </summary>
        private static readonly string[] Columns =
        {
            "ApplicationNumber", "ApplicationCreateDate", "OrganizationFullName", "LegalAddress", "Direction", "CofinansingTotal",
            "CofinansingYear", "CofinansingYear1", "CofinansingYear2", "ValidationReason", "ValidationComment"
        };

        /// <summary>
        /// Builds two rows in which each cell holds its column name plus the row index, so row 1 of
        /// "Direction" holds "Direction_1", and each of the named columns is typed as a string.
        /// </summary>
        private static ReportInputModel Input(string name, IEnumerable<string> columns, Action<StiReport> preCompileHandler)
        {
            var ds = new DataSet();
            var tbl = ds.Tables.Add("Applications");
            foreach (var column in columns)
            {
                tbl.Columns.Add(column, typeof(string));
            }

            for (int i = 0; i < 2; i++)
            {
                // Rows.Add maps the array to columns by position, so the cells are built in column
                // order.
                tbl.Rows.Add(tbl.Columns.Cast<DataColumn>().Select(c => (object)(c.ColumnName + "_" + i)).ToArray());
            }

            return new ReportInputModel()
            {
                Name = name,
                Variables = Variables.ToDictionary(v => v, v => (object)(v + "_value")),
                DataSet = ds,
                PreCompileHandler = preCompileHandler
            };
        }

        private static string Text(byte[] pdf)
        {
            using (var document = PdfDocument.Open(pdf))
            {
                // Page texts are joined with no separator; the tests only check whether a
                // substring is present.
                return string.Concat(document.GetPages().Select(p => p.Text));
            }
        }

        [Fact]
        public void GeneratesCompetitionProtocolReviewAsPdf()
        {
            StiComponent band = null;
            // The hook stores what the template lookup returns; the non-null assertion shows that
            // the hook ran and that the template has a component named Application3.
            var input = Input("CompetitionProtocolReview", Columns, report => band = report.GetComponentByName("Application3"));

            var text = Text(new ReportGeneratorService().Generate(input, StiExportFormat.Pdf, true));

            Assert.NotNull(band);
            Assert.All(Variables, v => Assert.Contains(v + "_value", text));
            Assert.All(Columns, c => Assert.Contains(c + "_0", text));
            Assert.All(Columns, c => Assert.Contains(c + "_1", text));
        }

        [Fact]
        public void CompileRejectsAnExpressionTheDataLacks()
        {
            // Dropping Direction leaves the template's {Applications.Direction} with nothing to
            // resolve against.
            var input = Input("CompetitionProtocolReview", Columns.Where(c => c != "Direction"), null);

            var error = Assert.Throws<InvalidOperationException>(() => new ReportGeneratorService().Generate(input, StiExportFormat.Pdf, true));
            Assert.Contains("{Applications.Direction}", error.Message);
            // The same input without compiling is expected to render, leaving the unresolved
            // expression as literal text in the PDF.
            Assert.Contains("{Applications.Direction}", Text(new ReportGeneratorService().Generate(input, StiExportFormat.Pdf, false)));
        }

        [Fact]
        public void UnknownReportNameFails()
        {
            // No template file exists under this name, so the load step is expected to throw.
            Assert.Throws<FileNotFoundException>(() => new ReportGeneratorService().Generate(Input("NoSuchReport", Columns, null), StiExportFormat.Pdf, true));
        }
    }
}
