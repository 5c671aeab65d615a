using System.Collections.Generic;
using System.Text;

namespace Belmeza.Utility
{
    public static partial class dw
    {
        /// <summary>
        /// The parts of s between the separators; text inside quote characters is one part (the
        /// quote characters are dropped).
        /// </summary>
        public static string[] splitString(string s, char separator, char quote)
        {
            var parts = new List<string>();
            var part = new StringBuilder();
            bool quoted = false;
            foreach (char c in s)
            {
                if (c == quote)
                    quoted = !quoted;
                else if (c == separator && !quoted)
                {
                    parts.Add(part.ToString());
                    part.Length = 0;
                }
                else
                    part.Append(c);
            }
            parts.Add(part.ToString());
            return parts.ToArray();
        }
    }
}
