using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace TRANSLATE
{
    /// <summary>
    /// String translation from a language file of KEY=Text lines (UTF-8).
    /// </summary>
    public class Translate
    {
        private Dictionary<string, string> m_Strings = new Dictionary<string, string>();

        public Translate(string LanguageFile)
        {
            foreach (string Line in File.ReadAllLines(LanguageFile, Encoding.UTF8))
            {
                int Separator = Line.IndexOf('=');
                if (Separator > 0)
                    m_Strings[Line.Substring(0, Separator)] = Line.Substring(Separator + 1);
            }
        }

        /// <summary>
        /// Returns the translation of Text, or Text itself where the file has none.
        /// </summary>
        public string GetString(string Text)
        {
            string Translated;
            return m_Strings.TryGetValue(Text, out Translated) ? Translated : Text;
        }

        /// <summary>
        /// Returns the translation of Text formatted with Args.
        /// </summary>
        public string GetString(string Text, params object[] Args)
        {
            return string.Format(GetString(Text), Args);
        }
    }
}
