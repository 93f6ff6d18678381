// Stand-in for the Excel reader that the scripts name (`using Excel;`): it hands on to the
// ExcelDataReader package, one table a sheet, every row.
using System.Data;
using System.IO;
using System.Text;

namespace Excel
{
    /// <summary>
    /// Only AsDataSet is declared in this stub, unlike the library's IExcelDataReader, which is
    /// also an IDataReader with Read, Close and IsFirstRowAsColumnNames.
    /// </summary>
    public interface IExcelDataReader
    {
        DataSet AsDataSet();
    }

    public static class ExcelReaderFactory
    {
        public static IExcelDataReader CreateOpenXmlReader(Stream fileStream)
        {
            Encoding.RegisterProvider(CodePagesEncodingProvider.Instance);
            return new Reader { reader = ExcelDataReader.ExcelReaderFactory.CreateOpenXmlReader(fileStream) };
        }
    }

    class Reader : IExcelDataReader
    {
        internal ExcelDataReader.IExcelDataReader reader;

        public DataSet AsDataSet()
        {
            var set = new DataSet();
            do
            {
                var table = set.Tables.Add(reader.Name);
                while (reader.Read())
                {
                    while (table.Columns.Count < reader.FieldCount) table.Columns.Add();
                    var row = table.NewRow();
                    for (int i = 0; i < reader.FieldCount; i++) row[i] = reader.GetValue(i) ?? System.DBNull.Value;
                    table.Rows.Add(row);
                }
            } while (reader.NextResult());
            return set;
        }
    }
}
