/*
 * Builds an in-memory DataSet holding one ten-row Applications table, hands it with a set of named
 * variables and the report name CompetitionProtocolReview to ReportGeneratorService.Generate, and
 * writes the returned bytes to test_report.pdf. Control runs straight through Main: define the
 * schema, fill the rows, attach the table to the DataSet, generate, then write the file. Nothing
 * is shared across calls; every value is built inside Main and passed once into Generate.
 */
using VelreRex.Application.Reports;
using VelreRex.Application.Reports.Models;
using Stimulsoft.Report;
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;

namespace report.test
{
    internal class Program
    {
        /// <summary>
        /// Takes no input from args. Any exception from the data setup, the generator or the file
        /// write ends the program unhandled.
        /// </summary>
        private static void Main(string[] args)
        {
            // The generator is created once and used for the single Generate call further down.
            var generator = new ReportGeneratorService();

            var ds = new DataSet();
            // The table must hold all its columns before rows are created, because NewRow takes
            // its shape from the columns that exist at that moment.
            var tbl = new DataTable("Applications");

            tbl.Columns.Add("ApplicationNumber", typeof(string));
            // The creation date appears twice: here as a DateTime value and on the next line as a
            // free-form string, so the report can read either column.
            tbl.Columns.Add("DApplicationCreateDate", typeof(DateTime));
            tbl.Columns.Add("ApplicationCreateDate", typeof(string));
            tbl.Columns.Add("OrganizationFullName", typeof(string));
            tbl.Columns.Add("LegalAddress", typeof(string));
            tbl.Columns.Add("Direction", typeof(string));
            tbl.Columns.Add("CofinansingTotal", typeof(string));
            tbl.Columns.Add("CofinansingYear", typeof(string));
            tbl.Columns.Add("CofinansingYear1", typeof(string));
            tbl.Columns.Add("CofinansingYear2", typeof(string));
            tbl.Columns.Add("ValidationReason", typeof(string));
            tbl.Columns.Add("ValidationComment", typeof(string));
            // Status is the only integer column, so its value must convert to int. A non-numeric
            // value would make the row assignment throw.
            tbl.Columns.Add("Status", typeof(int));

            // Ten iterations give ten rows. Only Direction changes between them, so rows can be
            // told apart by their suffix, for example "adsadsad0" through "adsadsad9".
            for (int i = 0; i < 10; i++)
            {
                // NewRow returns a row that has the table's schema but is not yet in tbl.Rows. It
                // becomes part of the table only at the Rows.Add call below.
                var row = tbl.NewRow();

                row["ApplicationNumber"] = "aadsa";
                // Uses local time. The report variables below use UtcNow, so the two can differ by
                // the machine's UTC offset.
                row["DApplicationCreateDate"] = DateTime.Now;
                row["ApplicationCreateDate"] = "adsadsad";
                row["OrganizationFullName"] = "adsadsad";
                row["LegalAddress"] = "adsadsad";
                row["Direction"] = "adsadsad" + i;
                row["CofinansingTotal"] = "adsadsad";
                row["CofinansingYear"] = "adsadsad";
                row["CofinansingYear1"] = "adsadsad";
                row["CofinansingYear2"] = "adsadsad";
                // A long multi-paragraph Cyrillic text with CRLF line breaks and repeated blocks.
                // It fills the column with much more text than one line holds.
                row["ValidationReason"] = "\r\nПремьер Италии Драги вновь заявил об уходе в отставку\r\nПремьер-министр Италии Драги вновь заявил парламенту об уходе в отставку\r\nМарио Драги\r\nМарио Драги. Фото: Luca Ferrandi / Reuters\r\n\r\nПремьер-министр Италии Марио Драги вновь заявил парламенту об уходе в отставку, передает ТАСС.\r\n\r\nПолитик сообщил об этом во время заседания нижней палаты парламента. «В свете вчерашнего голосования в Сенате, я прошу приостановить заседание. Потому что я отправляюсь к президенту республики [Серджо Маттарелле], чтобы сообщить о своих намерениях», — сказал Драги.\r\nПремьер Италии Драги вновь заявил об уходе в отставку\r\nПремьер-министр Италии Драги вновь заявил парламенту об уходе в отставку\r\nМарио Драги\r\nМарио Драги. Фото: Luca Ferrandi / Reuters\r\n\r\nПремьер-министр Италии Марио Драги вновь заявил парламенту об уходе в отставку, передает ТАСС.\r\n\r\nПолитик сообщил об этом во время заседания нижней палаты парламента. «В свете вчерашнего голосования в Сенате, я прошу приостановить заседание. Потому что я отправляюсь к президенту республики [Серджо Маттарелле], чтобы сообщить о своих намерениях», — сказал Драги.\r\nПремьер Италии Драги вновь заявил об уходе в отставку\r\nПремьер-министр Италии Драги вновь заявил парламенту об уходе в отставку\r\nМарио Драги\r\nМарио Драги. Фото: Luca Ferrandi / Reuters\r\n\r\nПремьер-министр Италии Марио Драги вновь заявил парламенту об уходе в отставку, передает ТАСС.\r\n\r\nПолитик сообщил об этом во время заседания нижней палаты парламента. «В свете вчерашнего голосования в Сенате, я прошу приостановить заседание. Потому что я отправляюсь к президенту республики [Серджо Маттарелле], чтобы сообщить о своих намерениях», — сказал Драги.\r\n";
                // The same kind of long CRLF-separated Cyrillic text as ValidationReason, repeated
                // more times, so this column carries the longest value in each row.
                row["ValidationComment"] = "\r\nПремьер Италии Драги вновь заявил об уходе в отставку\r\nПремьер-министр Италии Драги вновь заявил парламенту об уходе в отставку\r\nМарио Драги\r\nМарио Драги. Фото: Luca Ferrandi / Reuters\r\n\r\nПремьер-министр Италии Марио Драги вновь заявил парламенту об уходе в отставку, передает ТАСС.\r\n\r\nПолитик сообщил об этом во время заседания нижней палаты парламента. «В свете вчерашнего голосования в Сенате, я прошу приостановить заседание. Потому что я отправляюсь к президенту республики [Серджо Маттарелле], чтобы сообщить о своих намерениях», — сказал Драги.\r\nПремьер Италии Драги вновь заявил об уходе в отставку\r\nПремьер-министр Италии Драги вновь заявил парламенту об уходе в отставку\r\nМарио Драги\r\nМарио Драги. Фото: Luca Ferrandi / Reuters\r\n\r\nПремьер-министр Италии Марио Драги вновь заявил парламенту об уходе в отставку, передает ТАСС.\r\n\r\nПолитик сообщил об этом во время заседания нижней палаты парламента. «В свете вчерашнего голосования в Сенате, я прошу приостановить заседание. Потому что я отправляюсь к президенту республики [Серджо Маттарелле], чтобы сообщить о своих намерениях», — сказал Драги.\r\nПремьер Италии Драги вновь заявил об уходе в отставку\r\nПремьер-министр Италии Драги вновь заявил парламенту об уходе в отставку\r\nМарио Драги\r\nМарио Драги. Фото: Luca Ferrandi / Reuters\r\n\r\nПремьер-министр Италии Марио Драги вновь заявил парламенту об уходе в отставку, передает ТАСС.\r\n\r\nПолитик сообщил об этом во время заседания нижней палаты парламента. «В свете вчерашнего голосования в Сенате, я прошу приостановить заседание. Потому что я отправляюсь к президенту республики [Серджо Маттарелле], чтобы сообщить о своих намерениях», — сказал Драги.\r\nПремьер Италии Драги вновь заявил об уходе в отставку\r\nПремьер-министр Италии Драги вновь заявил парламенту об уходе в отставку\r\nМарио Драги\r\nМарио Драги. Фото: Luca Ferrandi / Reuters\r\n\r\nПремьер-министр Италии Марио Драги вновь заявил парламенту об уходе в отставку, передает ТАСС.\r\n\r\nПолитик сообщил об этом во время заседания нижней палаты парламента. «В свете вчерашнего голосования в Сенате, я прошу приостановить заседание. Потому что я отправляюсь к президенту республики [Серджо Маттарелле], чтобы сообщить о своих намерениях», — сказал Драги.\r\nПремьер Италии Драги вновь заявил об уходе в отставку\r\nПремьер-министр Италии Драги вновь заявил парламенту об уходе в отставку\r\nМарио Драги\r\nМарио Драги. Фото: Luca Ferrandi / Reuters\r\n\r\nПремьер-министр Италии Марио Драги вновь заявил парламенту об уходе в отставку, передает ТАСС.\r\n\r\nПолитик сообщил об этом во время заседания нижней палаты парламента. «В свете вчерашнего голосования в Сенате, я прошу приостановить заседание. Потому что я отправляюсь к президенту республики [Серджо Маттарелле], чтобы сообщить о своих намерениях», — сказал Драги.\r\n";
                row["Status"] = 2;
                // Adding the row attaches it to the table. Calling Rows.Add on the same row object
                // a second time would throw, which is why each iteration creates a fresh row.
                tbl.Rows.Add(row);
            }


            // The table is added only after it is filled. A DataTable can belong to one DataSet at
            // a time, so adding tbl to a second DataSet would throw.
            ds.Tables.Add(tbl);

            // Variables mix types: strings, the int 12 and two bools. The four time strings use
            // the custom format "HH:mm dd.MM.yyyy", where the colon is replaced by the current
            // culture's time separator and the dots are kept as literals. The model also carries
            // the DataSet and a handler that receives the report object; Generate is called with
            // PDF as the export format plus a boolean flag.
            var bytes = generator.Generate(new ReportInputModel()
            {
                Name = "CompetitionProtocolReview",
                Variables = new Dictionary<string, object>()
                {
                    { "DocumentNumber", "12313213" },
                    { "CompetitionShortName", "CompetitionShortName" },
                    { "ActivityTitle", "ActivityTitle" },
                    { "OrganizationName", "OrganizationName" },
                    { "TagActivityPppItemName", "TagActivityPppItemName" },
                    { "BeginDate", DateTime.UtcNow.ToString("HH:mm dd.MM.yyyy") },
                    { "EndDate", DateTime.UtcNow.ToString("HH:mm dd.MM.yyyy")},
                    { "ValidationBeginDate", DateTime.UtcNow.ToString("HH:mm dd.MM.yyyy") },
                    { "ValidationEndDate", DateTime.UtcNow.ToString("HH:mm dd.MM.yyyy")},
                    { "ApplicationCount", 12 },
                    { "HasWinners", false },
                    { "HasRejected", true }
                },
                DataSet = ds,
                PreCompileHandler = report => 
                {

                    var band = report.GetComponentByName("Application3");
                },
            }, StiExportFormat.Pdf, true);

            // Writes to a path relative to the current working directory and replaces any existing
            // file of the same name.
            File.WriteAllBytes("test_report.pdf", bytes);
        }
    }
}
