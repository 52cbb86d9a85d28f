using System.IO;
using System.Xml.Serialization;

namespace RALRENOR.NavalWar.NWData.GamePlay
{
    /// <summary>
    /// Reads the game's data files (XML) from the data folder, and reads and writes the users'
    /// files in the user data folder. Either separator may be used in the folders and names.
    /// </summary>
    public static class SerializationHelper
    {
        static readonly object _UserFileLock = new object();

        static string _DataFolder;
        static string _UserDataFolder;

        public static void SetDataFolder(string path)
        {
            _DataFolder = ToPlatformPath(path);
        }

        public static void SetUserDataFolder(string path)
        {
            _UserDataFolder = ToPlatformPath(path);
        }

        /// <summary>The file's object; the default (null) when there is no such file.</summary>
        public static T Load<T>(string fileName)
        {
            return Read<T>(Combine(_DataFolder, fileName));
        }

        public static T LoadUserData<T>(string fileName)
        {
            lock (_UserFileLock)
            {
                return Read<T>(Combine(_UserDataFolder, fileName));
            }
        }

        public static void SaveUserData<T>(string fileName, T data)
        {
            string file = Combine(_UserDataFolder, fileName);
            if (file == null)
            {
                return;
            }
            lock (_UserFileLock)
            {
                Directory.CreateDirectory(Path.GetDirectoryName(file));
                using (var writer = new StreamWriter(file))
                {
                    new XmlSerializer(typeof(T)).Serialize(writer, data);
                }
            }
        }

        static T Read<T>(string file)
        {
            if (file == null || !File.Exists(file))
            {
                return default(T);
            }
            using (var reader = new StreamReader(file))
            {
                return (T)new XmlSerializer(typeof(T)).Deserialize(reader);
            }
        }

        static string Combine(string folder, string fileName)
        {
            return string.IsNullOrEmpty(folder) ? null : Path.Combine(folder, ToPlatformPath(fileName));
        }

        static string ToPlatformPath(string path)
        {
            return path == null ? null : path.Replace('\\', Path.DirectorySeparatorChar).Replace('/', Path.DirectorySeparatorChar);
        }
    }
}
