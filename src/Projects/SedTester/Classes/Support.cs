/*
 * Reads and writes SedTesterSettings as XML with XmlSerializer. Loading needs an existing file and
 * names the root element explicitly, while saving creates the target folder and replaces any
 * existing file.
 */
using System.IO;
using System.Xml.Serialization;

namespace SedTester.Classes
{
    public class Support
    {
        #region Settings
        public static SedTesterSettings LoadSettingsFromFile(string settingsFile)
        {
            // This instance only supplies the type for the serializer and is replaced by the
            // deserialized object.
            SedTesterSettings settings = new SedTesterSettings();
            XmlSerializer s = new XmlSerializer(settings.GetType(),
                                    new XmlRootAttribute(SedTesterSettings.XML_SETTINGS_ROOT_ATTRIBUTE));

            using (FileStream fs = new FileStream(settingsFile, FileMode.Open))
            {
                settings = (SedTesterSettings)s.Deserialize(fs);
            }

            return settings;
        }


        public static void SaveSedTesterSettings(SedTesterSettings settings, string settingsFile)
        {
            XmlSerializer s = new XmlSerializer(settings.GetType());

            DirectoryInfo directory = new FileInfo(settingsFile).Directory;
            // CreateDirectory does nothing when the folder already exists; it lets the
            // FileMode.Create open below, which truncates any existing file, succeed on a new
            // path.
            Directory.CreateDirectory(directory.FullName);
            FileStream fs = new FileStream(settingsFile, FileMode.Create);
            s.Serialize(fs, settings);
            fs.Flush();
            fs.Close();
        }
        #endregion
    }
}
