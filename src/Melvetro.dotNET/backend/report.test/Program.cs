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
        private static void Main(string[] args)
        {
            var generator = new ReportGeneratorService();

            var ds = new DataSet();
            var tbl = new DataTable("Applications");

            tbl.Columns.Add("ApplicationNumber", typeof(string));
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
            tbl.Columns.Add("Status", typeof(int));

            for (int i = 0; i < 10; i++)
            {
                var d = tbl.NewRow();

                d["ApplicationNumber"] = "aadsa";
                d["DApplicationCreateDate"] = DateTime.Now;
                d["ApplicationCreateDate"] = "adsadsad";
                d["OrganizationFullName"] = "adsadsad";
                d["LegalAddress"] = "adsadsad";
                d["Direction"] = "adsadsad" + i;
                d["CofinansingTotal"] = "adsadsad";
                d["CofinansingYear"] = "adsadsad";
                d["CofinansingYear1"] = "adsadsad";
                d["CofinansingYear2"] = "adsadsad";
                d["ValidationReason"] = "\r\nПремьер Италии Драги вновь заявил об уходе в отставку\r\nПремьер-министр Италии Драги вновь заявил парламенту об уходе в отставку\r\nМарио Драги\r\nМарио Драги. Фото: Luca Ferrandi / Reuters\r\n\r\nПремьер-министр Италии Марио Драги вновь заявил парламенту об уходе в отставку, передает ТАСС.\r\n\r\nПолитик сообщил об этом во время заседания нижней палаты парламента. «В свете вчерашнего голосования в Сенате, я прошу приостановить заседание. Потому что я отправляюсь к президенту республики [Серджо Маттарелле], чтобы сообщить о своих намерениях», — сказал Драги.\r\nПремьер Италии Драги вновь заявил об уходе в отставку\r\nПремьер-министр Италии Драги вновь заявил парламенту об уходе в отставку\r\nМарио Драги\r\nМарио Драги. Фото: Luca Ferrandi / Reuters\r\n\r\nПремьер-министр Италии Марио Драги вновь заявил парламенту об уходе в отставку, передает ТАСС.\r\n\r\nПолитик сообщил об этом во время заседания нижней палаты парламента. «В свете вчерашнего голосования в Сенате, я прошу приостановить заседание. Потому что я отправляюсь к президенту республики [Серджо Маттарелле], чтобы сообщить о своих намерениях», — сказал Драги.\r\nПремьер Италии Драги вновь заявил об уходе в отставку\r\nПремьер-министр Италии Драги вновь заявил парламенту об уходе в отставку\r\nМарио Драги\r\nМарио Драги. Фото: Luca Ferrandi / Reuters\r\n\r\nПремьер-министр Италии Марио Драги вновь заявил парламенту об уходе в отставку, передает ТАСС.\r\n\r\nПолитик сообщил об этом во время заседания нижней палаты парламента. «В свете вчерашнего голосования в Сенате, я прошу приостановить заседание. Потому что я отправляюсь к президенту республики [Серджо Маттарелле], чтобы сообщить о своих намерениях», — сказал Драги.\r\n";
                d["ValidationComment"] = "\r\nПремьер Италии Драги вновь заявил об уходе в отставку\r\nПремьер-министр Италии Драги вновь заявил парламенту об уходе в отставку\r\nМарио Драги\r\nМарио Драги. Фото: Luca Ferrandi / Reuters\r\n\r\nПремьер-министр Италии Марио Драги вновь заявил парламенту об уходе в отставку, передает ТАСС.\r\n\r\nПолитик сообщил об этом во время заседания нижней палаты парламента. «В свете вчерашнего голосования в Сенате, я прошу приостановить заседание. Потому что я отправляюсь к президенту республики [Серджо Маттарелле], чтобы сообщить о своих намерениях», — сказал Драги.\r\nПремьер Италии Драги вновь заявил об уходе в отставку\r\nПремьер-министр Италии Драги вновь заявил парламенту об уходе в отставку\r\nМарио Драги\r\nМарио Драги. Фото: Luca Ferrandi / Reuters\r\n\r\nПремьер-министр Италии Марио Драги вновь заявил парламенту об уходе в отставку, передает ТАСС.\r\n\r\nПолитик сообщил об этом во время заседания нижней палаты парламента. «В свете вчерашнего голосования в Сенате, я прошу приостановить заседание. Потому что я отправляюсь к президенту республики [Серджо Маттарелле], чтобы сообщить о своих намерениях», — сказал Драги.\r\nПремьер Италии Драги вновь заявил об уходе в отставку\r\nПремьер-министр Италии Драги вновь заявил парламенту об уходе в отставку\r\nМарио Драги\r\nМарио Драги. Фото: Luca Ferrandi / Reuters\r\n\r\nПремьер-министр Италии Марио Драги вновь заявил парламенту об уходе в отставку, передает ТАСС.\r\n\r\nПолитик сообщил об этом во время заседания нижней палаты парламента. «В свете вчерашнего голосования в Сенате, я прошу приостановить заседание. Потому что я отправляюсь к президенту республики [Серджо Маттарелле], чтобы сообщить о своих намерениях», — сказал Драги.\r\nПремьер Италии Драги вновь заявил об уходе в отставку\r\nПремьер-министр Италии Драги вновь заявил парламенту об уходе в отставку\r\nМарио Драги\r\nМарио Драги. Фото: Luca Ferrandi / Reuters\r\n\r\nПремьер-министр Италии Марио Драги вновь заявил парламенту об уходе в отставку, передает ТАСС.\r\n\r\nПолитик сообщил об этом во время заседания нижней палаты парламента. «В свете вчерашнего голосования в Сенате, я прошу приостановить заседание. Потому что я отправляюсь к президенту республики [Серджо Маттарелле], чтобы сообщить о своих намерениях», — сказал Драги.\r\nПремьер Италии Драги вновь заявил об уходе в отставку\r\nПремьер-министр Италии Драги вновь заявил парламенту об уходе в отставку\r\nМарио Драги\r\nМарио Драги. Фото: Luca Ferrandi / Reuters\r\n\r\nПремьер-министр Италии Марио Драги вновь заявил парламенту об уходе в отставку, передает ТАСС.\r\n\r\nПолитик сообщил об этом во время заседания нижней палаты парламента. «В свете вчерашнего голосования в Сенате, я прошу приостановить заседание. Потому что я отправляюсь к президенту республики [Серджо Маттарелле], чтобы сообщить о своих намерениях», — сказал Драги.\r\n";
                d["Status"] = 2;
                tbl.Rows.Add(d);
            }


            ds.Tables.Add(tbl);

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

            File.WriteAllBytes("test_report.pdf", bytes);
        }
    }
}
