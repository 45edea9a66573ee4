// Stand-in for helpers of the maker's framework (com.mivenia.framework.common), which can't be
// had: only the members that the program calls.
using System;
using System.Collections;
using System.IO;

namespace com.mivenia.framework.common {
    public static class Io {
        /// <summary>
        /// The path of name in the program's folder in the user's documents folder; the folder is
        /// created when missing.
        /// </summary>
        public static string GetFileNameInXfileSorterDocuments(string name) {
            string folder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments), "mivenia Filemanager");
            Directory.CreateDirectory(folder);
            return Path.Combine(folder, name);
        }
    }

    public static class EnumeratorHelper {
        public static int Count(IEnumerable items) {
            int count = 0;
            foreach (object item in items) count++;
            return count;
        }
    }
}
