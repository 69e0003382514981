// Stand-in for the LumenWorks CSV reader (LumenWorksCsvReader), which no package registry here
// serves. It holds only the members Estimator calls and hands the CSV work on to CsvHelper.
using System.Globalization;
using System.IO;
using CsvHelper.Configuration;

namespace LumenWorks.Framework.IO.Csv
{
    public enum ValueTrimmingOptions
    {
        None
    }

    /// <summary>
    /// An IDataReader over CSV text: the header line names the columns, an empty field reads as
    /// DBNull, blank lines are skipped and empty text reads as no rows.
    /// </summary>
    public class CsvReader : CsvHelper.CsvDataReader
    {
        public CsvReader(TextReader reader, bool hasHeaders, char delimiter, char quote, char escape, char comment, ValueTrimmingOptions trimmingOptions)
            : base(createReader(reader, hasHeaders && reader.Peek() != -1, delimiter, quote, escape, comment))
        {
        }

        private static CsvHelper.CsvReader createReader(TextReader reader, bool hasHeaders, char delimiter, char quote, char escape, char comment)
        {
            var config = new CsvConfiguration(CultureInfo.InvariantCulture)
            {
                HasHeaderRecord = hasHeaders,
                Delimiter = delimiter.ToString(),
                Quote = quote,
                Escape = escape,
                Comment = comment,
                AllowComments = true,
                TrimOptions = TrimOptions.None
            };
            var csv = new CsvHelper.CsvReader(reader, config);
            var nullValues = csv.Context.TypeConverterOptionsCache.GetOptions<string>().NullValues;
            nullValues.Clear();
            nullValues.Add(string.Empty);
            return csv;
        }
    }
}
