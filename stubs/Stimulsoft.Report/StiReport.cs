// Stand-in for Stimulsoft Reports, which no package registry here serves: only the members that
// this project calls. A template is XML of <Text> components and <DataBand Name DataSource> bands;
// rendering fills {Variable} and {Table.Column} expressions, and the export writes PDF through MigraDocCore.
using MigraDocCore.DocumentObjectModel;
using MigraDocCore.Rendering;
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Xml.Linq;

namespace Stimulsoft.Report
{
    public enum StiExportFormat
    {
        Pdf
    }

    public class StiComponent
    {
        public string Name { get; set; }
    }

    public class StiReport
    {
        private static readonly Regex Expression = new Regex(@"\{([^{}]+)\}");
        private readonly Dictionary<string, object> variables = new Dictionary<string, object>();
        private readonly Dictionary<string, DataTable> tables = new Dictionary<string, DataTable>();
        private readonly List<string> rendered = new List<string>();
        private XElement template;

        public object this[string name]
        {
            set { variables[name] = value; }
        }

        public void Load(string path)
        {
            template = XElement.Load(path);
        }

        public void RegData(DataSet dataSet)
        {
            foreach (DataTable table in dataSet.Tables)
            {
                tables[table.TableName] = table;
            }
        }

        public StiComponent GetComponentByName(string name)
        {
            return template.Descendants().Any(e => (string)e.Attribute("Name") == name) ? new StiComponent { Name = name } : null;
        }

        public void Compile()
        {
            foreach (var text in template.Descendants("Text"))
            {
                foreach (Match match in Expression.Matches(text.Value))
                {
                    if (!Known(match.Groups[1].Value))
                    {
                        throw new InvalidOperationException("Unknown expression " + match.Value);
                    }
                }
            }
        }

        public void Render()
        {
            rendered.Clear();
            foreach (var component in template.Elements())
            {
                if (component.Name == "DataBand")
                {
                    foreach (DataRow row in tables[(string)component.Attribute("DataSource")].Rows)
                    {
                        rendered.AddRange(component.Elements("Text").Select(text => Fill(text.Value, row)));
                    }
                }
                else
                {
                    rendered.Add(Fill(component.Value, null));
                }
            }
        }

        /// <summary>
        /// The format argument is ignored and PDF is always written, and the enum offers only Pdf;
        /// the real Stimulsoft ExportDocument writes whichever of its many export formats is
        /// passed.
        /// </summary>
        public void ExportDocument(StiExportFormat format, Stream stream)
        {
            var document = new Document();
            document.Styles[StyleNames.Normal].Font.Name = "DejaVu Sans";
            var section = document.AddSection();
            foreach (var line in rendered.SelectMany(text => text.Replace("\r", "").Split('\n')))
            {
                section.AddParagraph(line);
            }

            var renderer = new PdfDocumentRenderer(true) { Document = document };
            renderer.RenderDocument();
            renderer.PdfDocument.Save(stream, false);
        }

        private bool Known(string expression)
        {
            var parts = expression.Split('.');
            return variables.ContainsKey(expression)
                || parts.Length == 2 && tables.ContainsKey(parts[0]) && tables[parts[0]].Columns.Contains(parts[1]);
        }

        private string Fill(string text, DataRow row)
        {
            return Expression.Replace(text, match =>
            {
                var expression = match.Groups[1].Value;
                if (variables.ContainsKey(expression))
                {
                    return Convert.ToString(variables[expression]);
                }

                if (!Known(expression))
                {
                    return match.Value;
                }

                var parts = expression.Split('.');
                var source = row != null && row.Table.TableName == parts[0] ? row : tables[parts[0]].Rows.Cast<DataRow>().FirstOrDefault();
                return Convert.ToString(source?[parts[1]]);
            });
        }
    }
}
