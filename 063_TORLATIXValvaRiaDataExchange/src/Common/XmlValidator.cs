using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;

namespace TORLATIX.ValvaRia.DataExchange.Common
{
    public class XmlValidator
    {
        /// <summary>
        /// Reads the whole file and keeps its text for GetValidText and GetInvalidCharacters, so
        /// call this first.
        /// </summary>
        public bool IsXmlFileValid(string path)
        {
            _unvalidatedText = System.IO.File.ReadAllText(path);
            return IsValidXmlString(_unvalidatedText);
        }
        public string GetValidText()
        {
            return RemoveInvalidXmlChars(_unvalidatedText);
        }
        private string _unvalidatedText;

        private string RemoveInvalidXmlChars(string text)
        {
            // Drops each disallowed character and keeps the rest in order.
            return new string(text.Where((ch, i) => IsXmlCharAt(text, i)).ToArray());
        }

        // A character outside the basic plane is allowed: both halves of its surrogate pair are kept.
        private static bool IsXmlCharAt(string text, int i)
        {
            return System.Xml.XmlConvert.IsXmlChar(text[i]) || char.IsSurrogatePair(text, i) || (i > 0 && char.IsSurrogatePair(text, i - 1));
        }

        private bool IsValidXmlString(string text)
        {
            try
            {
                System.Xml.XmlConvert.VerifyXmlChars(text);
                return true;
            }
            catch
            {
                return false;
            }
        }

        public Dictionary<int, char> GetInvalidCharacters()
        {
            Dictionary<int, char> invalidCharacters = new Dictionary<int, char>();
            // Lines are counted from 1, and only '\n' starts a new line.
            int linenumber = 1;
            // Returns line number to character for the first disallowed character on each line in the
            // text from the last IsXmlFileValid call. The two halves of a surrogate pair are allowed.
            _unvalidatedText.Select((ch, i) => new { ch, i }).ToList().ForEach(x =>
            {
                var ch = x.ch;
                if (!IsXmlCharAt(_unvalidatedText, x.i))
                {
                    if (!invalidCharacters.ContainsKey(linenumber)) invalidCharacters.Add(linenumber, ch);
                }
                else
                {
                    if (ch.Equals('\n')) linenumber++;
                }
            });

            return invalidCharacters;
        }

    }
}
