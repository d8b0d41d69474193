/*
 * Holds everything one report run needs: the template name, the variable values, the data tables,
 * and an optional hook that is called on the report before compiling.
 */
using Stimulsoft.Report;
using System;
using System.Collections.Generic;
using System.Data;

namespace VelreRex.Application.Reports.Models
{
    public class ReportInputModel
    {
        public string Name { get; set; }

        public Dictionary<string, object> Variables { get; set; }

        public DataSet DataSet { get; set; }

        public Action<StiReport> PreCompileHandler { get; set; }
    }
}
