// Stand-in for the maker's logging library (com.mivenia.framework.common.logging), which can't be
// had: a small working replacement with only the members that the program calls. It writes one
// log file a level into LogManager.LoggerPath.
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Threading;

namespace com.mivenia.framework.common.logging {
    public interface ILog {
        void Info(object message);
        void InfoFormat(string format, params object[] args);
        void Warn(object message);
        void WarnFormat(string format, params object[] args);
        void Error(object message);
    }

    public delegate void HealthChangedHandler(int countInfos, int countWarnings, int countErrors);

    public delegate void TraceEnabledChangedHandler(bool isTraceEnabled, bool isTraceWarning, bool isTraceError);

    public static class LogManager {
        private const int Debug = 0, Info = 1, Warn = 2, Error = 3;
        private static readonly string[] LevelNames = { "DEBUG", "INFO", "WARN", "ERROR" };
        private static readonly string[] FileNames = { "debug.log", "info.log", "warning.log", "error.log" };
        private const long TraceWarningSize = 10 * 1024 * 1024;
        private const long TraceErrorSize = 50 * 1024 * 1024;
        private static readonly object Sync = new object();
        private static readonly int[] Counts = new int[4];
        private static int _level = Error;
        private static bool _isTraceEnabled;
        private static SynchronizationContext _uiContext;
        private static HealthChangedHandler _healthChanged;

        static LogManager() {
            LoggerPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "mivenia Filemanager", "Logs");
            Directory.CreateDirectory(LoggerPath);
            for (int i = Info; i <= Error; i++) {
                Counts[i] = File.Exists(FileOf(i)) ? File.ReadLines(FileOf(i)).Count(l => l.Length > 0 && l[0] != '\t') : 0;
            }
            int stored = Array.IndexOf(LevelNames, File.Exists(LevelFile) ? File.ReadAllText(LevelFile).Trim() : "");
            if (stored >= 0) _level = stored;
        }

        public static string LoggerPath { get; }
        public static string DebugFile => FileOf(Debug);
        public static string InfoFile => FileOf(Info);
        public static string WarningFile => FileOf(Warn);
        public static string ErrorFile => FileOf(Error);
        private static string LevelFile => Path.Combine(LoggerPath, "level.txt");
        private static string FileOf(int level) => Path.Combine(LoggerPath, FileNames[level]);

        public static int CountInfos => Counts[Info];
        public static int CountWarnings => Counts[Warn];
        public static int CountErrors => Counts[Error];
        public static bool HasDebug => File.Exists(DebugFile) && new FileInfo(DebugFile).Length > 0;

        /// <summary>
        /// Raised whenever a count changes; a new handler is called at once with the counts that
        /// the logs already hold. Handlers run on the thread that subscribed (the UI thread).
        /// </summary>
        public static event HealthChangedHandler HealthChanged {
            add {
                _uiContext = SynchronizationContext.Current;
                _healthChanged += value;
                value(CountInfos, CountWarnings, CountErrors);
            }
            remove { _healthChanged -= value; }
        }

        public static event TraceEnabledChangedHandler TraceEnabledChanged;

        public static bool IsTraceEnabled {
            get { return _isTraceEnabled; }
            set {
                _isTraceEnabled = value;
                long size = File.Exists(DebugFile) ? new FileInfo(DebugFile).Length : 0;
                TraceEnabledChanged?.Invoke(value, size > TraceWarningSize, size > TraceErrorSize);
            }
        }

        public static ILog GetLogger(Type type) {
            return new Logger(type.FullName);
        }

        /// <summary>Sets the level ("ERROR", "WARN", "INFO", "DEBUG") below which nothing is written.</summary>
        public static void ConfigureLogger(string name, string level) {
            int index = Array.IndexOf(LevelNames, (level ?? "").ToUpperInvariant());
            _level = index >= 0 ? index : Error;
        }

        /// <summary>Keeps the level, so that the next start logs at it from its first line.</summary>
        public static void StoreLogSettings() {
            lock (Sync) {
                File.WriteAllText(LevelFile, LevelNames[_level]);
            }
        }

        public static void ClearDebug() { Clear(Debug); }
        public static void ClearInfo() { Clear(Info); }
        public static void ClearWarning() { Clear(Warn); }
        public static void ClearError() { Clear(Error); }

        private static void Clear(int level) {
            lock (Sync) {
                File.WriteAllText(FileOf(level), String.Empty);
                Counts[level] = 0;
            }
            RaiseHealthChanged();
        }

        private static void Write(int level, string loggerName, object message) {
            if (level < _level) return;
            string text = Convert.ToString(message)?.Replace("\r\n", "\n").Replace("\n", Environment.NewLine + "\t");
            lock (Sync) {
                File.AppendAllText(FileOf(level), $"{DateTime.Now:yyyy-MM-dd HH:mm:ss,fff} [{LevelNames[level]}] {loggerName} - {text}{Environment.NewLine}");
                Counts[level]++;
            }
            if (level > Debug) RaiseHealthChanged();
        }

        private static void RaiseHealthChanged() {
            var handler = _healthChanged;
            if (handler == null) return;
            if (_uiContext != null && SynchronizationContext.Current != _uiContext) {
                _uiContext.Post(_ => handler(CountInfos, CountWarnings, CountErrors), null);
            } else {
                handler(CountInfos, CountWarnings, CountErrors);
            }
        }

        /// <summary>
        /// Returns a tracer that writes entering and leaving the calling method to the debug log
        /// while tracing is on; while it is off the tracer writes nothing.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static Tracer GetTracer(ILog log) {
            if (!_isTraceEnabled) return new Tracer(null, null);
            MethodBase method = new StackFrame(1).GetMethod();
            return new Tracer(((Logger) log).Name, method?.DeclaringType?.Name + "." + method?.Name);
        }

        public sealed class Tracer : IDisposable {
            private readonly string _loggerName;
            private readonly string _method;

            internal Tracer(string loggerName, string method) {
                _loggerName = loggerName;
                _method = method;
                if (_method != null) Write(Debug, _loggerName, "Enter " + _method);
            }

            public void Dispose() {
                if (_method != null) Write(Debug, _loggerName, "Leave " + _method);
            }
        }

        private sealed class Logger : ILog {
            internal Logger(string name) { Name = name; }
            internal string Name { get; }
            public void Info(object message) { Write(LogManager.Info, Name, message); }
            public void InfoFormat(string format, params object[] args) { Write(LogManager.Info, Name, String.Format(format, args)); }
            public void Warn(object message) { Write(LogManager.Warn, Name, message); }
            public void WarnFormat(string format, params object[] args) { Write(LogManager.Warn, Name, String.Format(format, args)); }
            public void Error(object message) { Write(LogManager.Error, Name, message); }
        }
    }
}
