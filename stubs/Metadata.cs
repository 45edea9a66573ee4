// Stand-in for the maker's metadata library (com.mivenia.metadata), which can't be had: a small
// working replacement with only the members that the program calls. Pictures are read with
// System.Drawing, raw files and videos with the MetadataExtractor package.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using MetadataExtractor;
using MetadataExtractor.Formats.Exif;
using MetadataExtractor.Formats.FileType;
using MetadataExtractor.Formats.QuickTime;
using Directory = MetadataExtractor.Directory;

namespace com.mivenia.metadata {
    /// <summary>What the program knows of one file.</summary>
    public class FileInformation {
        public const string FILETYPE_OTHER = "???";

        private static readonly List<string> Excluded = new List<string>();
        private static readonly List<string> Included = new List<string>();

        public FileInformation(string path) {
            var info = new FileInfo(path);
            CompletePath = path;
            FileName = info.Name;
            FileExtension = info.Extension.TrimStart('.');
            FileNameWithoutExtension = Path.GetFileNameWithoutExtension(path);
            SizeBytes = info.Length;
            LastChanged = info.LastWriteTime;
        }

        public static string RootPath { get; set; }
        public static IEnumerable<string> ExcludedFolders => Excluded;
        public static IEnumerable<string> IncludedFolders => Included;

        public string CompletePath { get; }
        public string FileName { get; }
        public string FileExtension { get; }
        public string FileNameWithoutExtension { get; }
        public long SizeBytes { get; }
        public DateTime LastChanged { get; }
        public string FileType { get; set; }
        public string WidthAsString { get; set; }
        public string HeightAsString { get; set; }
        public string DurationAsString { get; set; }
        public int? Width => Number(WidthAsString);
        public int? Height => Number(HeightAsString);
        /// <summary>The duration in whole seconds.</summary>
        public int? Duration => Number(DurationAsString);
        /// <summary>The capture date in the EXIF form "yyyy:MM:dd HH:mm:ss".</summary>
        public string DateTimeOriginal { get; set; }
        public bool HasDateTimeOriginal => !String.IsNullOrEmpty(DateTimeOriginal);

        /// <summary>Files with the same key count as the same file: same type, name (ignoring case) and size.</summary>
        public ItemKey Key => new ItemKey(ExifAnalyzer.GetFileTypeName(FileName), FileName.ToLowerInvariant() + "|" + SizeBytes);

        /// <summary>A file in an excluded folder, or below one, is not needed.</summary>
        public bool IsNeeded => !IsExcluded(Path.GetDirectoryName(CompletePath));

        public static FileInformation Clone(FileInformation fi, string newPath) {
            return new FileInformation(newPath) {
                FileType = fi.FileType,
                WidthAsString = fi.WidthAsString,
                HeightAsString = fi.HeightAsString,
                DurationAsString = fi.DurationAsString,
                DateTimeOriginal = fi.DateTimeOriginal
            };
        }

        public static void Exclude(string folder) {
            if (String.IsNullOrEmpty(folder)) return;
            Included.RemoveAll(f => SamePath(f, folder));
            if (!Excluded.Any(f => SamePath(f, folder))) Excluded.Add(folder);
        }

        public static void Include(string folder) {
            if (String.IsNullOrEmpty(folder)) return;
            Excluded.RemoveAll(f => SamePath(f, folder));
            if (!Included.Any(f => SamePath(f, folder))) Included.Add(folder);
        }

        /// <summary>False for an excluded folder and all below it; any other folder is recorded as included.</summary>
        public static bool IsNeededPath(string folder) {
            if (IsExcluded(folder)) return false;
            if (!Included.Any(f => SamePath(f, folder))) Included.Add(folder);
            return true;
        }

        /// <summary>Forgets the included folders before a new scan; the excluded ones stay.</summary>
        public static void ClearFolders() {
            Included.Clear();
        }

        private static bool IsExcluded(string folder) {
            string path = Trim(folder);
            return Excluded.Select(Trim).Any(e => String.Equals(path, e, StringComparison.OrdinalIgnoreCase)
                || path.StartsWith(e + Path.DirectorySeparatorChar, StringComparison.OrdinalIgnoreCase));
        }

        private static bool SamePath(string a, string b) {
            return String.Equals(Trim(a), Trim(b), StringComparison.OrdinalIgnoreCase);
        }

        private static string Trim(string path) {
            return (path ?? "").TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar);
        }

        private static int? Number(string value) {
            int number;
            return int.TryParse(value, NumberStyles.Integer, CultureInfo.InvariantCulture, out number) ? number : (int?) null;
        }

        public class ItemKey {
            private readonly string _type;
            private readonly string _identity;

            internal ItemKey(string type, string identity) {
                _type = type;
                _identity = identity;
            }

            public string Key() {
                return _type + "|" + _identity;
            }

            public string ItemType() {
                return _type;
            }
        }
    }

    /// <summary>Reads width, height, duration and capture date of a file.</summary>
    public class ExifAnalyzer {
        private static readonly string[] Pictures = { ".jpg", ".jpeg", ".png", ".gif", ".bmp", ".tif", ".tiff" };
        private static readonly string[] Raws = { ".cr2", ".cr3", ".crw", ".nef", ".nrw", ".arw", ".srf", ".sr2", ".dng", ".orf", ".rw2", ".raf", ".pef", ".srw", ".x3f", ".3fr", ".mef", ".mrw", ".kdc", ".erf", ".rwl" };
        private static readonly string[] Videos = { ".mov", ".mp4", ".m4v", ".avi", ".mts", ".m2ts", ".3gp", ".mpg", ".mpeg", ".wmv", ".mkv" };

        private readonly Dictionary<string, string> _tags = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
        private string _filename;

        /// <summary>The simple read leaves the capture date out.</summary>
        public static bool SimpleAnalysis { get; set; }

        public static string GetFileTypeName(string fileName) {
            string extension = (Path.GetExtension(fileName) ?? "").ToLowerInvariant();
            if (Pictures.Contains(extension)) return "Bild";
            if (Raws.Contains(extension)) return "Raw";
            if (Videos.Contains(extension)) return "Video";
            return FileInformation.FILETYPE_OTHER;
        }

        /// <summary>
        /// Setting the name reads the file. A picture whose content is no picture throws
        /// OutOfMemoryException, as System.Drawing does; so does a video whose content is a picture.
        /// </summary>
        public string Filename {
            get { return _filename; }
            set {
                _filename = value;
                _tags.Clear();
                DateTimeOriginal = String.Empty;
                string type = GetFileTypeName(value);
                if (type == "Bild") {
                    ReadPicture(value);
                } else if (type == "Raw" || type == "Video") {
                    ReadWithMetadataExtractor(value, type == "Video");
                }
            }
        }

        public bool HasMetaData => _tags.Count > 0 || !String.IsNullOrEmpty(DateTimeOriginal);

        public string DateTimeOriginal { get; private set; }

        public string GetTagByNameIgnoreCase(string name) {
            string value;
            return _tags.TryGetValue(name, out value) ? value : String.Empty;
        }

        private void ReadPicture(string path) {
            using (Image image = Image.FromFile(path)) {
                _tags["ImageWidth"] = image.Width.ToString(CultureInfo.InvariantCulture);
                _tags["ImageHeight"] = image.Height.ToString(CultureInfo.InvariantCulture);
                if (!SimpleAnalysis && image.PropertyIdList.Contains(0x9003)) {
                    DateTimeOriginal = Encoding.ASCII.GetString(image.GetPropertyItem(0x9003).Value).TrimEnd('\0').Trim();
                }
            }
        }

        private void ReadWithMetadataExtractor(string path, bool isVideo) {
            IReadOnlyList<Directory> directories;
            try {
                directories = ImageMetadataReader.ReadMetadata(path);
            } catch (Exception) {
                // A file that its reader cannot read has no metadata and is still listed.
                return;
            }

            string mimeType = directories.OfType<FileTypeDirectory>().FirstOrDefault()?.GetString(FileTypeDirectory.TagDetectedFileMimeType);
            if (isVideo && mimeType != null && mimeType.StartsWith("image/", StringComparison.Ordinal)) {
                throw new OutOfMemoryException("Die Datei " + path + " enthält ein Bild.");
            }

            var exif = directories.OfType<ExifSubIfdDirectory>().FirstOrDefault();
            int value;
            if (exif != null && exif.TryGetInt32(ExifDirectoryBase.TagExifImageWidth, out value)) _tags["ImageWidth"] = value.ToString(CultureInfo.InvariantCulture);
            if (exif != null && exif.TryGetInt32(ExifDirectoryBase.TagExifImageHeight, out value)) _tags["ImageHeight"] = value.ToString(CultureInfo.InvariantCulture);
            if (!SimpleAnalysis && exif != null && exif.ContainsTag(ExifDirectoryBase.TagDateTimeOriginal)) {
                DateTimeOriginal = exif.GetString(ExifDirectoryBase.TagDateTimeOriginal);
            }

            var track = directories.OfType<QuickTimeTrackHeaderDirectory>().FirstOrDefault(d => d.TryGetInt32(QuickTimeTrackHeaderDirectory.TagWidth, out value) && value > 0);
            if (track != null) {
                _tags["ImageWidth"] = track.GetInt32(QuickTimeTrackHeaderDirectory.TagWidth).ToString(CultureInfo.InvariantCulture);
                _tags["ImageHeight"] = track.GetInt32(QuickTimeTrackHeaderDirectory.TagHeight).ToString(CultureInfo.InvariantCulture);
            }
            var movie = directories.OfType<QuickTimeMovieHeaderDirectory>().FirstOrDefault();
            object duration = movie?.GetObject(QuickTimeMovieHeaderDirectory.TagDuration);
            if (duration is TimeSpan) {
                _tags["Duration"] = ((int) ((TimeSpan) duration).TotalSeconds).ToString(CultureInfo.InvariantCulture);
            }
        }
    }
}
