// Stand-in for Microsoft SQL Server with WF-MAG's database: answers as much TDS 7.4 as SqlClient needs
// on 127.0.0.1 (no encryption, any login) and runs the statements on SQLite (TSql.cs).
// Start: mono SqlServer.exe PORT DATABASE-FILE [SQL-FILE...]; the SQL files are loaded into a new database file.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using Mono.Data.Sqlite;

namespace SqlServer
{
    class Program
    {
        static void Main(string[] args)
        {
            bool nowa = !File.Exists(args[1]);
            TSql baza = new TSql(args[1]);
            if (nowa)
                for (int i = 2; i < args.Length; i++)
                    baza.Wczytaj(File.ReadAllText(args[i]));

            TcpListener listener = new TcpListener(IPAddress.Loopback, int.Parse(args[0]));
            listener.Start();
            Console.WriteLine("Listening on 127.0.0.1:" + args[0]);
            while (true)
            {
                TcpClient klient = listener.AcceptTcpClient();
                new Thread(() => new Tds(baza).Obsluz(klient)) { IsBackground = true }.Start();
            }
        }
    }

    /// <summary>
    /// One client connection: reads TDS messages and answers them with token streams.
    /// </summary>
    class Tds
    {
        private static readonly byte[] collation = { 0x15, 0x04, 0xD0, 0x00, 0x00 }; // Polish_CI_AS
        private static readonly DateTime dzienZero = new DateTime(1900, 1, 1);
        private readonly TSql baza;
        private readonly BinaryWriter w = new BinaryWriter(new MemoryStream(), Encoding.Unicode);

        public Tds(TSql baza)
        {
            this.baza = baza;
        }

        public void Obsluz(TcpClient klient)
        {
            using (klient)
            using (NetworkStream s = klient.GetStream())
            {
                byte typ;
                byte[] dane;
                while ((dane = Czytaj(s, out typ)) != null)
                {
                    w.BaseStream.SetLength(0);
                    switch (typ)
                    {
                        case 0x12: Prelogin(); break;
                        // LOGIN7 is answered with a collation ENVCHANGE and LOGINACK without
                        // reading the packet, unlike SQL Server, which checks it and also reports
                        // the database and packet size.
                        case 0x10: Login(); break;
                        case 0x01: Wykonaj(dane, false); break;
                        case 0x03: Wykonaj(dane, true); break;
                        case 0x06: Done(0x20, 0); break; // ATTENTION
                        // Other message types, such as transaction manager requests, close the
                        // connection here, where SQL Server answers them.
                        default: return;
                    }
                    Wyslij(s, ((MemoryStream)w.BaseStream).ToArray());
                }
            }
        }

        #region Pakiety
        private static byte[] Czytaj(Stream s, out byte typ)
        {
            MemoryStream wiadomosc = new MemoryStream();
            byte[] naglowek = new byte[8];
            do
            {
                if (!CzytajWszystko(s, naglowek))
                {
                    typ = 0;
                    return null;
                }
                byte[] tresc = new byte[(naglowek[2] << 8 | naglowek[3]) - 8];
                if (!CzytajWszystko(s, tresc))
                {
                    typ = 0;
                    return null;
                }
                wiadomosc.Write(tresc, 0, tresc.Length);
            } while ((naglowek[1] & 1) == 0);
            typ = naglowek[0];
            return wiadomosc.ToArray();
        }

        private static bool CzytajWszystko(Stream s, byte[] bufor)
        {
            for (int i = 0, n; i < bufor.Length; i += n)
                if ((n = s.Read(bufor, i, bufor.Length - i)) <= 0)
                    return false;
            return true;
        }

        private static void Wyslij(Stream s, byte[] dane)
        {
            int poz = 0;
            byte nr = 1;
            do
            {
                // Replies always go in packets of at most 4096 bytes, whatever size the client
                // asked for, unlike SQL Server, which uses the negotiated size.
                int n = Math.Min(4088, dane.Length - poz);
                byte[] pakiet = new byte[n + 8];
                pakiet[0] = 0x04;
                pakiet[1] = (byte)(poz + n == dane.Length ? 1 : 0);
                pakiet[2] = (byte)((n + 8) >> 8);
                pakiet[3] = (byte)(n + 8);
                pakiet[6] = nr++;
                Buffer.BlockCopy(dane, poz, pakiet, 8, n);
                s.Write(pakiet, 0, pakiet.Length);
                poz += n;
            } while (poz < dane.Length);
        }
        #endregion

        #region Logowanie
        private void Prelogin()
        {
            // VERSION, ENCRYPTION = NOT_SUP, INSTOPT, THREADID, MARS; 5 options of 5 bytes and the terminator
            byte[][] opcje = { new byte[] { 15, 0, 0x07, 0xD0, 0, 0 }, new byte[] { 2 }, new byte[] { 0 }, new byte[0], new byte[] { 0 } };
            int poz = opcje.Length * 5 + 1;
            for (byte i = 0; i < opcje.Length; i++)
            {
                w.Write(i);
                w.Write((byte)(poz >> 8));
                w.Write((byte)poz);
                w.Write((byte)0);
                w.Write((byte)opcje[i].Length);
                poz += opcje[i].Length;
            }
            w.Write((byte)0xFF);
            foreach (byte[] opcja in opcje)
                w.Write(opcja);
        }

        private void Login()
        {
            Token(0xE3, t => { t.Write((byte)7); t.Write((byte)collation.Length); t.Write(collation); t.Write((byte)0); });
            Token(0xAD, t =>
            {
                t.Write((byte)1);
                t.Write(new byte[] { 0x74, 0x00, 0x00, 0x04 });
                BVarchar(t, "SqlServer");
                t.Write(new byte[] { 15, 0, 0x07, 0xD0 });
            });
            Done(0, 0);
        }
        #endregion

        #region Polecenia
        /// <summary>
        /// SQL batch, or RPC to sp_executesql: @stmt, @params, then the named values.
        /// </summary>
        private void Wykonaj(byte[] dane, bool rpc)
        {
            BinaryReader r = new BinaryReader(new MemoryStream(dane));
            r.ReadBytes(r.ReadInt32() - 4); // ALL_HEADERS
            string sql = null;
            List<SqliteParameter> parametry = new List<SqliteParameter>();
            try
            {
                if (!rpc)
                    sql = Encoding.Unicode.GetString(r.ReadBytes(dane.Length - (int)r.BaseStream.Position));
                else
                {
                    ushort dlugoscNazwy = r.ReadUInt16();
                    // The procedure name or id is skipped unchecked, so any RPC runs as
                    // sp_executesql, while SQL Server calls the named procedure.
                    r.ReadBytes(dlugoscNazwy == 0xFFFF ? 2 : dlugoscNazwy * 2);
                    r.ReadUInt16(); // option flags
                    for (int i = 0; r.BaseStream.Position < dane.Length; i++)
                    {
                        string nazwa = Encoding.Unicode.GetString(r.ReadBytes(r.ReadByte() * 2));
                        r.ReadByte(); // status
                        object wartosc = Wartosc(r);
                        if (i == 0)
                            sql = (string)wartosc;
                        else if (i > 1)
                            parametry.Add(new SqliteParameter(nazwa, wartosc));
                    }
                }
                long zmienione = baza.Wykonaj(sql, parametry, ZbiorWynikow);
                Done(zmienione >= 0 ? 0x10 : 0, zmienione);
            }
            catch (Exception e)
            {
                Token(0xAA, t =>
                {
                    // Every failure is error 50000, state 1, severity 16 with the exception's
                    // message, unlike SQL Server, which gives each error its own number and
                    // severity.
                    t.Write(50000);
                    t.Write((byte)1);
                    t.Write((byte)16);
                    t.Write((ushort)e.Message.Length);
                    t.Write(Encoding.Unicode.GetBytes(e.Message));
                    BVarchar(t, "SqlServer");
                    BVarchar(t, "");
                    t.Write(1);
                });
                Done(0x02, 0);
            }
        }

        /// <summary>
        /// A parameter value: nvarchar, varchar (the collation's code page 1250), datetime, or null.
        /// </summary>
        private static object Wartosc(BinaryReader r)
        {
            byte typ = r.ReadByte();
            if (typ == 0x6F)
            {
                r.ReadByte();
                if (r.ReadByte() == 0)
                    return DBNull.Value;
                DateTime data = dzienZero.AddDays(r.ReadInt32()).AddMilliseconds(Math.Round(r.ReadUInt32() / 0.3));
                return data.ToString(TSql.formatDaty);
            }
            if (typ != 0xE7 && typ != 0xA7)
                throw new NotSupportedException("Parameter type 0x" + typ.ToString("X2"));
            r.ReadBytes(7); // max length, collation
            ushort n = r.ReadUInt16();
            if (n == 0xFFFF)
                return DBNull.Value;
            return (typ == 0xE7 ? Encoding.Unicode : Encoding.GetEncoding(1250)).GetString(r.ReadBytes(n));
        }
        #endregion

        #region Wyniki
        /// <summary>
        /// COLMETADATA, ROWs and DONE for one result set; each column's type fits its values.
        /// </summary>
        private void ZbiorWynikow(string[] nazwy, List<object[]> wiersze)
        {
            int[] skala;
            // A column with no rows or only nulls goes out as nvarchar whatever its declared type,
            // unlike SQL Server, which sends the declared type.
            TypKolumny[] typy = TSql.Typy(nazwy.Length, wiersze, out skala);
            w.Write((byte)0x81);
            w.Write((ushort)nazwy.Length);
            for (int k = 0; k < nazwy.Length; k++)
            {
                w.Write(0);
                w.Write((ushort)1); // nullable
                switch (typy[k])
                {
                    case TypKolumny.Calkowita: w.Write(new byte[] { 0x26, 8 }); break;
                    case TypKolumny.Dziesietna: w.Write(new byte[] { 0x6A, 17, 38, (byte)skala[k] }); break;
                    case TypKolumny.Data: w.Write(new byte[] { 0x6F, 8 }); break;
                    default: w.Write((byte)0xE7); w.Write((ushort)8000); w.Write(collation); break;
                }
                BVarchar(w, nazwy[k]);
            }
            foreach (object[] wiersz in wiersze)
            {
                w.Write((byte)0xD1);
                for (int k = 0; k < nazwy.Length; k++)
                    Pole(typy[k], skala[k], wiersz[k]);
            }
            Done(0x11, wiersze.Count);
        }

        private void Pole(TypKolumny typ, int skala, object v)
        {
            bool pusty = v == null || v is DBNull;
            switch (typ)
            {
                case TypKolumny.Calkowita:
                    w.Write((byte)(pusty ? 0 : 8));
                    if (!pusty)
                        w.Write(Convert.ToInt64(v));
                    break;
                case TypKolumny.Dziesietna:
                    w.Write((byte)(pusty ? 0 : 17));
                    if (!pusty)
                    {
                        decimal d = Convert.ToDecimal(v);
                        int[] bity = decimal.GetBits(decimal.Truncate(Math.Abs(d) * (decimal)Math.Pow(10, skala)));
                        w.Write((byte)(d < 0 ? 0 : 1));
                        w.Write(bity[0]);
                        w.Write(bity[1]);
                        w.Write(bity[2]);
                        w.Write(0);
                    }
                    break;
                case TypKolumny.Data:
                    w.Write((byte)(pusty ? 0 : 8));
                    if (!pusty)
                    {
                        DateTime data = TSql.Data(v);
                        w.Write((data.Date - dzienZero).Days);
                        w.Write((uint)Math.Round(data.TimeOfDay.TotalMilliseconds * 0.3));
                    }
                    break;
                default:
                    if (pusty)
                        w.Write((ushort)0xFFFF);
                    else
                    {
                        byte[] tekst = Encoding.Unicode.GetBytes(TSql.Tekst(v));
                        w.Write((ushort)tekst.Length);
                        w.Write(tekst);
                    }
                    break;
            }
        }

        private void Done(int status, long wiersze)
        {
            w.Write((byte)0xFD);
            w.Write((ushort)status);
            w.Write((ushort)0);
            w.Write(wiersze);
        }
        #endregion

        private void Token(byte token, Action<BinaryWriter> tresc)
        {
            BinaryWriter t = new BinaryWriter(new MemoryStream(), Encoding.Unicode);
            tresc(t);
            byte[] bajty = ((MemoryStream)t.BaseStream).ToArray();
            w.Write(token);
            w.Write((ushort)bajty.Length);
            w.Write(bajty);
        }

        private static void BVarchar(BinaryWriter t, string s)
        {
            t.Write((byte)s.Length);
            t.Write(Encoding.Unicode.GetBytes(s));
        }
    }
}
