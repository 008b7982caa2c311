/*
 * Exports data items' offline (DATASET0) values to a CSV file picked in the framework's file
 * dialog, and imports them back. Export builds each line through AppendRecord and Quote. Both
 * imports go through ReadFile, which opens the dialog, parses the text with ParseRecords and keeps
 * only two-field records. Quote and ParseRecords both use CSVSeparator, so an import must use the
 * separator that the export used. Cancelling the dialog makes each public method return false.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;
using CWBaseDefinitions;
using SELBERO.DTM.DataItems;

namespace SELBERO.DTM.BusinessObject
{
    /// <summary>
    /// Writes data items to a CSV data file and reads them back. Each record is a variable name
    /// and its value. Values holding the separator, quotes or line breaks are quoted. The file
    /// name comes from the framework's file dialog.
    /// </summary>
    public class ExportImportDeviceData
    {
        private const string CFILTER = "Data files (*.csv)|*.csv|All files (*.*)|*.*";

        private BaseBo m_Bo;

        public ExportImportDeviceData(BaseBo bo)
        {
            m_Bo = bo;
            CSVSeparator = ";";
        }

        public string CSVSeparator { get; set; }

        /// <summary>
        /// Writes one variable, or with "" every persistent item of the data set.
        /// </summary>
        public bool ExportToFile(string variableName)
        {
            string file = m_Bo.DTMModule.Dialog.FileDialog(true, CFILTER);
            if (file == null)
            {
                return false;
            }
            StringBuilder text = new StringBuilder();
            foreach (DataItem item in m_Bo.DataItems)
            {
                // An empty name selects every persistent item. Any other name selects each item
                // with exactly that name, whether persistent or not.
                if (variableName == "" ? item.IsPersistent : item.Name == variableName)
                {
                    // Invariant culture keeps numbers such as 1.5 written with a period on any
                    // machine locale.
                    AppendRecord(text, item.Name, Convert.ToString(item.GetValue(DATASET.DATASET0), CultureInfo.InvariantCulture));
                }
            }
            File.WriteAllText(file, text.ToString());
            return true;
        }

        /// <summary>
        /// Reads a data file into the persistent items. False when cancelled.
        /// </summary>
        public bool ImportFromFile(string variableName)
        {
            List<string[]> records = ReadFile();
            if (records == null)
            {
                return false;
            }
            foreach (string[] record in records)
            {
                DataItem item = m_Bo.GetDataItem(record[0]);
                // Names with no data item, and non-persistent items, are skipped, so a file can't
                // change non-persistent items.
                if (item != null && item.IsPersistent)
                {
                    m_Bo.WriteValue(item, record[1]);
                }
            }
            return true;
        }

        /// <summary>
        /// Reads the value stored under fileVariableName into targetVariableName. A file without
        /// it gives errorText to the user.
        /// </summary>
        public bool ImportFromFile(string targetVariableName, string fileVariableName, string errorText)
        {
            List<string[]> records = ReadFile();
            if (records == null)
            {
                return false;
            }
            // Only the first record with that name is used. Later duplicates are ignored.
            string[] record = records.Find(r => r[0] == fileVariableName);
            if (record == null)
            {
                m_Bo.DTMModule.Dialog.FdtMessageBox(errorText, MSGBOXTYPE.MB_ERROR, MSGBOXBTNGROUP.MBG_OK, MSGBOXBTN.MBB_OK);
                return false;
            }
            // The file's text is stored in the target item's offline data set.
            m_Bo.GetDataItem(targetVariableName).SetValue(DATASET.DATASET0, record[1]);
            return true;
        }

        /// <summary>
        /// The name and value records of the file, or null when cancelled.
        /// </summary>
        private List<string[]> ReadFile()
        {
            string file = m_Bo.DTMModule.Dialog.FileDialog(false, CFILTER);
            if (file == null)
            {
                return null;
            }
            // Records with any other field count are dropped. For example, a blank line parses to
            // one empty field and is dropped here.
            return ParseRecords(File.ReadAllText(file)).FindAll(r => r.Length == 2);
        }

        private void AppendRecord(StringBuilder text, string name, string value)
        {
            // Each record ends in CRLF. ParseRecords also accepts a lone LF or CR.
            text.Append(Quote(name)).Append(CSVSeparator).Append(Quote(value)).Append("\r\n");
        }

        private string Quote(string field)
        {
            // With separator ";", the value a;b"c is written as "a;b""c".
            if (field.Contains(CSVSeparator) || field.Contains("\"") || field.Contains("\n") || field.Contains("\r"))
            {
                return "\"" + field.Replace("\"", "\"\"") + "\"";
            }
            return field;
        }

        private List<string[]> ParseRecords(string text)
        {
            List<string[]> records = new List<string[]>();
            List<string> fields = new List<string>();
            StringBuilder field = new StringBuilder();
            bool quoted = false;
            // A state machine over the characters: quoted is true between an opening quote and its
            // closing quote. Inside quotes, separators and line breaks are kept as text.
            for (int i = 0; i < text.Length; i++)
            {
                char c = text[i];
                if (quoted)
                {
                    if (c != '"')
                    {
                        field.Append(c);
                    }
                    else if (i + 1 < text.Length && text[i + 1] == '"')
                    {
                        // A doubled quote inside quotes gives one quote, and ++i skips the second
                        // one.
                        field.Append(text[++i]);
                    }
                    else
                    {
                        quoted = false;
                    }
                }
                else if (c == '"')
                {
                    quoted = true;
                }
                else if (string.CompareOrdinal(text, i, CSVSeparator, 0, CSVSeparator.Length) == 0)
                {
                    fields.Add(field.ToString());
                    field.Clear();
                    i += CSVSeparator.Length - 1;
                }
                else if (c == '\n' || c == '\r')
                {
                    // CRLF is taken as one line break, so it ends only one record.
                    if (c == '\r' && i + 1 < text.Length && text[i + 1] == '\n')
                    {
                        i++;
                    }
                    fields.Add(field.ToString());
                    field.Clear();
                    records.Add(fields.ToArray());
                    fields.Clear();
                }
                else
                {
                    field.Append(c);
                }
            }
            // Adds the last record when the text has no trailing line break. Text that ends in a
            // break adds nothing more. For example, A;1\r\nB;"x;y" gives [A, 1] and [B, x;y].
            if (field.Length > 0 || fields.Count > 0)
            {
                fields.Add(field.ToString());
                records.Add(fields.ToArray());
            }
            return records;
        }
    }
}
