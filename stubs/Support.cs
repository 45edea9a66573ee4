// Stand-in for the maker's support service, which no machine here can reach: instead of sending,
// it keeps the diagnose text as a file in the folder "Support" beside the logs and returns where.
using System;
using System.IO;
using com.mivenia.framework.common.logging;

namespace com.mivenia.framework.common.support {
    public static class SupportClient {
        public static string Send(string text) {
            string folder = Path.Combine(Path.GetDirectoryName(LogManager.LoggerPath) ?? LogManager.LoggerPath, "Support");
            Directory.CreateDirectory(folder);
            string file = Path.Combine(folder, "Diagnose-" + DateTime.Now.ToString("yyyyMMdd-HHmmss") + ".txt");
            File.WriteAllText(file, text);
            return file;
        }
    }
}
