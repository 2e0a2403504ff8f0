/*
 * Manages states on top of the generic business controller and adds bulk import from an uploaded
 * spreadsheet plus listing by country. The upload is stored through the inherited UploadFile
 * helper. The first sheet is read with ExcelDataReader, with its first row as headers, and each
 * later row becomes a state built from the first three columns. The whole list then goes to the
 * service in one InsertList call with the caller's MangerId.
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
using NLog;

namespace MangerServer.Controllers.TuningSection
{
    public class StateController : ApiBaseBusinessController<State, StateViewModel, IStateService>
    {
        public StateController(IStateService service)
        {
            ser = service;
        }

        [Produces("application/json")]
        [HttpPost]
        [DisableRequestSizeLimit]
        public async Task<IActionResult> UploadStateFile()
        {
            try
            {
                var fileRelativePath = await UploadFile("State", Request.Form.Files);
                // A null path from the upload helper falls through to a plain 400.
                if (fileRelativePath != null)
                {
                    List<StateViewModel> list = new List<StateViewModel>();
                    // Registers the code-page encodings that ExcelDataReader needs for legacy .xls
                    // files, which .NET Core lacks by default.
                    Encoding.RegisterProvider(CodePagesEncodingProvider.Instance);
                    using (var stream = new FileStream(fileRelativePath, FileMode.Open, FileAccess.Read))
                    {
                        using (IExcelDataReader reader = ExcelReaderFactory.CreateReader(stream))
                        {
                            DataSet dataSet = reader.AsDataSet(new ExcelDataSetConfiguration()
                            {
                                ConfigureDataTable = (_) => new ExcelDataTableConfiguration() { UseHeaderRow = true }
                            });
                            // Only the first worksheet is read, and columns are taken by position:
                            // column 0 to NameEn, 1 to NameAr, 2 to CountryId.
                            foreach (DataRow item in dataSet.Tables[0].Rows)
                            {
                                StateViewModel state = new StateViewModel();
                                var en = item.ItemArray[0]?.ToString();
                                // A null or empty cell leaves the property at its default, and the
                                // row is still added.
                                if (!string.IsNullOrEmpty(en))
                                {
                                    state.NameEn = en;
                                }
                                var ar = item.ItemArray[1]?.ToString();
                                if (!string.IsNullOrEmpty(ar))
                                {
                                    state.NameAr = ar;
                                }
                                var countryId = item.ItemArray[2]?.ToString();

                                if (!string.IsNullOrEmpty(countryId))
                                {
                                    // A value such as 12.5 or a blank made of spaces throws here,
                                    // which ends the import before InsertList is called, so no
                                    // rows from the file are inserted.
                                    state.CountryId = int.Parse(countryId);
                                }

                                list.Add(state);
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
                // Any failure, including a parse error in a single row, is returned as 400 with
                // the exception message as the body.
                return BadRequest(ex.Message);
            }

        }

        [HttpGet]
        [Route("{id}")]
        public async Task<IActionResult> GetAll(int id)
        {
            // The route id is a country id here, not a state id.
            var data = await ser.GetAllByCountryId(id);
            return Ok(data);
        }

    }
}
