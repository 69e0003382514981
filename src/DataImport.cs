using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using System.Data;
using System.Globalization;
using System.Data.OleDb;
using System.IO;
using LumenWorks.Framework.IO.Csv;

namespace Estimator
{
    /// <summary>
    /// This class isa package consisting of a DataTable and information 
    /// about the file as read from Insight. That information includes:
    /// Comments, Header, and Data.
    /// </summary>
    public class DataPackage
    {
        private List<string> comments = null;
        public List<string> Comments
        {
            get { return comments; }
            set { comments = value; }
        }

        private List<string> header = null;
        public List<string> Header
        {
            get { return header; }
            set { header = value; }
        }

        private List<string> data = null;
        public List<string> Data
        {
            get { return data; }
            set { data = value; }
        }

        public DataPackage() 
        {
            Comments = new List<string>();
            Header = new List<string>();
            Data = new List<string>();
        }

        private DataTable _DataTable = null;
        public DataTable DataTable
        {
            get 
            {
                // The table is built once on first access; later changes to Header or Data are not
                // reflected.
                if (_DataTable == null)
                {
                    // R writes its numbers with a dot, whatever the user's culture.
                    _DataTable = new DataTable() { Locale = CultureInfo.InvariantCulture };
                    string preHeader = "";
                    if (this.Data.Count > 0)
                    {
                        // Column types are guessed from the first header line and the first data
                        // row only; later rows must convert to those types or Load fails.
                        setSchema(_DataTable, this.Header[0], this.Data[0]);
                        // Header and data lines are joined so the CSV reader sees the header as
                        // its first record; with no data the text is empty and the table has no
                        // columns.
                        preHeader = string.Join("\n", Header) + "\n" + string.Join("\n", Data);
                    }
                    StringReader strReader = new StringReader(preHeader);
                    // Apostrophe is the quote character and '*' the comment character; double
                    // quotes were already stripped from header and data lines while parsing.
                    using (CsvReader csv = new CsvReader(strReader, true, ',', '\'', '\0', '*', ValueTrimmingOptions.None))
                    {
                        _DataTable.Load(csv);
                        csv.Dispose();
                    }
                }
                return _DataTable;
            }
        }
        private void setSchema(DataTable _DataTable, string header, string data)
        {
            string[] HeaderSplit = header.Split(',');
            string[] DataSplit = data.Split(',');
            for (int i = 0; i < HeaderSplit.Length; i++)
            {
                // Throws IndexOutOfRangeException if the first data row has fewer fields than the
                // header.
                string value = DataSplit[i];
                DataColumn col;
                Type t = typeof(string);
                // determine most specific type to utilize
                float f;
                // Float is tried before DateTime, so a value such as "1" becomes a float column
                // even if later rows hold other text.
                if (float.TryParse(value, NumberStyles.Float, CultureInfo.InvariantCulture, out f)) { t = typeof(float); }
                else
                {
                    DateTime d;
                    // An empty field (for example an NA that was removed) parses as neither, so
                    // the column stays string.
                    if (DateTime.TryParse(value, out d)) { t = typeof(DateTime); }
                }
                col = new DataColumn(HeaderSplit[i], t);
                col.AllowDBNull = true;
                _DataTable.Columns.Add(col);
            }
        }
    }
    /// <example>
    /// Example Data (No header):
    /// "Scavenger Carcass Persistence Trial for DC Wind Counties for 30, 35, and 40 observation days"
    /// NA,NA,NA,NA,NA,NA,NA,NA,NA,NA,NA,NA,NA,NA,NA,NA,NA,NA,NA
    /// " " 
    /// "TurbID","Hr# 0","Hr# 1","Hr# 2","Hr# 3","Hr# 4","Hr# 5","Hr# 6","Hr# 7","Hr# 8","Hr# 9","Hr# 11","Hr# 12","Hr# 13","Hr# 14","Hr# 15","Hr# 16","Hr# 17","Hr# 18","Hr# 19"
    /// " 1",0.984848484848485,0.92156862745098,0.920634920634921,0.909090909090909,0.8828125,0.859872611464968,0.849056603773585,0.843137254901961,0.842105263157895,0.838709677419355,0.836363636363636,0.835820895522388,0.832258064516129,0.828431372549020)
    /// " 2",0.988505747126437,0.933333333333333,0.933333333333333,0.928571428571429,0.900497512437811,0.887219051469616,0.866842802010869,0.855650900222596,0.843451877638203,0.839145596714742,0.834252284392912,0.833585684892879,0.82451561205418,0.822918859897466,0.820833333333333
    /// " " 
    /// Example Data (Header):
    /// "Scavenger Carcass Persistence Trial for DC Wind Counties for 30, 35, and 40 observation days"
    /// NA,NA,NA,NA,NA,NA,NA,NA,NA,NA,NA,NA,NA,NA,NA,NA,NA,NA,NA
    /// " " 
    /// "TurbID","Hr# 0","Hr# 1","Hr# 2","Hr# 3","Hr# 4","Hr# 5","Hr# 6","Hr# 7","Hr# 8","Hr# 9","Hr# 11","Hr# 12","Hr# 13","Hr# 14","Hr# 15","Hr# 16","Hr# 17","Hr# 18","Hr# 19"
    /// " 1",0.984848484848485,0.92156862745098,0.920634920634921,0.909090909090909,0.8828125,0.859872611464968,0.849056603773585,0.843137254901961,0.842105263157895,0.838709677419355,0.836363636363636,0.835820895522388,0.832258064516129,0.828431372549020)
    /// " 2",0.988505747126437,0.933333333333333,0.933333333333333,0.928571428571429,0.900497512437811,0.887219051469616,0.866842802010869,0.855650900222596,0.843451877638203,0.839145596714742,0.834252284392912,0.833585684892879,0.82451561205418,0.822918859897466,0.820833333333333
    /// " " 
    /// Example Data (Missing blank rows between datasets)
    /// "Scavenger Carcass Persistence Trial for DC Wind Counties for 30, 35, and 40 observation days"
    /// NA,NA,NA,NA,NA,NA,NA,NA,NA,NA,NA,NA,NA,NA,NA,NA,NA,NA,NA
    /// " " 
    /// "TurbID","Hr# 0","Hr# 1","Hr# 2","Hr# 3","Hr# 4","Hr# 5","Hr# 6","Hr# 7","Hr# 8","Hr# 9","Hr# 11","Hr# 12","Hr# 13","Hr# 14","Hr# 15","Hr# 16","Hr# 17","Hr# 18","Hr# 19"
    /// " 1",0.984848484848485,0.92156862745098,0.920634920634921,0.909090909090909,0.8828125,0.859872611464968,0.849056603773585,0.843137254901961,0.842105263157895,0.838709677419355,0.836363636363636,0.835820895522388,0.832258064516129,0.828431372549020)
    /// " 2",0.988505747126437,0.933333333333333,0.933333333333333,0.928571428571429,0.900497512437811,0.887219051469616,0.866842802010869,0.855650900222596,0.843451877638203,0.839145596714742,0.834252284392912,0.833585684892879,0.82451561205418,0.822918859897466,0.820833333333333
    /// "Scavenger Carcass Persistence Trial for DC Wind Counties for 30, 35, and 40 observation days"
    /// NA,NA,NA,NA,NA,NA,NA,NA,NA,NA,NA,NA,NA,NA,NA,NA,NA,NA,NA
    /// " " 
    /// "TurbID","Hr# 0","Hr# 1","Hr# 2","Hr# 3","Hr# 4","Hr# 5","Hr# 6","Hr# 7","Hr# 8","Hr# 9","Hr# 11","Hr# 12","Hr# 13","Hr# 14","Hr# 15","Hr# 16","Hr# 17","Hr# 18","Hr# 19"
    /// " 1",0.984848484848485,0.92156862745098,0.920634920634921,0.909090909090909,0.8828125,0.859872611464968,0.849056603773585,0.843137254901961,0.842105263157895,0.838709677419355,0.836363636363636,0.835820895522388,0.832258064516129,0.828431372549020)
    /// " 2",0.988505747126437,0.933333333333333,0.933333333333333,0.928571428571429,0.900497512437811,0.887219051469616,0.866842802010869,0.855650900222596,0.843451877638203,0.839145596714742,0.834252284392912,0.833585684892879,0.82451561205418,0.822918859897466,0.820833333333333
    /// 
    /// </example>
    public class CvsParser
    {
        /// <summary>
        /// States record what the last line was; a blank line closes the current dataset and starts
        /// a new package.
        /// </summary>
        private enum CvsParserStates {hasComment, hasBlank, hasHeader, hasData};

        private CvsParserStates currentState = CvsParserStates.hasComment;

        private DataPackage currentPackage = null;
        private DataPackage CurrentPackage
        {
            get { return currentPackage; }
            set { currentPackage = value; }
        }


        /// This Regular expression is composed of the following:
        /// (^\"[^\"]*\"$)  This represents a line of a comment.  Comments are expected to be of the form 
        /// Sentence()sentence()sentence and bounded by quotes.
        /// (^NA$)  Sometimes the system erroneously outputs NA in a comment line, if so receive it
        private Regex regxComment = new Regex("(^\"[^\"]*\"$)|(^NA$)");

        /// This Regular expression is composed of the following:
        /// \"?.+\"?,? header line representation with bounding quotes possibly and a comma (represent a column)
        /// + 
        /// (\"?.+\"?,?)+ repeat for multiple columns/rows.
        private Regex regxHeader = new Regex("^(\"?.+\"?,?)+$");


        /// This Regular expression is composed of the following:
        /// ((\"[^ ]+\",?) Data line representation bounded by quotes !! Includes the quotes <-- important to check for blank (\" \")
        /// or  
        /// (NA,?) data line representation without quotes --or
        /// or 
        /// (\"?[\d\.\-]+\"?,?))+ data line representation of "[0-9\.\-]" possibly bounded by quotes with a comma (representing a column)
        private Regex regxData = new Regex("((\"[^ ]+\",?)|(NA,?)|(\"?[\\d\\.\\-]+\"?,?))+");

        /// This Regular expression is composed of the following:
        /// " " 
        private Regex regxBlankLine = new Regex("^\" \"$");
        /// <summary>
        /// Matches rows made only of quoted blanks or empty quotes.
        /// </summary>
        private Regex regxNullDataLine = new Regex("^(\"[ ]?\",)+\"[ ]?\"$");

        private List<DataPackage> _DataPackages = null;
        public List<DataPackage> DataPackages
        {
            get 
            {
                if (_DataPackages == null)
                {
                    _DataPackages = new List<DataPackage>();
                }
                return _DataPackages;
            }
        }
        /// <summary>
        /// The whole file is read in the constructor; any unexpected line throws and no packages
        /// are returned.
        /// </summary>
        public CvsParser(string path)
        { 
            using (StreamReader reader = new StreamReader(path))
            {
                // A package is always added first, so DataPackages is never empty even for an empty
                // file.
                CurrentPackage = new DataPackage();
                DataPackages.Add(CurrentPackage);
                string line = null;
                while ((line = reader.ReadLine()) != null)
                {
                    switch (this.currentState)
                    {
                        case CvsParserStates.hasComment:
                          expectHeaderOrComment(line, CurrentPackage.Header, CurrentPackage.Comments);
                          break;
                        // Header and data states take the same next lines; data must follow a header.
                        case CvsParserStates.hasHeader:
                          expectDataOrBlankOrComment(line, CurrentPackage.Data, CurrentPackage.Comments);
                          break;
                        case CvsParserStates.hasData:
                           expectDataOrBlankOrComment(line, CurrentPackage.Data, CurrentPackage.Comments);
                           break;
                        case CvsParserStates.hasBlank:
                           // A blank line ends a dataset, so the next line opens a fresh package.
                           CurrentPackage = new DataPackage();
                           DataPackages.Add(CurrentPackage);
                           expectHeaderOrComment(line, CurrentPackage.Header, CurrentPackage.Comments);
                           break;
                    }
                }
            }
        }

        private CsvReader Reader { get; set; }
 



        /// <summary>
        /// A comment line is tested first, so a quoted single field is never taken as a header.
        /// </summary>
        private void expectHeaderOrComment(string line, List<string> headers, List<string> comments)
        {
            if (regxComment.IsMatch(line))
            {
                this.currentState = CvsParserStates.hasComment;
                comments.Add(line);
            }
            else if (regxHeader.IsMatch(line)) {
                this.currentState = CvsParserStates.hasHeader;
                // Dots become underscores in column names, e.g. Hr.1 becomes Hr_1, and quotes are
                // dropped.
                line = line.Replace(".", "_").Replace("\"", "");
                headers.Add(line);
            }
            else { throw new Exception("Expected header or comment:\n" + line); }        
        }
        private void expectDataOrBlankOrComment(string line, List<string> data, List<string> comments)
        {
            // A comment right after data starts a new dataset even without a blank line between
            // them.
            if (regxComment.IsMatch(line))
            {
                this.currentState = CvsParserStates.hasComment;
                CurrentPackage = new DataPackage();
                CurrentPackage.Comments.Add(line);
                DataPackages.Add(CurrentPackage);
            }
            // data then blank " "?
            else if (regxBlankLine.IsMatch(line))
            {
                this.currentState = CvsParserStates.hasData;
                line = line.Replace("\" \"", "");
                data.Add(line);
            }
            // just data
            else if (regxData.IsMatch(line))
            {
                // Quotes and spaces are stripped, so " 1" becomes 1.
                line = line.Replace("\"", "");
                line = line.Replace(" ", "");
                // replace NA if string is valid
                line = line.Replace("NA", "");
                this.currentState = CvsParserStates.hasData;
                data.Add(line);
            }
            else { throw new Exception("Expected data or blank:\n" + line); }
        }
    }

}
