// Stand-in for the maker's Com.Common helpers (not served by any registry): one shared instance per
// type, the appSettings of App.config, and a dated log file under log/.
using System;
using System.Collections.Generic;
using System.Configuration;
using System.IO;

namespace Com.Common
{
    public static class CommonHelper
    {
        private static readonly Dictionary<Type, object> _instances = new Dictionary<Type, object>();

        public static T CreateSingleInstance<T>() where T : new()
        {
            lock (_instances)
            {
                if (!_instances.TryGetValue(typeof(T), out var obj))
                {
                    obj = new T();
                    _instances[typeof(T)] = obj;
                }
                return (T)obj;
            }
        }
    }

    public static class AppConfigHelper
    {
        public static string GetValueByKey(string key)
        {
            return ConfigurationManager.AppSettings[key];
        }
    }

    public static class LogHelper
    {
        private static readonly object _lock = new object();

        public static void Error(string msg) { Write("ERROR", msg); }

        public static void Info(string msg) { Write("INFO", msg); }

        public static void Warning(string msg) { Write("WARN", msg); }

        private static void Write(string level, string msg)
        {
            var now = DateTime.Now;
            lock (_lock)
            {
                Directory.CreateDirectory("log");
                File.AppendAllText(Path.Combine("log", now.ToString("yyyyMMdd") + ".log"),
                    $"{now:yyyy-MM-dd HH:mm:ss.fff} [{level}] {msg}{Environment.NewLine}");
            }
        }
    }

    /// <summary>Result of a service call; Code 200 is success.</summary>
    public class ServiceResult
    {
        public int Code { get; set; }

        public string Msg { get; set; }

        public static ServiceResult Success() { return new ServiceResult { Code = 200 }; }

        public static ServiceResult Fail(string msg) { return new ServiceResult { Code = 404, Msg = msg }; }
    }
}
