/*
 * Writes a DataTable as a flat XML document and builds timestamped default export paths in an
 * Export folder beside the program.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Xml;
using System.Xml.Linq;

namespace Meltetix.Utils
{
    /// <summary>
    /// 导出XML文件及默认导出路径
    /// </summary>
    public static class Savexmlfile
    {
        public static void WriteToXml(DataTable dt, string path)
        {
            // Rows are named after the table, or Record when it has none; EncodeLocalName escapes
            // characters not allowed in XML names, so a column Max Temp becomes Max_x0020_Temp.
            string rowName = XmlConvert.EncodeLocalName(string.IsNullOrEmpty(dt.TableName) ? "Record" : dt.TableName);
            XElement root = new XElement("DocumentElement",
                dt.Rows.Cast<DataRow>().Select(row => new XElement(rowName,
                    dt.Columns.Cast<DataColumn>().Select(c => new XElement(XmlConvert.EncodeLocalName(c.ColumnName), Convert.ToString(row[c], CultureInfo.InvariantCulture))))));
            new XDocument(new XDeclaration("1.0", "utf-8", null), root).Save(path);
        }

        public static Dictionary<string, string> GetDefaultExportPaths()
        {
            // Creating the folder does nothing when it already exists; every extension shares one
            // second-resolution name, so two calls in the same second return the same paths.
            string dir = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Export");
            Directory.CreateDirectory(dir);
            string name = DateTime.Now.ToString("yyyyMMddHHmmss");
            Dictionary<string, string> dic = new Dictionary<string, string>();
            foreach (string ext in new[] { ".xls", ".csv", ".pdf", ".txt", ".cin", ".xml" })
            {
                dic.Add(ext, Path.Combine(dir, name + ext));
            }
            return dic;
        }
    }
}
