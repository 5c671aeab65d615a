// Replacement of the OLE DB provider over Npgsql (PostgreSQL stands in for SQL Server):
// rewrites the T-SQL text as the code wrote it into PostgreSQL, only for the forms the code uses
// and PostgreSQL lacks. Everything else passes unchanged.
using System.Collections.Generic;
using System.Text;
using System.Text.RegularExpressions;

namespace System.Data.OleDb
{
    /// <summary>
    /// Turns one command text into the PostgreSQL statements that run it. The steps work on the text
    /// with its string literals, quoted names and comments masked, so nothing inside them is touched.
    /// </summary>
    internal sealed class cTSqlRewriter
    {
        #region Fields
        // Masks: \u0001n\u0001 stands for the n-th masked literal, \u0002k\u0002 for the k-th ? marker.
        private const char cLiteral = '\u0001';
        private const char cMarker = '\u0002';
        private static readonly Regex rxMarker = new Regex("\u0002(\\d+)\u0002");
        private static readonly Regex rxLiteral = new Regex("\u0001(\\d+)\u0001");

        private readonly List<string> _literals = new List<string>();
        #endregion

        #region Result
        /// <summary>The statements that give the result (reader, scalar, row count), PostgreSQL text with @p1, @p2 ... for the parameters.</summary>
        internal string text { get; private set; } = "";

        /// <summary>
        /// The <c>SELECT ? = expr ...</c> statements of the batch: the parameter index that receives the
        /// value and the statement that gives it. They run before <see cref="text"/>.
        /// </summary>
        internal List<KeyValuePair<int, string>> outputSteps { get; } = new List<KeyValuePair<int, string>>();

        /// <summary>
        /// A result column's name in the case the SQL text wrote it (PostgreSQL folds unquoted names
        /// to lower case, SQL Server keeps them): <c>objecttype</c> -> <c>objectType</c> when the text has
        /// that word; otherwise the name as PostgreSQL gave it.
        /// </summary>
        internal static string nameAsWritten(string sql, string name)
        {
            Match m = Regex.Match(sql ?? "", "(?<![\\w@])" + Regex.Escape(name) + "(?!\\w)", RegexOptions.IgnoreCase);
            return m.Success ? m.Value : name;
        }

        /// <summary>Name of the Npgsql parameter of the OLE DB parameter with that index.</summary>
        internal static string parameterName(int index)
        {
            return "p" + (index + 1);
        }
        #endregion

        #region Rewrite
        /// <summary>CommandType.Text: rewrites the T-SQL batch.</summary>
        internal static cTSqlRewriter rewrite(string sql)
        {
            cTSqlRewriter r = new cTSqlRewriter();
            string s = r.mask(sql ?? "");
            s = numberMarkers(s);
            s = declareVariables(s);
            StringBuilder main = new StringBuilder();
            foreach (string statement in s.Split(';'))
            {
                if (statement.Trim().Length == 0)
                    continue;
                string st = convert(isNull(top(statement)));
                Match output = Regex.Match(st, "^\\s*SELECT\\s+\u0002(\\d+)\u0002\\s*=\\s*", RegexOptions.IgnoreCase);
                if (output.Success)
                {
                    // SELECT ? = expr FROM ...  ->  SELECT expr FROM ..., its value goes to parameter ?.
                    string select = "SELECT " + st.Substring(output.Length);
                    r.outputSteps.Add(new KeyValuePair<int, string>(int.Parse(output.Groups[1].Value), r.unmask(select)));
                }
                else
                {
                    if (main.Length > 0)
                        main.Append(';');
                    main.Append(st);
                }
            }
            r.text = r.unmask(main.ToString());
            return r;
        }

        /// <summary>
        /// CommandType.StoredProcedure: the schema defines a function for each procedure, called with
        /// the input parameters in their order: <c>name</c> -> <c>SELECT * FROM name(@p1, @p2, ...)</c>.
        /// </summary>
        internal static string procedureCall(string name, IList<int> inputIndexes)
        {
            List<string> args = new List<string>();
            foreach (int index in inputIndexes)
                args.Add("@" + parameterName(index));
            return "SELECT * FROM " + name.Trim() + "(" + string.Join(", ", args) + ")";
        }
        #endregion

        #region Steps
        /// <summary>
        /// Step 1: masks string literals ('...' with '' inside), quoted names ("...") and comments
        /// (-- and /* */), so that a ? or a keyword inside them is left alone.
        /// </summary>
        private string mask(string sql)
        {
            return Regex.Replace(sql, @"'(?:[^']|'')*'|""[^""]*""|--[^\r\n]*|/\*.*?\*/", m =>
            {
                _literals.Add(m.Value);
                return cLiteral.ToString() + (_literals.Count - 1) + cLiteral;
            }, RegexOptions.Singleline);
        }

        /// <summary>Last step: puts the masked texts back and turns the markers into the Npgsql parameters @p1, @p2 ...</summary>
        private string unmask(string s)
        {
            s = rxMarker.Replace(s, m => "@" + parameterName(int.Parse(m.Groups[1].Value)));
            return rxLiteral.Replace(s, m => _literals[int.Parse(m.Groups[1].Value)]);
        }

        /// <summary>Step 2: numbers the ? markers in order of appearance (the k-th binds the k-th parameter).</summary>
        private static string numberMarkers(string s)
        {
            int k = 0;
            return Regex.Replace(s, "\\?", m => cMarker.ToString() + (k++) + cMarker);
        }

        /// <summary>
        /// Step 3: <c>DECLARE @v type = ?</c> is dropped, and every later @v stands for that ? marker's
        /// parameter (the code declares a variable to use one parameter more than once).
        /// </summary>
        private static string declareVariables(string s)
        {
            Regex rxDeclare = new Regex("\\bDECLARE\\s+@(\\w+)\\s+\\w+(?:\\s*\\(\\s*\\w+\\s*\\))?\\s*=\\s*\u0002(\\d+)\u0002\\s*;?", RegexOptions.IgnoreCase);
            Dictionary<string, string> variables = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
            s = rxDeclare.Replace(s, m =>
            {
                variables[m.Groups[1].Value] = m.Groups[2].Value;
                return "";
            });
            foreach (KeyValuePair<string, string> v in variables)
                s = Regex.Replace(s, "@" + v.Key + "\\b", cMarker + v.Value + cMarker, RegexOptions.IgnoreCase);
            return s;
        }

        /// <summary>Step 4: <c>SELECT TOP n ...</c> -> <c>SELECT ... LIMIT n</c> (at the start of a statement).</summary>
        private static string top(string statement)
        {
            Match m = Regex.Match(statement, "^(\\s*SELECT\\s+)TOP\\s*\\(?\\s*(\\d+)\\s*\\)?\\s+", RegexOptions.IgnoreCase);
            if (!m.Success)
                return statement;
            return m.Groups[1].Value + statement.Substring(m.Length).TrimEnd() + " LIMIT " + m.Groups[2].Value;
        }

        /// <summary>Step 5: <c>ISNULL(</c> -> <c>COALESCE(</c>.</summary>
        private static string isNull(string statement)
        {
            return Regex.Replace(statement, "\\bISNULL(\\s*\\()", "COALESCE$1", RegexOptions.IgnoreCase);
        }

        /// <summary>
        /// Step 6: <c>CONVERT(type, x[, style])</c> -> <c>CAST(x AS type)</c>, the character types
        /// (nvarchar, varchar, nchar, char with any length) becoming text; the style is dropped.
        /// Inner CONVERTs are rewritten first.
        /// </summary>
        private static string convert(string statement)
        {
            Regex rxConvert = new Regex("\\bCONVERT\\s*\\(", RegexOptions.IgnoreCase | RegexOptions.RightToLeft);
            Match m;
            while ((m = rxConvert.Match(statement)).Success)
            {
                // Arguments: split at the commas outside parentheses up to the closing parenthesis.
                List<string> args = new List<string>();
                int depth = 0, start = m.Index + m.Length, i = start;
                for (; i < statement.Length; i++)
                {
                    char c = statement[i];
                    if (c == '(')
                        depth++;
                    else if (c == ')' && depth-- == 0)
                        break;
                    else if (c == ',' && depth == 0)
                    {
                        args.Add(statement.Substring(start, i - start));
                        start = i + 1;
                    }
                }
                args.Add(statement.Substring(start, i - start));
                string type = args[0].Trim();
                if (Regex.IsMatch(type, "^n?(var)?char\\b", RegexOptions.IgnoreCase))
                    type = "text";
                string cast = "CAST(" + args[1].Trim() + " AS " + type + ")";
                statement = statement.Substring(0, m.Index) + cast + statement.Substring(Math.Min(i + 1, statement.Length));
            }
            return statement;
        }
        #endregion
    }
}
