// Stand-in for the ExcelDataReader.DataSet package, which the package registry does not serve:
// only the members that the import actions call. AsDataSet reads each sheet into one DataTable;
// with UseHeaderRow the sheet's first row names the columns.
using System.Data;

namespace ExcelDataReader
{
    public class ExcelDataSetConfiguration
    {
        public Func<IExcelDataReader, ExcelDataTableConfiguration> ConfigureDataTable { get; set; }
    }

    public class ExcelDataTableConfiguration
    {
        public bool UseHeaderRow { get; set; }
    }

    public static class ExcelDataReaderExtensions
    {
        public static DataSet AsDataSet(this IExcelDataReader reader, ExcelDataSetConfiguration configuration)
        {
            var dataSet = new DataSet();
            do
            {
                var useHeaderRow = configuration.ConfigureDataTable(reader).UseHeaderRow;
                var table = new DataTable(reader.Name);
                for (var i = 0; i < reader.FieldCount; i++)
                    table.Columns.Add();
                var values = new object[reader.FieldCount];
                while (reader.Read())
                {
                    for (var i = 0; i < values.Length; i++)
                        values[i] = reader.GetValue(i);
                    if (useHeaderRow)
                    {
                        for (var i = 0; i < values.Length; i++)
                            if (values[i] != null && !table.Columns.Contains(values[i].ToString()))
                                table.Columns[i].ColumnName = values[i].ToString();
                        useHeaderRow = false;
                    }
                    else
                        table.Rows.Add(values);
                }
                dataSet.Tables.Add(table);
            } while (reader.NextResult());
            return dataSet;
        }
    }
}
