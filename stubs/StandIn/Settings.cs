// Stand-in settings: where the stand-ins keep their data and where the portal stand-in listens.
using System;
using System.IO;

namespace StandIn
{
    public static class Settings
    {
        static string dataFolder;

        /// <summary>PlayerPrefs and the SQLite database live here: TEENPATTI_DATA, else ./data.</summary>
        public static string DataFolder
        {
            get
            {
                if (dataFolder == null)
                    dataFolder = Environment.GetEnvironmentVariable("TEENPATTI_DATA") ?? Path.Combine(Directory.GetCurrentDirectory(), "data");
                Directory.CreateDirectory(dataFolder);
                return dataFolder;
            }
            set { dataFolder = value; }
        }

        /// <summary>Base address that the code's portal hosts are mapped to: TEENPATTI_PORTAL, else a free port on 127.0.0.1.</summary>
        public static string PortalUrl = Environment.GetEnvironmentVariable("TEENPATTI_PORTAL");
    }
}
