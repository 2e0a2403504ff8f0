/*
 * Manages towns through the generic business controller and adds a spreadsheet import plus listing
 * by state. The uploaded file is saved by the inherited UploadFile helper, its first sheet is read
 * with a header row, and each data row becomes a town from its first three columns. The list is
 * inserted in a single InsertList call with the caller's MangerId.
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
    public class TownController : ApiBaseBusinessController<Town, TownViewModel, ITownService>
    {
        public TownController(ITownService service)
        {
            ser = service;
        }

        [Produces("application/json")]
        [HttpPost]
        [DisableRequestSizeLimit]
        public async Task<IActionResult> UploadTownFile()
        {
            try
            {
                var fileRelativePath = await UploadFile("Town", Request.Form.Files);
                // When the upload helper returns null, the method ends with a plain 400.
                if (fileRelativePath != null)
                {
                    List<TownViewModel> list = new List<TownViewModel>();
                    // ExcelDataReader needs the code-page encodings for legacy .xls files, which
                    // .NET Core does not register by default.
                    Encoding.RegisterProvider(CodePagesEncodingProvider.Instance);
                    using (var stream = new FileStream(fileRelativePath, FileMode.Open, FileAccess.Read))
                    {
                        using (IExcelDataReader reader = ExcelReaderFactory.CreateReader(stream))
                        {
                            DataSet dataSet = reader.AsDataSet(new ExcelDataSetConfiguration()
                            {
                                ConfigureDataTable = (_) => new ExcelDataTableConfiguration() { UseHeaderRow = true }
                            });
                            // Only the first worksheet is used; column 0 feeds NameEn, 1 feeds
                            // NameAr and 2 feeds StateId, so column order in the file matters.
                            foreach (DataRow item in dataSet.Tables[0].Rows)
                            {
                                TownViewModel town = new();
                                var en = item.ItemArray[0]?.ToString();
                                // Blank cells leave the property unset, but the row is still added
                                // to the list.
                                if (!string.IsNullOrEmpty(en))
                                {
                                    town.NameEn = en;
                                }
                                var ar = item.ItemArray[1]?.ToString();
                                if (!string.IsNullOrEmpty(ar))
                                {
                                    town.NameAr = ar;
                                }
                                var stateId = item.ItemArray[2]?.ToString();

                                if (!string.IsNullOrEmpty(stateId))
                                {
                                    // Non-integer text such as 3.5, or a cell of spaces, throws
                                    // here and stops the import before anything reaches
                                    // InsertList.
                                    town.StateId = int.Parse(stateId);
                                }

                                list.Add(town);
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
                // Any exception, including a bad row, turns into a 400 that carries the exception message.
                return BadRequest(ex.Message);
            }

        }

        [HttpGet]
        [Route("{id}")]
        public async Task<IActionResult> GetAll(int id)
        {
            // The route id is a state id, and the result is every town under that state.
            var data = await ser.GetAllByStateId(id);
            return Ok(data);
        }

    }
}
