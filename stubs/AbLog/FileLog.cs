// Stand-in for the AbLog library: the log interface and a log that writes timestamped lines to a file.
using System;
using System.IO;

namespace AbLog.Commons.Interfaces
{
    public interface IAbLog
    {
        void Info(string message);
        void Error(string message, Exception exception);
    }
}

namespace AbLog
{
    public class FileLog : Commons.Interfaces.IAbLog
    {
        private readonly object _lock = new object();
        private readonly string _path;

        public FileLog(string path)
        {
            _path = path;
            Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(path)));
        }

        public void Info(string message) => Write("INFO", message);

        public void Error(string message, Exception exception) => Write("ERROR", message + " - " + exception);

        private void Write(string level, string message)
        {
            lock (_lock)
            {
                File.AppendAllText(_path, $"{DateTime.Now:yyyy-MM-dd HH:mm:ss.fff} {level} {message}{Environment.NewLine}");
            }
        }
    }
}
