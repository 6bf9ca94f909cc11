/*
 * Saves and loads one connection string as the whole text of a UTF-8 file.
 */
namespace solrevel
{
    using System.IO;
    using System.Text;

    public class ConfigEdit
    {
        public void WriteConfigFile(string path, string connString)
        {
            File.WriteAllText(path, connString, Encoding.UTF8);
        }

        public string ReadConfigFile(string path)
        {
            // Trimming removes surrounding whitespace, such as a trailing newline, before the text
            // is used.
            return File.ReadAllText(path, Encoding.UTF8).Trim();
        }
    }
}
