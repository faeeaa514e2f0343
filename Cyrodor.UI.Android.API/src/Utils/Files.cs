/*
 * Opens read streams only for files that exist, returning null otherwise, and opens write streams
 * that always start from empty content.
 */
using System.IO;

namespace Cyrodor.UI.Android.API.Utils
{
    public static class Files
    {
        public static FileStream GetReadFileStream(string path)
        {
            if (!File.Exists(path))
            {
                return null;
            }
            return File.OpenRead(path);
        }
        public static FileStream GetWriteFileStream(string path)
        {
            if (File.Exists(path))
            {
                // Writing an empty string truncates the file, because OpenWrite alone would leave
                // old bytes past the new end.
                File.WriteAllText(path, "");
                return File.OpenWrite(path);
            }

            return File.Create(path);
        }
    }
}
