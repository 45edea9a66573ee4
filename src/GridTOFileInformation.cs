/*
 * Wraps one FileInformation for grid display, and each property forwards through Info to it.
 * ExifDate is the only property that reshapes data: it turns an image's original-capture timestamp
 * into day.month.year hours:minutes.
 */
using System;
using com.mivenia.metadata;


namespace com.mivenia.xfilesort
{
    public class GridTOFileInformation
    {
        /// <summary>
        /// Set once in the constructor; a null argument is stored as given.
        /// </summary>
        private readonly FileInformation _info = null;

        public GridTOFileInformation(FileInformation fi)
        {
            this._info = fi;
        }

        public String FileName { get { return Info.FileName; } }
        public String FileType { get { return Info.FileExtension; } }
        public long SizeBytes { get { return Info.SizeBytes; } }
        public DateTime LastChanged { get { return Info.LastChanged; } }
        public int? Width { get { return Info.Width; } }
        public int? Height { get { return Info.Height; } }
        public int? Duration { get { return Info.Duration; } }
        public String FilePath { get { return Info.CompletePath; } }


        /// <summary>
        /// Empty unless FileType equals "Bild" and HasDateTimeOriginal is true.
        /// </summary>
        public String ExifDate
        {
            get
            {
                if (Info.FileType == "Bild")
                {
                    if (Info.HasDateTimeOriginal)
                    {
                        // Expects "YYYY:MM:DD HH:MM..." of at least 16 characters, otherwise
                        // Substring throws; the date's three colon-separated parts are emitted in
                        // reverse order, then the time.
                        String date = Info.DateTimeOriginal.Substring(0, 10);
                        String time = Info.DateTimeOriginal.Substring(11, 5);
                        String[] dateParts = date.Split(':');
                        return dateParts[2] + "." + dateParts[1] + "." + dateParts[0] + " " + time;
                    }
                    else
                        return String.Empty;
                }
                return String.Empty;
            }
        }


        public FileInformation Info
        {
            get
            {
                return _info;
            }
        }
    }
}
