// Stand-in for the GarraVo client's install and COM server, which can't be had on these machines.
// Install writes the registry value that the add-in's Config.Cloud reads to find the client's
// folder (with tm.ini and tmOutlook.ini), and makes the interop's LoggerClass, UtilsClass and
// DialogsClass create the stand-ins of this folder. Under Mono, creating a [ComImport] class first
// looks its type up in ExtensibleClassFactory's private table of creation delegates; a delegate
// put there hands Mono the stand-in's IUnknown instead of asking ole32 for the native object.
using System;
using System.Collections;
using System.IO;
using System.Reflection;
using System.Runtime.InteropServices;
using Microsoft.Win32;

namespace GarraVoServer
{
    public static class Server
    {
        public static readonly Logger Logger = new Logger();
        public static readonly Utils Utils = new Utils();
        public static readonly Dialogs Dialogs = new Dialogs();

        /// <summary>The client's install folder, as the last Install set it.</summary>
        public static string InstallDir { get; private set; }

        /// <summary>The client's log file, in the install folder.</summary>
        public static string LogFile
        {
            get { return Path.Combine(InstallDir, "GarraVo.log"); }
        }

        /// <summary>
        /// Does the client's install: the "instdir" value under both registry paths that the
        /// add-in reads, pointing at installDir, and the COM objects above.
        /// </summary>
        public static void Install(string installDir)
        {
            InstallDir = Path.GetFullPath(installDir);
            foreach (string path in new[] { @"Software\GarraVo", @"Software\Wow6432Node\GarraVo" })
            {
                using (RegistryKey key = Registry.LocalMachine.CreateSubKey(path))
                {
                    key.SetValue("instdir", InstallDir);
                }
            }
            Register(typeof(GarraVo.LoggerClass), Logger);
            Register(typeof(GarraVo.UtilsClass), Utils);
            Register(typeof(GarraVo.DialogsClass), Dialogs);
        }

        private static void Register(Type comClass, object standIn)
        {
            FieldInfo field = typeof(ExtensibleClassFactory).GetField("hashtable", BindingFlags.NonPublic | BindingFlags.Static);
            if (field == null)
            {
                throw new PlatformNotSupportedException("Only Mono's COM class creation can be redirected to the stand-in");
            }
            Hashtable table = (Hashtable)field.GetValue(null);
            lock (table)
            {
                table[comClass] = new ObjectCreationDelegate(aggregator => Marshal.GetIUnknownForObject(standIn));
            }
        }

        /// <summary>Appends one line to the log file: level, module name and text.</summary>
        internal static void WriteLog(string level, string moduleName, string text)
        {
            File.AppendAllText(LogFile, level + "\t" + moduleName + "\t" + (text ?? "").Replace("\n", "\\n") + Environment.NewLine);
        }
    }
}
