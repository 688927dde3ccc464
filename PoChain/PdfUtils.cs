/*
 * Static helper that takes a file path, three data tables and a bitmap to build an email
 * attachment.
 */
namespace Meltetix
{
    using System.Data;
    using System.Drawing;

    public class PdfUtils
    {
        public static void CreateEmailAttachment(string filePath, DataTable dataInfo, DataTable data, Bitmap qx, DataTable log)
        {
        }
    }
}
