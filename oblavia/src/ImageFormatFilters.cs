namespace oblavia
{
    /// <summary>
    /// Open-dialog filters for the images SvgImage loads: one entry with every format, then one
    /// per format, then all files. Mono's file dialog matches the patterns with case, as Unix
    /// file names are, so its filters also list the upper-case extensions.
    /// </summary>
    public static class ImageFormatFilters
    {
        private static readonly string[][] s_Categories = new string[][] {
            new string[] { "SVG Images", "svg" },
            new string[] { "PNG Images", "png" },
            new string[] { "JPEG Images", "jpg", "jpeg", "jpe", "jfif" },
            new string[] { "Bitmap Images", "bmp", "dib" },
            new string[] { "GIF Images", "gif" },
            new string[] { "TIFF Images", "tif", "tiff" },
            new string[] { "Metafiles", "emf", "wmf" },
            new string[] { "Icons", "ico" }
        };

        public static string AllCategories
        {
            get { return BuildFilter(false); }
        }

        public static string AllCategoriesMono
        {
            get { return BuildFilter(true); }
        }

        /// <summary>The extensions of every format, for a message: "svg, png, jpg, ...".</summary>
        public static string Extensions
        {
            get
            {
                string list = string.Empty;
                foreach (string[] category in s_Categories)
                {
                    for (int i = 1; i < category.Length; i++)
                    {
                        list += (list.Length > 0 ? ", " : string.Empty) + category[i];
                    }
                }
                return list;
            }
        }

        private static string BuildFilter(bool upperCaseToo)
        {
            string all = string.Empty;
            string each = string.Empty;
            foreach (string[] category in s_Categories)
            {
                string patterns = string.Empty;
                for (int i = 1; i < category.Length; i++)
                {
                    patterns += (patterns.Length > 0 ? ";" : string.Empty) + "*." + category[i];
                    if (upperCaseToo)
                    {
                        patterns += ";*." + category[i].ToUpperInvariant();
                    }
                }
                all += (all.Length > 0 ? ";" : string.Empty) + patterns;
                each += "|" + category[0] + "|" + patterns;
            }
            return "All Images|" + all + each + "|All Files|*" + (upperCaseToo ? string.Empty : ".*");
        }
    }
}
