/*
 * Restores a stored version for viewing. It reads a version XML file from the selected repository
 * folder, writes its saved bytes into the temp folder under the source file's name, and opens that
 * copy in its associated application.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml;
using System.Xml.Serialization;

namespace PersVcs
{
    class LoadContent
    {
        public static void LoadFileContent(string selected)
        {
            var xmlDeserializer = new XmlSerializer(typeof(FileContent));
            // The folder comes from AppVars.SelectedGridItemPath, which a repository-column grid
            // click sets, so that click must come first.
            var xmlReader = new XmlTextReader(AppVars.SelectedGridItemPath + selected);
            xmlReader.XmlResolver = null;
            var fc = (FileContent)xmlDeserializer.Deserialize(xmlReader);
            xmlReader.Close();

            ReadContent(fc);
        }

        private static void ReadContent(FileContent fc)
        {
            var srcName = Path.GetFileName(fc.SrcLocation);

            //check extension
            var ext = Path.GetExtension(fc.SrcLocation);
            if (!string.IsNullOrEmpty(ext))
            {
                // Drops the leading dot, so ".txt" becomes "txt" to match the illegal extension
                // list.
                ext = ext.Substring(1, ext.Length - 1);
            }

            if (srcName == null || AppVars.IllegalExtensionsList().Contains(ext))
                return;

            ReaderWriter.WriteBytes(fc.TFileContent, AppVars.TempDir + srcName);

            try
            {
                System.Diagnostics.Process.Start(AppVars.TempDir + srcName);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString());
            }
        }
    }
}
