/*
 * Manages townships through the generic business controller and adds a spreadsheet import plus
 * listing by town. The inherited UploadFile helper saves the file, the first sheet is read with
 * its top row as headers, and each remaining row becomes a township from its first three columns.
 * The full list is passed to InsertList in one call with the caller's MangerId.
 */
using Core;
using Model.TuningSection;
using MangerModel.TuningSection;
using MangerService.TuningSection;
using Microsoft.AspNetCore.Mvc;
using System.Data;
using System.IO;
using System.Threading.Tasks;
using ExcelDataReader;
using System.Collections.Generic;
using System.Text;

namespace MangerServer.Controllers.TuningSection
{
    public class TownshipController : ApiBaseBusinessController<Township, TownshipViewModel, ITownshipService>
    {
        public TownshipController(ITownshipService service)
        {
            ser = service;
        }

        [Produces("application/json")]
        [HttpPost]
        [DisableRequestSizeLimit]
        public async Task<IActionResult> UploadTownshipFile()
        {
            try
            {
                var fileRelativePath = await UploadFile("Township", Request.Form.Files);
                // A null path from UploadFile skips the import and returns a plain 400.
                if (fileRelativePath != null)
                {
                    List<TownshipViewModel> list = new List<TownshipViewModel>();
                    // Registers the code-page encodings ExcelDataReader uses for older .xls files,
                    // which .NET Core lacks by default.
                    Encoding.RegisterProvider(CodePagesEncodingProvider.Instance);
                    using (var stream = new FileStream(fileRelativePath, FileMode.Open, FileAccess.Read))
                    {
                        using (IExcelDataReader reader = ExcelReaderFactory.CreateReader(stream))
                        {
                            DataSet dataSet = reader.AsDataSet(new ExcelDataSetConfiguration()
                            {
                                ConfigureDataTable = (_) => new ExcelDataTableConfiguration() { UseHeaderRow = true }
                            });
                            // Only the first worksheet is imported; columns map by position, with
                            // 0 to NameEn, 1 to NameAr and 2 to TownId.
                            foreach (DataRow item in dataSet.Tables[0].Rows)
                            {
                                TownshipViewModel township = new();
                                var en = item.ItemArray[0]?.ToString();
                                // An empty or null cell leaves the property unset, yet the row is
                                // still kept.
                                if (!string.IsNullOrEmpty(en))
                                {
                                    township.NameEn = en;
                                }
                                var ar = item.ItemArray[1]?.ToString();
                                if (!string.IsNullOrEmpty(ar))
                                {
                                    township.NameAr = ar;
                                }
                                var townId = item.ItemArray[2]?.ToString();

                                if (!string.IsNullOrEmpty(townId))
                                {
                                    // A value like 7.5 or a cell of spaces throws here and aborts
                                    // the import before InsertList runs, so no township from the
                                    // file is saved.
                                    township.TownId = int.Parse(townId);
                                }

                                list.Add(township);
                            }
                        }
                        var result = await ser.InsertList(list, MangerId);
                        return Ok(result);
                    }
                }
                return BadRequest();

            }
            catch (System.Exception ex)
            {
                // Every failure returns 400 with the exception message as the body.
                return BadRequest(ex.Message);
            }

        }

        [HttpGet]
        [Route("{id}")]
        public async Task<IActionResult> GetAll(int id)
        {
            // The route id is a town id, and the result is every township under that town.
            var data = await ser.GetAllByTownId(id);
            return Ok(data);
        }

    }
}
