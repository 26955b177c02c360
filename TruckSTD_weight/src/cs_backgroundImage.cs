/*
 * Keeps and shows the main form's custom background picture. The picture comes from the path in
 * the settings when that file exists, otherwise from a copy named custom_background.<ext> in the
 * config folder. CopySelectedImage replaces that copy. ApplyMainBackground loads whichever picture
 * resolves into a fresh Bitmap, or removes the background when ShowBG is "N".
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace TruckSTD_weight
{
    public static class cs_backgroundImage
    {
        public const string StoredFilePrefix = "custom_background";

        public static string GetConfiguredPath()
        {
            // A null setting becomes "", so callers can call Trim without checking for null.
            return cs_systemConfig.GetSetting(cs_systemConfig.KeyShowPicBackgroundFile, "") ?? "";
        }

        /// <summary>
        /// The configured path is used only if its file exists; otherwise the stored copy is used,
        /// and "" comes back when neither is found.
        /// </summary>
        public static string ResolveExistingPath()
        {
            string path = GetConfiguredPath().Trim();
            if (!string.IsNullOrEmpty(path) && File.Exists(path))
                return path;
            return FindStoredFileInConfig();
        }

        public static bool HasCustomImage()
        {
            return !string.IsNullOrEmpty(ResolveExistingPath());
        }

        public static string CopySelectedImage(string sourcePath)
        {
            cs_appPaths.EnsureRuntimeFolders();
            // The picture is read before the stored files are cleared, so choosing the stored file
            // itself, or a file that cannot be read, keeps the current background.
            byte[] picture = File.ReadAllBytes(sourcePath);
            // Every custom_background.* file is deleted before the write, so only one copy
            // remains. Choosing a .jpg, for example, removes an older custom_background.png.
            ClearStoredFiles();

            string ext = Path.GetExtension(sourcePath);
            // A source without an extension is stored as .jpg. Extensions are lowercased, so
            // "Photo.PNG" becomes custom_background.png.
            if (string.IsNullOrEmpty(ext))
                ext = ".jpg";

            string dest = Path.Combine(cs_appPaths.ConfigPath, StoredFilePrefix + ext.ToLowerInvariant());
            File.WriteAllBytes(dest, picture);
            return dest;
        }

        public static void ClearCustomImage()
        {
            ClearStoredFiles();
        }

        public static void ApplyMainBackground(Form mainForm)
        {
            // "N" in any letter case clears and disposes the current picture and skips the file
            // lookup.
            if (string.Equals(cs_projct.ShowBG, "N", StringComparison.OrdinalIgnoreCase))
            {
                Image shown = mainForm.BackgroundImage;
                mainForm.BackgroundImage = null;
                if (shown != null) shown.Dispose();
                return;
            }

            string path = ResolveExistingPath();
            // When no picture resolves, the background already shown stays as it is.
            if (string.IsNullOrEmpty(path))
                return;

            using (Image source = Image.FromFile(path))
            {
                // Copy into a Bitmap so the picture file is not kept locked; the one shown before
                // is released.
                Image shown = mainForm.BackgroundImage;
                mainForm.BackgroundImage = new Bitmap(source);
                if (shown != null) shown.Dispose();
            }
            // The layout is set only after a picture has been loaded.
            mainForm.BackgroundImageLayout = ImageLayout.Center;
        }

        private static string FindStoredFileInConfig()
        {
            string cfg = cs_appPaths.ConfigPath;
            if (!Directory.Exists(cfg))
                return "";

            // Only these five names are checked, in this order, so custom_background.jpg wins when
            // several exist.
            string[] names =
            {
                "custom_background.jpg",
                "custom_background.jpeg",
                "custom_background.png",
                "custom_background.bmp",
                "custom_background.gif"
            };
            foreach (string name in names)
            {
                string candidate = Path.Combine(cfg, name);
                if (File.Exists(candidate))
                    return candidate;
            }
            return "";
        }

        private static void ClearStoredFiles()
        {
            string cfg = cs_appPaths.ConfigPath;
            // A missing config folder means there is nothing to delete.
            if (!Directory.Exists(cfg))
                return;

            foreach (string file in Directory.GetFiles(cfg, "custom_background.*"))
                File.Delete(file);
        }
    }
}
