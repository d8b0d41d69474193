/*
 * Loads the named .mrt template from Reports/Templates under the application base directory, then
 * binds the data and variables, runs the caller's hook, and compiles only when asked. Last, it
 * renders the report and returns the export as a byte array.
 */
using VelreRex.Application.Reports.Models;
using Stimulsoft.Report;
using System;
using System.IO;

namespace VelreRex.Application.Reports
{
    public class ReportGeneratorService
    {
        public byte[] Generate(ReportInputModel input, StiExportFormat format, bool compile)
        {
            var report = new StiReport();
            report.Load(Path.Combine(AppContext.BaseDirectory, "Reports", "Templates", input.Name + ".mrt"));
            report.RegData(input.DataSet);

            foreach (var variable in input.Variables)
            {
                // Variables are assigned in dictionary order, and a null Variables property throws
                // here.
                report[variable.Key] = variable.Value;
            }

            // The hook runs after the data and variables are bound but before Compile, so changes
            // it makes are seen by both compiling and rendering.
            input.PreCompileHandler?.Invoke(report);

            if (compile)
            {
                report.Compile();
            }

            report.Render();

            using (var stream = new MemoryStream())
            {
                report.ExportDocument(format, stream);
                // ToArray copies the whole written buffer whatever the stream position.
                return stream.ToArray();
            }
        }
    }
}
