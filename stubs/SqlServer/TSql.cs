// Stand-in for Microsoft SQL Server: runs the T-SQL that the add-on sends on SQLite, rewriting only what
// SQLite says otherwise, and picks the TDS type of each result column from its values.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text.RegularExpressions;
using Mono.Data.Sqlite;

namespace SqlServer
{
    enum TypKolumny
    {
        Tekst,
        Calkowita,
        Dziesietna,
        Data
    }

    class TSql
    {
        public const string formatDaty = "yyyy-MM-dd HH:mm:ss.fff";
        private const RegexOptions opcje = RegexOptions.IgnoreCase | RegexOptions.Singleline;
        private static readonly Regex literal = new Regex("'(?:[^']|'')*'|--[^\n]*");
        private static readonly Regex jesli = new Regex(@"^\s*IF\s*\((.*)\)\s*BEGIN\b(.*)\bEND\s*$", opcje);
        private static readonly Regex top = new Regex(@"^\s*SELECT\s+TOP\s+(\d+)\b", opcje);
        private static readonly Regex data = new Regex(@"^\d{4}-\d\d-\d\d \d\d:\d\d:\d\d(\.\d+)?$");
        /// <summary>
        /// Every + outside literals and comments becomes ||, so + joins values as text even between
        /// numbers, unlike SQL Server, where it adds them.
        /// </summary>
        private static readonly string[,] zamiany =
        {
            { @"\[dbo\]\.", "" },
            { @"\+", "||" },
            { @"\bisnull\s*\(", "ifnull(" },
            { @"\bgetdate\s*\(\s*\)", "strftime('%Y-%m-%d %H:%M:%f', 'now', 'localtime')" },
            // WF-MAG counts days: cast(n as datetime) is 1900-01-01 plus n days
            { @"\bcast\s*\(([^()]*)\s+as\s+datetime\s*\)", "datetime('1900-01-01', ($1) || ' days')" },
            { @"\bint\s+identity(\s*\(\s*\d+\s*,\s*\d+\s*\))?(\s+primary\s+key)?", "integer primary key autoincrement" },
            { @"\b\w*char\s*\(\s*max\s*\)", "text" },
            { @"\bINFORMATION_SCHEMA\.TABLES\b", "(select 'dbo' as TABLE_SCHEMA, name as TABLE_NAME from sqlite_master where type = 'table')" }
        };

        private readonly SqliteConnection polaczenie;

        public TSql(string plik)
        {
            polaczenie = new SqliteConnection("Data Source=" + plik);
            polaczenie.Open();
        }

        /// <summary>
        /// Loads a file of statements (the tables, the data).
        /// </summary>
        public void Wczytaj(string sql)
        {
            using (SqliteCommand cmd = new SqliteCommand(Przepisz(sql), polaczenie))
                cmd.ExecuteNonQuery();
        }

        /// <summary>
        /// Runs one statement, or IF (condition) BEGIN statement END; hands each result set on and
        /// returns the rows affected (-1 where none).
        /// </summary>
        public long Wykonaj(string sql, List<SqliteParameter> parametry, Action<string[], List<object[]>> zbiorWynikow)
        {
            // All client threads share one SQLite connection and wait for this lock, so statements
            // run one at a time, unlike SQL Server.
            lock (polaczenie)
            {
                Match m = jesli.Match(sql);
                if (m.Success)
                {
                    using (SqliteCommand cmd = Polecenie("select case when (" + m.Groups[1].Value + ") then 1 else 0 end", parametry))
                        if (Convert.ToInt64(cmd.ExecuteScalar()) == 0)
                            return -1;
                    sql = m.Groups[2].Value;
                }
                using (SqliteCommand cmd = Polecenie(sql, parametry))
                using (SqliteDataReader r = cmd.ExecuteReader())
                {
                    do
                    {
                        if (r.FieldCount == 0)
                            continue;
                        string[] nazwy = new string[r.FieldCount];
                        for (int k = 0; k < nazwy.Length; k++)
                            nazwy[k] = r.GetName(k);
                        List<object[]> wiersze = new List<object[]>();
                        while (r.Read())
                        {
                            object[] wiersz = new object[nazwy.Length];
                            r.GetValues(wiersz);
                            wiersze.Add(wiersz);
                        }
                        zbiorWynikow(nazwy, wiersze);
                    } while (r.NextResult());
                    return r.RecordsAffected;
                }
            }
        }

        private SqliteCommand Polecenie(string sql, List<SqliteParameter> parametry)
        {
            SqliteCommand cmd = new SqliteCommand(Przepisz(sql), polaczenie);
            foreach (SqliteParameter p in parametry)
                cmd.Parameters.Add(new SqliteParameter(p.ParameterName, p.Value));
            return cmd;
        }

        /// <summary>
        /// T-SQL to SQLite; string literals and comments stay as they are.
        /// </summary>
        private static string Przepisz(string sql)
        {
            List<string> literaly = new List<string>();
            string t = literal.Replace(sql, m =>
            {
                literaly.Add(m.Value);
                return "\u0001" + (literaly.Count - 1) + "\u0001";
            });
            Match mTop = top.Match(t);
            // TOP is rewritten only at the very start of the statement; a TOP in a subquery
            // reaches SQLite unchanged.
            if (mTop.Success)
                t = "select" + t.Substring(mTop.Length) + " limit " + mTop.Groups[1].Value;
            for (int i = 0; i < zamiany.GetLength(0); i++)
                t = Regex.Replace(t, zamiany[i, 0], zamiany[i, 1], opcje);
            return Regex.Replace(t, "\u0001(\\d+)\u0001", m => literaly[int.Parse(m.Groups[1].Value)]);
        }

        #region Typy
        /// <summary>
        /// A column is integer, decimal or datetime when all its values are; mixed numbers are decimal,
        /// the rest text. For decimals, the largest scale of the values.
        /// </summary>
        public static TypKolumny[] Typy(int kolumny, List<object[]> wiersze, out int[] skala)
        {
            TypKolumny[] typy = new TypKolumny[kolumny];
            skala = new int[kolumny];
            for (int k = 0; k < kolumny; k++)
            {
                TypKolumny? typ = null;
                foreach (object[] wiersz in wiersze)
                {
                    object v = wiersz[k];
                    if (v == null || v is DBNull)
                        continue;
                    TypKolumny t = Typ(v);
                    if (t == TypKolumny.Dziesietna)
                        skala[k] = Math.Max(skala[k], (decimal.GetBits(Convert.ToDecimal(v))[3] >> 16) & 0xFF);
                    if (typ == null || typ == t)
                        typ = t;
                    else if (Liczba(typ.Value) && Liczba(t))
                        typ = TypKolumny.Dziesietna;
                    else
                        typ = TypKolumny.Tekst;
                }
                typy[k] = typ ?? TypKolumny.Tekst;
            }
            return typy;
        }

        private static TypKolumny Typ(object v)
        {
            if (v is long || v is int)
                return TypKolumny.Calkowita;
            if (v is double || v is decimal)
                return TypKolumny.Dziesietna;
            // Text of the form yyyy-MM-dd HH:mm:ss counts as a date, so a text column holding only
            // such values goes out as datetime, unlike SQL Server.
            if (v is DateTime || v is string && data.IsMatch((string)v))
                return TypKolumny.Data;
            return TypKolumny.Tekst;
        }

        private static bool Liczba(TypKolumny t)
        {
            return t == TypKolumny.Calkowita || t == TypKolumny.Dziesietna;
        }

        public static DateTime Data(object v)
        {
            return v is DateTime ? (DateTime)v : DateTime.Parse((string)v, CultureInfo.InvariantCulture);
        }

        public static string Tekst(object v)
        {
            return v is DateTime ? ((DateTime)v).ToString(formatDaty) : Convert.ToString(v, CultureInfo.InvariantCulture);
        }
        #endregion
    }
}
