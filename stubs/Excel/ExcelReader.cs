// Stand-in for the Excel reader library that ModMain was written against (namespace Excel, the
// old 2.x API): only the members that ModMain calls, handing the reading on to ExcelDataReader 3.6.0.
using System;
using System.Data;
using System.Globalization;
using System.IO;

namespace Excel
{
    public interface IExcelDataReader
    {
        bool IsFirstRowAsColumnNames { get; set; }
        DataSet AsDataSet();
        bool Read();
        string GetString(int i);
        double GetDouble(int i);
        void Close();
    }

    public static class ExcelReaderFactory
    {
        public static IExcelDataReader CreateOpenXmlReader(Stream fileStream)
        {
            return new ExcelReader(ExcelDataReader.ExcelReaderFactory.CreateOpenXmlReader(fileStream));
        }

        public static IExcelDataReader CreateBinaryReader(Stream fileStream)
        {
            return new ExcelReader(ExcelDataReader.ExcelReaderFactory.CreateBinaryReader(fileStream));
        }
    }

    internal class ExcelReader : IExcelDataReader
    {
        private readonly ExcelDataReader.IExcelDataReader reader;

        public ExcelReader(ExcelDataReader.IExcelDataReader reader)
        {
            this.reader = reader;
        }

        public bool IsFirstRowAsColumnNames { get; set; }

        // One table per sheet with every row; afterwards the reader is back before the first row
        // of the first sheet.
        public DataSet AsDataSet()
        {
            DataSet result = new DataSet();
            do
            {
                DataTable table = result.Tables.Add(reader.Name);
                for (int i = 0; i < reader.FieldCount; i++)
                {
                    table.Columns.Add("Column" + i, typeof(object));
                }
                bool header = IsFirstRowAsColumnNames;
                while (reader.Read())
                {
                    if (header)
                    {
                        for (int i = 0; i < reader.FieldCount; i++)
                        {
                            string name = GetString(i);
                            if (name.Length > 0 && !table.Columns.Contains(name))
                            {
                                table.Columns[i].ColumnName = name;
                            }
                        }
                        header = false;
                        continue;
                    }
                    object[] values = new object[reader.FieldCount];
                    for (int i = 0; i < values.Length; i++)
                    {
                        values[i] = reader.GetValue(i);
                    }
                    table.Rows.Add(values);
                }
            } while (reader.NextResult());
            reader.Reset();
            return result;
        }

        public bool Read()
        {
            return reader.Read();
        }

        // The cell as text, numbers included.
        public string GetString(int i)
        {
            return Convert.ToString(reader.GetValue(i), CultureInfo.InvariantCulture);
        }

        public double GetDouble(int i)
        {
            return Convert.ToDouble(reader.GetValue(i), CultureInfo.InvariantCulture);
        }

        public void Close()
        {
            reader.Close();
        }
    }
}
