/*
 * Builds a static translation table from a slash-separated text file and uses it to show interface
 * strings in the language set in Baby.language. Load must run first: it fills the shared Hashtable
 * with entries keyed "word_language", where the word is the first-column text. _X translates one
 * string, and _L rewrites every known word inside an HTML fragment. Both use _F for capitalization
 * and _T for traditional Chinese conversion.
 */
using System;
using System.IO;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;

namespace FlowStudio
{
    public static class XDictionary
    {
        static string filename = Application.StartupPath + "/enviroment/dictionary.txt";
        /// <summary>
        /// Maps "word_language" to escaped text; only Load adds entries, and for a duplicate key
        /// the first value stays.
        /// </summary>
        static Hashtable hash = new Hashtable();

        public static void Load()
        {
            if (File.Exists(filename) == false)
            {
                return;
            }

            List<string> keys = new List<string>();
            List<string> vals = new List<string>();

            // Decoded with Baby.coder. The first line that is not blank, not a "--" comment and
            // not a bracket or brace becomes the language list, so "chinese/english" gives
            // keys[0]="chinese" and keys[1]="english".
            string[] lines = File.ReadAllLines(filename, Baby.coder);
            int row = 0;
            int col = 0;
            string last_line = "";

            foreach (string str in lines)
            {
                string line = str.Trim();
                if (line.StartsWith("--"))
                {
                    continue;
                }
                
                // A blank line resets col, and it also clears vals and row when it ends a vertical
                // "/" group.
                if (line.Length < 1)	// end
                {
                    col = 0;
                    if (last_line.StartsWith("/"))
                    {
                        vals.Clear();
                        row = 0;
                    }
                    continue;
                }

                last_line = line;
                // Inside braces each line is one word and each "{ }" pair is one language row: "{"
                // restarts the column and "}" moves to the next row.
                if (line == "[" || line == "]")
                {
                    vals.Clear();
                    row = 0;
                    continue;
                }
                else if (line == "{")	// value
                {
                    col = 0;
                    continue;
                }
                else if (line == "}")
                {
                    row++;
                    continue;
                }

                string[] buffer = line.Split(new char[] { '/' }, StringSplitOptions.RemoveEmptyEntries);

                if (keys.Count == 0)
                {
                    foreach (string key in buffer)
                    {
                        keys.Add(key);
                    }
                    continue;
                }

                // A line with one part per language is a full row: with keys chinese/english,
                // "A/b" stores A_chinese=A and A_english=b. buffer[0] is escaped at i=0, so every
                // key uses the escaped word.
                if (buffer.Length >= keys.Count)
                {
                    for (int i = 0; i < buffer.Length && i < keys.Count; i++)
                    {
                        if (buffer[i].Length == 0)
                        {
                            continue;
                        }
                        buffer[i] = buffer[i].Replace("<", "&lt;").Replace(">", "&gt;").Replace("\"", "&#34;");
                        if (hash[buffer[0] + "_" + keys[i]] == null)
                        {
                            hash.Add(buffer[0] + "_" + keys[i], buffer[i]);
                        }
                    }
                    col = 0;
                    row = 0;
                    continue;
                }

                // In a vertical list the first "/" line names the word and fills row 0, and each
                // later line fills the next language, so "/A" then "/b" stores A_chinese=A and
                // A_english=b.
                if (line.StartsWith("/"))
                {
                    line = line.Replace("/", "");
                    line = line.Replace("<", "&lt;").Replace(">", "&gt;").Replace("\"", "&#34;");
                    if (vals.Count == 0)
                    {
                        vals.Add(line);
                    }
                    if (hash[vals[0] + "_" + keys[row]] == null)
                    {
                        hash.Add(vals[0] + "_" + keys[row], line);
                    }
                    row++;
                    continue;
                }

                // In a braces block, row 0 also records each word in vals, and in later rows the
                // col-th line pairs with the col-th word of row 0.
                line = line.Replace("/", "");
                line = line.Replace("<", "&lt;").Replace(">", "&gt;").Replace("\"", "&#34;");
                if (row == 0)
                {
                    vals.Add(line);
                }
                if (hash[vals[col] + "_" + keys[row]] == null)
                {
                    hash.Add(vals[col] + "_" + keys[row], line);
                }

                col++;
            }
        }

        /// <summary>
        /// Falls back to s when the current language has no entry. With english_tail, chinese,
        /// korean and japanese get the English form appended, e.g. A with A_english=save gives
        /// A(Save). Latin-script languages are capitalized, and traditional converts the original s
        /// rather than the looked-up text.
        /// </summary>
        public static string _X(string s, bool english_tail)
        {
            string vs = s;
            if (hash[s + "_" + Baby.language] != null)
            {
                vs = (string)hash[s + "_" + Baby.language];
            }

            string e_tail = "";
            if (english_tail && hash[s + "_english"] != null)
            {
                e_tail = "(" + _F((string)hash[s + "_english"]) + ")";
            }

            if (Baby.language == "chinese")
            {
                return vs + e_tail;
            }
            else if (Baby.language == "english")
            {
                return _F(vs);
            }
            else if (Baby.language == "french")
            {
                return _F(vs);
            }
            else if (Baby.language == "german")
            {
                return _F(vs);
            }
            else if (Baby.language == "korean")
            {
                return vs + e_tail;
            }
            else if (Baby.language == "japanese")
            {
                return vs + e_tail;
            }
            else if (Baby.language == "spanish")
            {
                return _F(vs);
            }
            else if (Baby.language == "traditional")
            {
                return _T(s) + e_tail;
            }

            return vs;
        }

        /// <summary>
        /// Uppercases the first character, so save becomes Save; strings shorter than two
        /// characters come back unchanged.
        /// </summary>
        public static string _F(string str)
        {
            if (str.Length < 2)
            {
                return str;
            }
            return str.Substring(0, 1).ToUpper() + str.Substring(1);
        }

        static string _T(string s)
        {
            return Microsoft.VisualBasic.Strings.StrConv(s,
                Microsoft.VisualBasic.VbStrConv.TraditionalChinese, 0);
        }

        /// <summary>
        /// Handles only keys ending in _chinese. Words with no english entry are left as they are,
        /// and outside traditional, words with no entry in the current language are skipped.
        /// </summary>
        public static string _L(string buf)
        {
            foreach (DictionaryEntry de in hash)
            {
                string str = (string)de.Key;
                if (str.EndsWith("_chinese"))
                {
                    str = str.Replace("_chinese", "");

                    string s = "";
                    if (Baby.language == "traditional")
                    {
                        s = _T(str);
                    }
                    else
                    {
                        if (hash[str + "_" + Baby.language] == null)
                        {
                            continue;
                        }

                        s = (string)hash[str + "_" + Baby.language];
                        s = _F(s);
                    }

                    if (hash[str + "_english"] != null)
                    {
                        string en = (string)hash[str + "_english"];

                        // The option label with its English tail must be written before the
                        // general >word< replacement below, which would otherwise rewrite the
                        // option text without the tail.
                        if (Baby.language == "chinese")
                        {
                            buf = buf.Replace(">" + str + "</option>",
                                ">" + s + "(" + _F(en) + ")</option>");
                        }
                        if (Baby.language == "korean")
                        {
                            buf = buf.Replace(">" + str + "</option>",
                                ">" + s + "(" + _F(en) + ")</option>");
                        }
                        if (Baby.language == "japanese")
                        {
                            buf = buf.Replace(">" + str + "</option>",
                                ">" + s + "(" + _F(en) + ")</option>");
                        }
                        if (Baby.language == "traditional")
                        {
                            buf = buf.Replace(">" + str + "</option>",
                                ">" + s + "(" + _F(en) + ")</option>");
                        }
                        buf = buf.Replace(">" + str + "<", ">" + s + "<");
                        buf = buf.Replace("\"" + str + "\"", "\"" + s + "\"");
                    }
                }
            }

            return buf;
        }
    }
}
