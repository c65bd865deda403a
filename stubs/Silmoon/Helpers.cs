// Stand-in for Silmoon's thread, string, settings and autorun helpers: only the members the
// three parts call.
using System;
using System.Threading;
using Microsoft.Win32;

namespace Silmoon
{
    public static class SmString
    {
        /// <summary>
        /// "true", "1", "yes" and "on" (any case) are true; anything else is false.
        /// </summary>
        public static bool StringToBool(this string s)
        {
            if (s == null) return false;
            switch (s.Trim().ToLowerInvariant())
            {
                case "true":
                case "1":
                case "yes":
                case "on":
                    return true;
                default:
                    return false;
            }
        }

        /// <summary>
        /// The item at index; past the end of the array an empty string, or an exception when
        /// throwException is set.
        /// </summary>
        public static string FormArrayGetString(string[] array, int index, bool throwException)
        {
            if (index < array.Length) return array[index];
            if (throwException) throw new IndexOutOfRangeException();
            return "";
        }
    }

    public class StateFlag
    {
        public int ID;
        public string StringFlag;
    }
}

namespace Silmoon.Threading
{
    public static class Threads
    {
        public static Thread ExecAsync(ThreadStart start)
        {
            Thread t = new Thread(start);
            t.IsBackground = true;
            t.Start();
            return t;
        }

        /// <summary>
        /// Runs start on a background thread; an exception it throws goes to onException.
        /// </summary>
        public static Thread ExecAsync(ThreadStart start, ThreadExceptionEventHandler onException)
        {
            return ExecAsync(() =>
            {
                try { start(); }
                catch (Exception ex) { onException(start.Target, new ThreadExceptionEventArgs(ex)); }
            });
        }
    }
}

namespace Silmoon.Windows.Win32
{
    /// <summary>
    /// Programs started at logon: values under HKCU\Software\Microsoft\Windows\CurrentVersion\Run.
    /// </summary>
    public static class Settings
    {
        const string RunKey = @"Software\Microsoft\Windows\CurrentVersion\Run";

        public static bool IsAutoRun(string name)
        {
            using (RegistryKey key = Registry.CurrentUser.OpenSubKey(RunKey))
                return key != null && key.GetValue(name) != null;
        }

        public static void SetAutoRun(string name, string path)
        {
            using (RegistryKey key = Registry.CurrentUser.CreateSubKey(RunKey))
                key.SetValue(name, "\"" + path + "\"");
        }

        public static void DelAutoRun(string name)
        {
            using (RegistryKey key = Registry.CurrentUser.OpenSubKey(RunKey, true))
                if (key != null) key.DeleteValue(name, false);
        }
    }
}

namespace Silmoon.Configure
{
    /// <summary>
    /// An INI settings file; the parts only declare a field of this type.
    /// </summary>
    public class IniFile
    {
    }
}
