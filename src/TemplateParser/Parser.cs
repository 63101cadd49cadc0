/*
 * Reads the template file anew on every Parse call and swaps each ##key## for its value.
 */
using System;
using System.Collections;
using System.IO;

namespace TemplateParser
{
    /// <summary>Fills the ##key## placeholders of a template file with the values of a Hashtable.</summary>
    public class Parser
    {
        #region Members
        private string templatePath;
        private Hashtable values;
        #endregion

        #region Methods
        public Parser(string templatePath, Hashtable values)
        {
            this.templatePath = templatePath;
            this.values = values;
        }

        public string Parse()
        {
            string text = File.ReadAllText(templatePath);
            foreach (DictionaryEntry entry in values)
            {
                // Null values become empty text; a value that itself holds a ##key## is filled
                // only if that key comes later in the Hashtable's order.
                text = text.Replace("##" + entry.Key + "##", Convert.ToString(entry.Value));
            }
            return text;
        }
        #endregion
    }
}
