using System;
using System.Configuration;
using System.IO;

namespace TruckSTD_weight
{
    /// <summary>
    /// Runtime folders: config/ (settings database, background picture) and the report root with
    /// version1/ and version2/. The root is the AppDataRoot setting, else C:\DALVODEX.
    /// </summary>
    public static class cs_appPaths
    {
        public static string RootPath
        {
            get
            {
                string root = ConfigurationManager.AppSettings["AppDataRoot"];
                if (string.IsNullOrEmpty(root))
                    root = @"C:\DALVODEX";
                return Environment.ExpandEnvironmentVariables(root);
            }
        }

        public static string ConfigPath
        {
            get { return Path.Combine(RootPath, "config"); }
        }

        public static string ReportPath
        {
            get { return Path.Combine(RootPath, "REPORT"); }
        }

        public static void EnsureRuntimeFolders()
        {
            Directory.CreateDirectory(ConfigPath);
            Directory.CreateDirectory(Path.Combine(ReportPath, "version1"));
            Directory.CreateDirectory(Path.Combine(ReportPath, "version2"));
        }

        /// <summary>
        /// A relative name is taken under ReportPath; a full path comes back unchanged.
        /// </summary>
        public static string ResolveReportFile(string fileName)
        {
            if (string.IsNullOrEmpty(fileName) || Path.IsPathRooted(fileName))
                return fileName;
            return Path.Combine(ReportPath, fileName.Replace('\\', Path.DirectorySeparatorChar).Replace('/', Path.DirectorySeparatorChar));
        }
    }
}
