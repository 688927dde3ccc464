/*
 * Writes text files as UTF-8 and packs or unpacks whole directories as zip archives, checking that
 * each extracted entry lands inside the target folder.
 */
using System.IO;
using System.IO.Compression;
using System.Text;

namespace Meltetix.Utils
{
    /// <summary>
    /// .cin文件的写入与压缩解压
    /// </summary>
    public static class Zip
    {
        public static void FileStreamWirt(string path, string text)
        {
            // UTF8Encoding(false) writes no byte order mark.
            File.WriteAllText(path, text, new UTF8Encoding(false));
        }

        public static void ZipFile(string srcDir, string zipPath)
        {
            // CreateFromDirectory throws if the archive already exists, so an old one is removed
            // first.
            if (File.Exists(zipPath))
            {
                File.Delete(zipPath);
            }
            System.IO.Compression.ZipFile.CreateFromDirectory(srcDir, zipPath);
        }

        public static void UnZipFile(string zipPath, string destDir)
        {
            Directory.CreateDirectory(destDir);
            // The trailing separator makes the prefix test below match only paths inside the
            // folder, not a sibling such as out2 for out.
            string root = Path.GetFullPath(destDir).TrimEnd(Path.DirectorySeparatorChar) + Path.DirectorySeparatorChar;
            using (ZipArchive archive = System.IO.Compression.ZipFile.OpenRead(zipPath))
            {
                foreach (ZipArchiveEntry entry in archive.Entries)
                {
                    string target = Path.GetFullPath(Path.Combine(destDir, entry.FullName.Replace('\\', '/')));
                    // An entry whose resolved path leaves the folder, such as ../x, stops
                    // extraction with an IOException naming it; entries already written stay.
                    if (!target.StartsWith(root))
                    {
                        throw new IOException(entry.FullName);
                    }
                    // An entry with an empty file name is a directory entry.
                    if (entry.Name.Length == 0)
                    {
                        Directory.CreateDirectory(target);
                        continue;
                    }
                    Directory.CreateDirectory(Path.GetDirectoryName(target));
                    entry.ExtractToFile(target, true);
                }
            }
        }
    }
}
