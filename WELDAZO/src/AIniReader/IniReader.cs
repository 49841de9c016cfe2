using System.Collections.Generic;
using System.IO;
using System.Text;
using System;

namespace AIniReader
{
    /// <summary>
    /// Получает строку реадера: номер строки (0 - ошибка чтения) и текст
    /// </summary>
    public delegate void OnDump(int line, string text);

    /// <summary>
    /// Класс чтения INI файлов 
    /// </summary>
    public class IniReader:IDisposable
    {
        /// <summary>
        /// Читать и искать секции и ключи с учетом регистра или без
        /// </summary>
        public readonly bool IsCaseSensitive;

        #region Events

        /// <summary>
        /// Событие для получения записей
        /// </summary>
        public event OnDump Dump
        {
            // Synchronized locks on this instance, so concurrent add and remove calls cannot lose
            // a handler from the combined delegate.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add
            {
                dumpEvent += value;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove
            {
                dumpEvent -= value;
            }
        }

        #endregion

        #region Fields
        private bool _disposed = false;

        /// <summary>
        /// Combined handler list behind Dump; null means no subscriber, and ToDump and ReadFile
        /// check for that before calling it.
        /// </summary>
        private OnDump dumpEvent;
        /// <summary>
        /// Карта для записей
        /// </summary>
        private SortedDictionary<string /*section*/, SortedDictionary<string /*element*/, string /*value*/>> map =
            new SortedDictionary<string, SortedDictionary<string, string>>();

        #endregion

        #region Properties

        public IniReader()
        {
            IsCaseSensitive = true;
        }

        /// <summary>
        /// When isCaseSensitive is false, both stored and looked-up names are trimmed and
        /// upper-cased, so "[Main] a=1" is found as ("main", " A ").
        /// </summary>
        public IniReader(bool isCaseSensitive)
        {
            this.IsCaseSensitive = isCaseSensitive;
        }


        /// <summary>
        /// Определяет пустой ли реадер
        /// </summary>
        public bool IsEmpty
        {
            get
            {
                // Only sections are counted, but AddValue creates each section together with its
                // first key, so a section never exists empty and this is true exactly when no key
                // is stored.
                return map.Count <= 0;
            }
        }

        #endregion
        
        #region Public Methods
        /// <summary>
        /// Очищает реадер
        /// </summary>
        public void Clear()
        {
            map.Clear();
        }

        /// <summary>
        /// Выводит реадер
        /// </summary>
        /// <returns>кол-во строк</returns>
        public int ToDump()
        {
            int lines = 1;
            if (this.dumpEvent == null)
            {
                // With no subscriber nothing is sent and 0 is returned, even when the map is not
                // empty.
                return 0;
            }

            SortedDictionary<string, string> element;
            // Sections, and the keys inside each, come out in sorted order; in case-insensitive
            // mode they appear upper-cased, as stored.
            foreach (KeyValuePair<string, SortedDictionary<string, string>> sectionPair in map)
            {
                element = sectionPair.Value;
                if (dumpEvent != null)
                {
                    dumpEvent(lines++, "[" + sectionPair.Key + "]");
                }

                foreach (KeyValuePair<string, string> valuePair in element)
                {
                    if (dumpEvent != null)
                    {
                        dumpEvent(lines++, valuePair.Key + "=" + valuePair.Value);
                    }
                }
            }
            return lines;
        }

        #region Get
        public string this[string section, string name]
        {
            get
            {
                return TryGetValue(section, name);
            }
        }

        public string this[string section, string name, string defvalue]
        {
            get
            {
                return this.TryGetValue(section, name, defvalue);
            }
        }

        /// <summary>
        /// Returns false without storing when either name is null, empty or only whitespace.
        /// </summary>
        private bool AddValue(string section, string name, string value)
        {
            if (string.IsNullOrEmpty(section) || string.IsNullOrEmpty(name))
            {
                return false;
            }

            // A null value is stored as an empty string, so a lookup never returns null for a key
            // that is present.
            value = value ?? "";

            if (!IsCaseSensitive)
            {
                section = section.Trim().ToUpper();
                name = name.Trim().ToUpper();
            }
            else
            {
                section = section.Trim();
                name = name.Trim();
            }

            if (string.IsNullOrEmpty(section) || string.IsNullOrEmpty(name))
            {
                return false;
            }

            SortedDictionary<string, string> sectionItem;
            // A new section is created with its first key already in it, which keeps every stored
            // section non-empty.
            if (!map.TryGetValue(section, out sectionItem))
            {
                sectionItem = new SortedDictionary<string, string>();
                sectionItem[name] = value;
                map[section] = sectionItem;
            }
            else
            {
                string element;
                // When the key already exists the later value wins: "a=1" then "a=2" in one
                // section yields "2".
                if (sectionItem.TryGetValue(name, out element))
                {
                    sectionItem.Remove(name);
                }
                sectionItem[name] = value;
            }
            return true;
        }

        public string TryGetValue(string section, string name)
        {
            return TryGetValue(section, name, "");
        }

        /// <summary>
        /// Returns defaultValue when the section or the key is missing, but an empty string when
        /// either requested name is null, empty or only whitespace.
        /// </summary>
        public string TryGetValue(string section, string name, string defaultValue)
        {
            if (string.IsNullOrEmpty(section) || string.IsNullOrEmpty(name))
            {
                return "";
            }

            if (IsCaseSensitive)
            {
                section = section.Trim();
                name = name.Trim();
            }
            else
            {
                section = section.Trim().ToUpper();
                name = name.Trim().ToUpper();
            }

            if (string.IsNullOrEmpty(section) || string.IsNullOrEmpty(name))
            {
                return "";
            }

            SortedDictionary<string, string> sectionItem;
            if (!map.TryGetValue(section, out sectionItem))
            {
                return defaultValue;
            }

            string element;
            if (sectionItem.TryGetValue(name, out element))
            {
                return element;
            }
            return defaultValue;
        }
        #endregion
        /// <summary>
        /// Читает файл инишника
        /// </summary>
        /// <param name="fileName">Имя файла</param>
        /// <param name="toAdd">true - дополнить, false - перечитать целиком</param>
        public void ReadFile(string fileName, bool toAdd)
        {
            FileStream fs = null;
            try
            {
                // In replace mode the map is swapped out before the file is opened, so a file that
                // cannot be read leaves the reader empty. In add mode the entries merge into the
                // existing sections.
                if (!toAdd) {
                    map = new SortedDictionary<string, SortedDictionary<string, string>>();
                }

                // Stays null until the first header, so key lines above any [section] are rejected
                // by AddValue and dropped.
                string sectionName = null;
                fs = File.OpenRead(fileName);
                
                byte[] buffer = new byte[fs.Length];
                ReadToEnd(fs, buffer);

                string text;
                // Only a UTF-16 little-endian byte order mark is detected; everything else, UTF-8
                // included, is decoded with the system code page. The mark itself is skipped.
                if (buffer.Length >= 2 && buffer[0] == 0xff && buffer[1] == 0xfe) {
                    text = Encoding.Unicode.GetString(buffer, 2, buffer.Length - 2);
                } else {
                    text = Encoding.Default.GetString(buffer);
                }
                // Splitting on CR and LF separately turns each CRLF into an extra empty entry,
                // which the blank-line check below skips.
                string[] lines = text.Split("\r\n".ToCharArray());
                
                int indx = 0;
                StringBuilder buff = new StringBuilder();
                for (int i = 0, length = lines.Length; i < length; i++)
                {
                    buff.Length = 0;
                    buff.Append((lines[i] ?? "").Trim());
                    // Blank lines and lines whose first non-space character is ';' are skipped.
                    if (buff.Length == 0 || buff[0] == ';')
                    {
                        continue;
                    }

                    if (buff[0] == '[' && buff[buff.Length - 1] == ']')
                    {
                        // A bare "[]" has no name, so the previous section stays current.
                        if (buff.Length > 2)
                        {
                            sectionName = buff.ToString(1, buff.Length - 2);
                        }
                    }
                    else
                    {
                        indx = buff.ToString().IndexOf('=');
                        // indx > 0 drops lines with no '=' and lines that start with '=', which
                        // would have an empty key. Only the first '=' splits, so "a=b=c" stores
                        // key a with value "b=c".
                        if (indx > 0)
                        {
                            string name = "";
                            string value = "";
                            // A trailing '=', as in "a=", stores an empty value. The value is not
                            // trimmed, so "a = 1" stores key "a" (trimmed in AddValue) with value
                            // " 1".
                            if (indx >= buff.Length - 1)
                            {
                                name = buff.ToString(0, indx);
                            }
                            else
                            {
                                name = buff.ToString(0, indx);
                                value = buff.ToString(indx + 1, buff.Length - (indx + 1));
                            }
                            AddValue(sectionName, name, value);
                        }
                    }
                }
            }
            catch (Exception e)
            {
                if (dumpEvent != null) {
                    dumpEvent(0, e.ToString());
                }
            }
            finally
            {
                if (fs != null) {
                    fs.Close();
                }
            }
        }

        /// <summary>
        /// Fills the caller's buffer, which is sized to the stream length, with a single Read call.
        /// </summary>
        private static void ReadToEnd(FileStream stream, byte[] buffer)
        {
            int bytesRead = 0;
            // Read takes an int count, so a stream longer than Int32.MaxValue raises an exception
            // instead, which ReadFile reports through Dump.
            if (stream.Length <= Int32.MaxValue)
            {
                bytesRead += stream.Read(buffer, 0, Convert.ToInt32(stream.Length));
            }
            else
            {
                throw new Exception("WELDAZO Does not support file larger then 4 GB");
            }
        }

        #endregion

        public void Dispose()
        {
            // The flag makes every Dispose call after the first do nothing.
            if (!_disposed)
            {
                _disposed = true;
                Clear();
            }
        }
    }
}
