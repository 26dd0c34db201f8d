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
            return new string(text.Where(ch => System.Xml.XmlConvert.IsXmlChar(ch)).ToArray());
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
            // Returns line number to character for every disallowed character in the text from the
            // last IsXmlFileValid call.
            _unvalidatedText.ToList().ForEach(ch =>
            {
                if (!System.Xml.XmlConvert.IsXmlChar(ch))
                {
                    invalidCharacters.Add(linenumber, ch);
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
