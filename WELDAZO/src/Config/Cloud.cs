/*
 * Locates the installed program through a machine-wide registry value, loads its two INI files
 * into one shared reader, and offers typed lookups over that reader plus read and write helpers
 * for per-user registry values. Create does the loading once. Each INI getter calls SanityCheck
 * first, so the first lookup triggers Create and a failed load is tried again on the next lookup.
 * All state lives in static fields: the install directory, both INI paths, the reader and the
 * initialized flag. The registry helpers open a fresh key on each call and dispose it; on failure
 * the getters return their default and the setters do nothing.
 */
namespace WELDAZO.Config
{
    using System;
    using System.IO;
    using AIniReader;

    using Microsoft.Win32;

    public static class Cloud
    {

        public static readonly string SECT_GARRAVO = "GarraVo";
        public static readonly string SECT_URLS = "URLs";
        public static readonly string SECT_RESOURCES = "Resources";
        public static readonly string SECT_STRINGS = "Strings";
        public static readonly string REGPATHX86 = @"Software\GarraVo";
        public static readonly string REGPATHX64 = @"Software\Wow6432Node\GarraVo";
        /// <summary>
        /// Set only after a successful load; while it is false, every INI getter calls Create
        /// again.
        /// </summary>
        static bool WasInitialized = false;
        private static readonly object _CreateLock = new object();
        /// <summary>
        /// Empty until Create reads the install directory. TMEnable and both INI paths derive from
        /// it, and a failed Create resets it to empty.
        /// </summary>
        private static String _TMInstallDir = "";
        private static String _TMIni = "";
        private static String _TMOutlookIni = "";
        /// <summary>
        /// Created by _IniReader on first use and shared by both INI files, so later lookups see
        /// the content of both.
        /// </summary>
        private static IniReader __IniReader = null;
        private static IniReader _IniReader
        {
            get
            {
                if (__IniReader == null)
                {
                    __IniReader = new IniReader();
                }
                return __IniReader;
            }
        }

        /// <summary>
        /// Returns true at once when the files were loaded before or the install directory is
        /// already known. Otherwise it reads the directory from the registry and loads
        /// tmOutlook.ini and then tm.ini from it. Only a failure to read the directory gives false,
        /// and that exception is logged.
        /// </summary>
        public static bool Create()
        {
            if (WasInitialized)
            {
                return true;
            }

            if (TMEnable == true)
            {
                return true;
            }

            // Locks on one object for the whole class, so two callers never read the files at once.
            lock (_CreateLock)
            {
                // The key from _TMRegInst is disposed when the block ends, on success and on
                // failure alike.
                using (RegistryKey key = _TMRegInst)
                {
                    try
                    {

                        // A missing key or "instdir" value gives null and throws here, which the
                        // catch reports as not installed.
                        Object inst = key.GetValue("instdir");
                        _TMInstallDir = inst.ToString();
                        _TMIni = _TMInstallDir + "\\tm.ini";
                        _TMOutlookIni = _TMInstallDir + "\\tmOutlook.ini";

                        // A missing INI file is skipped without error, so the reader may hold one
                        // file, both or none while the load still counts as successful.
                        FileInfo fi = new FileInfo(_TMOutlookIni);
                        if (fi.Exists == true)
                        {
                            _IniReader.ReadFile(_TMOutlookIni, false);
                        }

                        fi = new FileInfo(_TMIni);
                        if (fi.Exists == true)
                        {
                            _IniReader.ReadFile(_TMIni, true);
                        }

                        WasInitialized = true;

                        return true;
                    }
                    catch (Exception ex)
                    {
                        // Clearing the directory makes TMEnable false, so INI getters return their
                        // defaults and the next lookup tries Create again.
                        _TMInstallDir = "";
                        LoggerClass.LoggerObj.error("WELDAZO isn't installed\n" + ex.ToString());
                        return false;
                    }
                }
            }  
        }

        public static string TMInstallDir
        {
            get
            {
                return _TMInstallDir;
            }
        }

        /// <summary>
        /// While this is false, the INI getters return their defaults instead of asking the reader.
        /// </summary>
        public static bool TMEnable
        {
            get
            {
                return !string.IsNullOrEmpty(_TMInstallDir);
            }
        }

        public static bool get_IniBool(string section, string name)
        {
            return get_IniBool(section, name, false);
        }

        /// <summary>
        /// A stored "1" gives true, while "0" or "2" gives false. A missing value falls back to the
        /// default mapped to 1 or 0, so the default passes through unchanged.
        /// </summary>
        public static bool get_IniBool(string section, string name, bool _default)
        {
            SanityCheck();
            return get_IniInt(section, name, _default ? 1 : 0) == 1;
        }

        public static int get_IniInt(string section, string name)
        {
            return get_IniInt(section, name, 0);
        }

        /// <summary>
        /// A non-empty value is parsed with Convert.ToInt32, so "12" gives 12, and text that is not
        /// a number throws FormatException to the caller. An empty or missing value gives the
        /// default.
        /// </summary>
        public static int get_IniInt(string section, string name, int _default)
        {
            SanityCheck();
            string sValue = get_IniString(section, name, "");
            if (string.IsNullOrEmpty(sValue) == false)
            {
                return Convert.ToInt32(sValue);
            }
            return _default;
        }

        /// <summary>
        /// Missing or empty values give the default. Otherwise each backslash followed by n becomes
        /// a real newline, and a value starting with a double quote loses its first and last
        /// characters, so a quoted Hi there comes back as Hi there.
        /// </summary>
        public static string get_IniString(string section, string name, string _default)
        {
            SanityCheck();
            string result = get_IniString(section, name);
            if (string.IsNullOrEmpty(result))
            {
                return _default;
            }

            result = result.Replace(@"\n", "\n");
            if (result.StartsWith("\""))
            {
                result = result.Substring(1, result.Length-2);
            }
            return result;
        }

        /// <summary>
        /// Returns "" when no install directory is known; otherwise whatever the reader returns for
        /// the entry is passed through unchanged.
        /// </summary>
        public static string get_IniString(string section, string name)
        {
            SanityCheck();
            if (TMEnable == true)
            {
                return _IniReader[section, name];
            }
            return "";
        }

        /// <summary>
        /// Looks up in the same combined reader as get_TmOutlookIniString and leaves the default to
        /// the reader's indexer.
        /// </summary>
        public static string get_TmIniString(string section, string name, string _default)
        {
            SanityCheck();
            if (TMEnable == false)
            {
                return _default;
            }
            return _IniReader[section, name, _default];
        }

        /// <summary>
        /// Both INI files share one reader, so this method and get_TmIniString give the same result
        /// for the same arguments.
        /// </summary>
        public static string get_TmOutlookIniString(string section, string name, string _default)
        {
            SanityCheck();
            if (TMEnable == false)
            {
                return _default;
            }
            return _IniReader[section, name, _default];
        }
                
        public static RegistryKey _TMRegInst
        {
            get
            {
                // An 8-byte pointer means a 64-bit process. The key is only read, so it is opened
                // and not created: a missing key gives null.
                if (IntPtr.Size == 8)
                {
                    return Registry.LocalMachine.OpenSubKey(REGPATHX64, RegistryKeyPermissionCheck.ReadSubTree);
                }
                return Registry.LocalMachine.OpenSubKey(REGPATHX86, RegistryKeyPermissionCheck.ReadSubTree);
            }
        }

        /// <summary>
        /// Opens the per-user base key and creates it if it is missing. CreateSubKey opens it
        /// writable, and the caller owns the returned key and must dispose it.
        /// </summary>
        public static RegistryKey _TMRegCur
        {
            get
            {
                return Registry.CurrentUser.CreateSubKey(REGPATHX86);
            }
        }

        /// <summary>
        /// Per-user Plugin subkey, created if missing. The registry get and set helpers use it when
        /// no key is passed in, and each call returns a new key object.
        /// </summary>
        public static RegistryKey _TMReg
        {
            get
            {
                return Registry.CurrentUser.CreateSubKey(REGPATHX86 + "\\Plugin");
            }
        }
        public static RegistryKey _TMRegABP
        {
            get
            {
                return Registry.CurrentUser.CreateSubKey(@"Software\GarraVo\ABP");
            }
        }
        public static RegistryKey _TMRegFlags
        {
            get
            {
                return Registry.CurrentUser.CreateSubKey(@"Software\GarraVo\Flags");
            }
        }

        /// <summary>
        /// Machine-wide base key opened through CreateSubKey, which creates it if missing. Where
        /// the process cannot do that, the call throws, and get_RegString catches it and returns
        /// the default.
        /// </summary>
        public static RegistryKey _HKLMTMReg
        {
            get
            {
                return Registry.LocalMachine.CreateSubKey(@"Software\GarraVo", RegistryKeyPermissionCheck.ReadSubTree);

            }
        }
            
        /// <summary>
        /// Stored as the integer 1 or 0 in the Plugin key, which is what get_RegBool reads back.
        /// </summary>
        public static void set_RegBool(string name, bool what)
        {
            set_RegInt(name, what ? 1 : 0);
        }

        public static bool get_RegBool(string name)
        {
            return get_RegBool(name, false);
        }
        public static bool get_RegBool(string name, bool _default)
        {
            return get_RegInt(name, _default ? 1 : 0) == 1;
        }
        public static int get_RegInt(string name)
        {
            return get_RegInt(name, 0);
        }
        /// <summary>
        /// Reads from the Plugin key. A missing value gives the default, and so does any failure,
        /// such as a value that Convert.ToInt32 cannot parse.
        /// </summary>
        public static int get_RegInt(string name, int _default)
        {
            try
            {
                using (RegistryKey key = _TMReg)
                {
                    return Convert.ToInt32(key.GetValue(name, _default));
                }
            }
            catch (Exception)
            {
                return _default;
            }
        }
        /// <summary>
        /// The passed key is disposed when the call ends, so the caller must not use it afterwards;
        /// every overload that takes a key does the same.
        /// </summary>
        public static int get_RegInt(string name, int _default, RegistryKey key)
        {
            try
            {
                using (key)
                {
                    return Convert.ToInt32(key.GetValue(name, _default));
                }
            }
            catch (Exception)
            {
                return _default;
            }
        }

        /// <summary>
        /// Write failures are ignored, so callers get no sign that a value was not stored.
        /// </summary>
        public static void set_RegInt(string name, int what)
        {
            try
            {
                using (RegistryKey key = _TMReg)
                {
                    key.SetValue(name, what);
                }
            }
            catch (Exception)
            { }
        }
        public static void set_RegInt(string name, int what, RegistryKey key)
        {
            try
            {
                using (key)
                {
                    key.SetValue(name, what);
                }
            }
            catch (Exception)
            { }
        }
        public static void set_RegString(string name, string what)
        {
            try
            {
                using (RegistryKey key = _TMReg)
                {
                    key.SetValue(name, what);
                }
            }
            catch (Exception)
            { }
        }
        public static void set_RegString(string name, string what, RegistryKey key)
        {
            try
            {
                using (key)
                {
                    key.SetValue(name, what);
                }
            }
            catch (Exception)
            { }
        }
        public static string get_RegString(string name)
        {
            return get_RegString(name, "");
        }
        /// <summary>
        /// A missing value in the per-user Plugin key makes GetValue return null, and ToString then
        /// throws. The catch then looks up the same name in the machine-wide key, so a name set
        /// only there is still found. If that also fails, the default is returned.
        /// </summary>
        public static string get_RegString(string name, string _default)
        {
            try
            {
                using (RegistryKey key = _TMReg)
                {
                    return key.GetValue(name).ToString();
                }
            }
            catch (Exception)
            {
                try
                {
                    using (RegistryKey key = _HKLMTMReg)
                    {
                        return key.GetValue(name, _default).ToString();                        
                    }
                }
                catch { }
                return _default;
            }
        }
        /// <summary>
        /// This overload has no fallback to the machine-wide key: a missing value gives the default
        /// straight from GetValue.
        /// </summary>
        public static string get_RegString(string name, string _default, RegistryKey key)
        {
            try
            {
                using (key)
                {
                    return key.GetValue(name, _default).ToString();                    
                }
            }
            catch (Exception)
            {
                return _default;
            }
        }
        /// <summary>
        /// Called at the top of each INI getter. It runs Create again whenever no load has
        /// succeeded yet, so a failing install lookup is retried and logged on each such call.
        /// </summary>
        private static void SanityCheck()
        {
            if (WasInitialized == false)
            {
                Create();
            }
        }
    }
}
