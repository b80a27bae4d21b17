/*
 * Loads the data needed to build a postal shipment from the Wf-Mag SQL Server database, records
 * sent shipments, and writes the tracking number back onto the source document. Every constructor
 * first reads the write-back settings and detects the database version, which switches off the
 * delivery-address and contractor-phone lookups for older schemas. The document constructor then
 * resolves the contractor and fills the sender address, recipient addresses, amount, number,
 * weight, bank account and cash-on-delivery flag. Most loaders go through PobierzDane and share
 * the `data` field as a scratch table, so each call overwrites the previous result. Failures are
 * mostly swallowed or logged, which leaves fields at their defaults.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Data;
using System.Windows.Forms;
using pp.Properties;

namespace pp
{
  public class WfMag
  {
      #region Pola
        private String idDokumentu; //id dokumentu wydruku, może to być id zamówienia, dok magazynowego albo handlowego
      public TypDokumentu typDokumentu;
        private String idKontrahenta; //id odbiorcy załadowane z bazy
        /// <summary>
        /// Scratch table reused by nearly every loader; it holds only the result of the latest
        /// query, and PobierzDane sets it to null when a query returns no rows.
        /// </summary>
        private DataTable data = new DataTable();
        public Adres adresNadawcy;
        public List<Adres> adresyOdbiorcy = new List<Adres>();
        /// <summary>
        /// Defaults to 1 kg and stays 1 when no weight query exists for the document type, when the
        /// stored weight is zero, or when reading it fails.
        /// </summary>
        public decimal waga = 1; //waga z dokumentu w kg

        public Decimal kwotaDokumentu; //na wyświetlenie
        /// <summary>
        /// Static, so the version read by any instance is shared by all instances and by
        /// CreateOpDod.
        /// </summary>
        private static String wersjaWfMaga; //wersja Wf-Maga
        public String numerDokumentu; //w celu wrzucenia do rejestru wyslanych

        public String nrRachunku;
        public bool pobranie; //na podstawie formy platnosci 
      #endregion

      #region Parameters
        private bool zamUwagi;
        private bool magUwagi;
        private bool handUwagi;

        private bool zamPD;
        private bool magPD;
        private bool hanPD;

        private bool zamInfDod;
        private bool zamKomentarz;

        private String zamPDnr;
        private String magPDnr;
        private String hanPDnr;

        /// <summary>
        /// Stays true unless SprawdzWersjeWfMaga detects an older 7.x version; when false, both
        /// delivery-address loaders return without querying.
        /// </summary>
        private bool posiadaTabeleAdresDostawy = true;

        /// <summary>
        /// Set false together with the flag above, but only for versions below 7.81.
        /// </summary>
        private bool posiadaTelefonWKartoteceKontrahenta = true;

        /// <summary>
        /// Accumulates the names of enabled payment forms, separated by " , ", for the
        /// cash-on-delivery check.
        /// </summary>
        private String pobranieDLA = "";
        #endregion

      public WfMag()
      {
          // Settings and version detection must run before the document constructor's loaders,
          // because the loaders depend on the flags set here.
          PobierzMiejsceZapisuNrListu();
          SprawdzWersjeWfMaga();
      }
      public WfMag(String id, TypDokumentu typ)
      : this()
      {
          // With BRAK the id is a contractor id and there is no document; otherwise the contractor
          // is looked up from the document, and it may come back null.
          if (typ == TypDokumentu.BRAK)
          {
              idKontrahenta = id;
              typDokumentu = TypDokumentu.BRAK;
              idDokumentu = null;
          }
          else
          {
              idDokumentu = id;
              typDokumentu = typ;
              idKontrahenta = PobierzIdKontrahenta();
          }

          // Order matters: each call reuses `data`, and the contractor id must be known before the
          // address lookups.
          PobierzAdresNadawcy();
          PobierzAdresyOdbiorcy();
          PobierzKwoteINumer();
          PobierzWage();

          PobierzRachunekNadawcy();
          SprawdzFormePlatnosci();
      }
      /// <summary>
      /// Sets only the contractor and loads nothing more; callers must call the loaders they need,
      /// such as PobierzAdresyOdbiorcy.
      /// </summary>
      public WfMag(String _idKontrahenta)
        : this()
      {
          idKontrahenta = _idKontrahenta;
          typDokumentu = TypDokumentu.BRAK;
          idDokumentu = null;
      }



       #region Metody

      #region Metody okna Ustawienia
       private void SprawdzWersjeWfMaga()
       {
           try
           {
               data = PobierzDane(QUERY.WersjaWfMag());
               if (data.Rows.Count > 0)
               {
                   // The version is split on dots, and only major version 7 is narrowed. For
                   // example, "7.65" gives sub 65, which turns off both the delivery-address table
                   // and the contractor phone; "7.75" turns off only the phone.
                   wersjaWfMaga = data.Rows[0]["PRGWER"].ToString();
                   string[] czesci = wersjaWfMaga.Split('.');

                   if (czesci[0] == "7")
                   {
                       int sub;
                       // If the minor part does not parse, sub becomes 0 and both features are
                       // switched off. A version with no dot makes czesci[1] throw, and the
                       // exception is swallowed, so both flags stay true.
                       int.TryParse(czesci[1], out sub);
                       if (sub < 70)
                           posiadaTabeleAdresDostawy = false;
                       if (sub < 81)
                           posiadaTelefonWKartoteceKontrahenta = false;
                   }
               }
           }
           catch (Exception)
           {

           }
       }

      private void PobierzWage()
      {
            // A null query means this document type has no weight source; returning early keeps
            // the default weight of 1.
            string queryText = QUERY.Waga(idDokumentu, typDokumentu);
            if (queryText == null)
                return;
          //waga jest niewymagana na listach
          data = PobierzDane(queryText);
          try
          {
              // Reads the first column of the first row. A null table or an unparsable value
              // throws and is ignored, leaving the previous weight.
              waga = data.Rows[0].ItemArray[0].ToString().ToDecimal();
              if (waga == 0)
                  waga = 1;
          }
          catch (Exception)
          {
             
          }
      }

      private void PobierzKwoteINumer()
      {
          data = PobierzDane(QUERY.KwotaNumer(idDokumentu, typDokumentu));
          try
          {
              // Column 1 is the number and column 0 is the amount. The number is assigned first,
              // so it survives even if parsing the amount throws.
              numerDokumentu = data.Rows[0].ItemArray[1].ToString();
              kwotaDokumentu = data.Rows[0].ItemArray[0].ToString().ToDecimal();
          }
          catch (Exception)
          { }
      }

      public static bool CreateOpDod(String kodGrupy, String nazwa, String kodOperacji)
      {
          // Both branches build the query through QUERY.CreateOpDodV792, passing the running
          // executable's path, and the query result decides the return value.
          String str = null;
          if (wersjaWfMaga == "CreateOpDodV7608")
          {
              str = QUERY.CreateOpDodV792(kodGrupy, nazwa, kodOperacji, Application.ExecutablePath);
          }
          else
          {
              str = QUERY.CreateOpDodV792(kodGrupy, nazwa, kodOperacji, Application.ExecutablePath);
          }
          return SQL.RunQuery(str);
      }
      public void CreateTableIMAGPP()
      {
         // Creates the shipment log table only when it is missing, so the call can repeat.
         // PobierzWyslane reads its columns and AktualizujStatus updates them.
         SQL.RunQuery(@"IF (not EXISTS (SELECT * 
                FROM INFORMATION_SCHEMA.TABLES 
                WHERE TABLE_SCHEMA = 'dbo' 
                AND  TABLE_NAME = '_IMAG_PP'))
                BEGIN
                   create table _IMAG_PP
                    (
	                    id int identity primary key,
	                    guid uniqueidentifier,
	                    nrlistu varchar(max),
	                    adres varchar(max),
	                    status varchar(max),
	                    opis varchar(max),
	                    rodzaj varchar(max) ,
	                    dataWyslania datetime,
	                    dataZmianyStatusu datetime
                    )
                END");

      }

        public void CreateTablePobranie()
        {
            // Creates the payment-form mapping table only if it is absent. Its nazwa and
            // is_enabled columns match those that SprawdzFormePlatnosci reads.
            SQL.RunQuery(@"IF (not EXISTS (SELECT * 
                FROM INFORMATION_SCHEMA.TABLES 
                WHERE TABLE_SCHEMA = 'dbo' 
                AND  TABLE_NAME = '_IMAG_MAPOWANIEPOBRANIA'))
                BEGIN
                create table _IMAG_MAPOWANIEPOBRANIA(
                        id Int,
	                    nazwa VARCHAR(255),
	                    is_enabled Int
                )
                END");
        }

        public void InsertFormaDostawy()
        {   
            // Each insert is guarded by a check on TYP_DOSTAWY, so running this method again adds
            // no duplicate delivery forms.
            SQL.RunQuery(@"IF (not EXISTS (SELECT * FROM FORMA_DOSTAWY WHERE TYP_DOSTAWY = 'ALL1'))
            BEGIN
            INSERT INTO FORMA_DOSTAWY (ID_FIRMY,NAZWA,TYP_DOSTAWY,SYSTEMOWA)  VALUES ('1','Paczka pocztowa ekonomiczna','ALL1','0') END");
            SQL.RunQuery(@"IF (not EXISTS (SELECT * FROM FORMA_DOSTAWY WHERE TYP_DOSTAWY = 'ALL3'))
            BEGIN
            INSERT INTO FORMA_DOSTAWY (ID_FIRMY,NAZWA,TYP_DOSTAWY,SYSTEMOWA)  VALUES ('1','Paczka pocztowa priorytetowa','ALL3','0') END");
            SQL.RunQuery(@"IF (not EXISTS (SELECT * FROM FORMA_DOSTAWY WHERE TYP_DOSTAWY = 'ALL21'))
            BEGIN
            INSERT INTO FORMA_DOSTAWY (ID_FIRMY,NAZWA,TYP_DOSTAWY,SYSTEMOWA)  VALUES ('1','Pocztex Kurier48','ALL21','0') END");
            SQL.RunQuery(@"IF (not EXISTS (SELECT * FROM FORMA_DOSTAWY WHERE TYP_DOSTAWY = 'ALL22'))
            BEGIN
            INSERT INTO FORMA_DOSTAWY (ID_FIRMY,NAZWA,TYP_DOSTAWY,SYSTEMOWA)  VALUES ('1','Pocztex Kurier48 pobraniowy','ALL22','0') END");
            SQL.RunQuery(@"IF (not EXISTS (SELECT * FROM FORMA_DOSTAWY WHERE TYP_DOSTAWY = 'ALL6'))
            BEGIN
            INSERT INTO FORMA_DOSTAWY (ID_FIRMY, NAZWA, TYP_DOSTAWY, SYSTEMOWA)  VALUES('1', 'List polecony ekonomiczny', 'ALL6', '0') END");
            SQL.RunQuery(@"IF (not EXISTS (SELECT * FROM FORMA_DOSTAWY WHERE TYP_DOSTAWY = 'ALL8'))
            BEGIN
            INSERT INTO FORMA_DOSTAWY (ID_FIRMY, NAZWA, TYP_DOSTAWY, SYSTEMOWA)  VALUES('1', 'List polecony priorytetowy', 'ALL8', '0') END");
       }
      #endregion

      #region Metody okna Wyslane

      public List<PrzesylkaSzcz> PobierzWyslane(DateTime from, DateTime to)
        {
            try
            {
                List<PrzesylkaSzcz> list = new List<PrzesylkaSzcz>();
                // The lower bound is strict: a record stamped exactly at midnight of the start day
                // is excluded. The upper bound is the midnight after the end day, so the whole end
                // day is included.
                var query = String.Format(@"select * from _IMAG_PP 
where dataWyslania > @dataOd
 and dataWyslania < @dataDo");
                using (SqlConnection conn = new SqlConnection(SQL.connStr))
                {
                    using (SqlCommand cmd = new SqlCommand(query, conn))
                    {
                        conn.Open();
                        cmd.Parameters.Add(new SqlParameter("@dataOd", SqlDbType.DateTime)).Value = from.Date;
                        // For example, a `to` value of some day at 15:30 becomes midnight of the
                        // following day, and a `from` value at 08:00 becomes midnight of its own
                        // day.
                        cmd.Parameters.Add(new SqlParameter("@dataDo", SqlDbType.DateTime)).Value = to.Date.AddDays(1);
                        SqlDataReader reader = cmd.ExecuteReader();
                        while (reader.Read())
                        {
                            PrzesylkaSzcz p = new PrzesylkaSzcz()
                            {
                                adres = reader["adres"].ToString(),
                                dataWyslania = DateTime.Parse(reader["dataWyslania"].ToString()),
                                dataZmianyStatusu = DateTime.Parse(reader["dataZmianyStatusu"].ToString()),
                                guid = new Guid(reader["guid"].ToString()),
                                id = Convert.ToInt32(reader["id"]),
                                nrListu = reader["nrListu"].ToString(),
                                opis = reader["opis"].ToString(),
                                rodzaj = reader["rodzaj"].ToString(),
                                ostatnieZdarzenie = reader["status"].ToString()
                            };
                            list.Add(p);
                        }
                    }
                }
                return list;
            }
            catch (Exception e)
            {
                MessageBox.Show(e.ToString());
                // Callers must handle null, which stands for any failure, separately from an empty
                // list, which means no shipments in the range.
                return null;
            }
        }

        public bool AktualizujStatus(PrzesylkaSzcz przesylka)
        {
            // The integer id is formatted straight into the SQL, while the status goes in as a
            // parameter. GETDATE stamps the change time with the server clock.
            var query = String.Format("update _IMAG_PP set status = @stat, dataZmianyStatusu = GETDATE() where id = {0}", przesylka.id);
            try
            {
                using (SqlConnection conn = new SqlConnection(SQL.connStr))
                {
                    using (SqlCommand cmd = new SqlCommand(query, conn))
                    {
                        conn.Open();
                        cmd.Parameters.Add("@stat", SqlDbType.VarChar).Value = przesylka.ostatnieZdarzenie;
                        cmd.ExecuteNonQuery();
                        // True means only that no exception occurred; if no row has that id,
                        // nothing is updated and the method still returns true.
                        return true;
                    }
                }
            }
            catch (Exception e)
            {
                Log.AddLog(e.ToString());
                return false;
            }
        }
       #endregion

      #region Metody dla okna tworzenia nowej listy 

        /// <summary>
        /// sprawdzenie używanej formy płatności na podstawie Parametrów
        /// Konfiguruj/Bufory Dokumentowe/Płatności Pozycja [Poczta Polska(Pobranie) d(-x)]
        /// d - dni x - tydzień
        /// </summary>
       private void SprawdzFormePlatnosci()
      {
          data = PobierzDane(QUERY.FormaPlatnosci(idDokumentu,typDokumentu)); 
          // The result is rebuilt on every call, so names from an earlier run do not carry over.
          pobranieDLA = "" ;
          try
          {
              DataTable dataFormPlatnosci = PobierzDane(QUERY.UstawioneFormyPlatnosci());
              for (int i = 0; i < dataFormPlatnosci.Rows.Count; i++)
              {
                  // The separator is appended for every row, enabled or not. Rows (A,1), (B,0),
                  // (C,1) give "A ,  , C , ", which splits to [A, C] once empty entries are
                  // removed.
                  if(dataFormPlatnosci.Rows[i]["is_enabled"].ToString() == "1"){
                      pobranieDLA = pobranieDLA + dataFormPlatnosci.Rows[i]["nazwa"].ToString();
                      
                  }
                     pobranieDLA = pobranieDLA + " , ";
              }

              // The document's payment form must equal an enabled name exactly, including case and
              // spaces. A missing table or row throws, is ignored, and leaves pobranie unchanged.
              if(Array.IndexOf(pobranieDLA.Split(new[] { " , " }, StringSplitOptions.RemoveEmptyEntries), data.Rows[0][0].ToString()) >= 0){           
                   // The flag is only ever set here and never reset to false by this method.
                   pobranie = true;
              }

              
          }
          catch (Exception)
          {  }
      }

      /// <summary>
      /// Pobiera idKontrahenta na podstawie idDokumentu
      /// </summary>
      private String PobierzIdKontrahenta()
      {
          // Returns null when the document has no row, and the address lookups then run with a
          // null contractor id.
          data = PobierzDane(QUERY.IdKontrahenta(idDokumentu, typDokumentu));
          if (data != null && data.Rows.Count > 0)
          {
              return data.Rows[0][0].ToString();
          }
          else
              return null;
      }

      public DataTable PobierzDane(string query)
      {
          // Returns null in three cases: a null query, a query that yields no rows, or an
          // exception (which is logged). An empty DataTable never comes back.
          if (query == null)
              return null;
          try
          {
              using (SqlConnection conn = new SqlConnection(SQL.connStr))
              {
                  conn.Open();
                  using (SqlCommand cmd = new SqlCommand(query, conn))
                  {
                      SqlDataReader reader = cmd.ExecuteReader();
                      if (reader.HasRows)
                      {
                          DataTable data = new DataTable();
                          data.Load(reader);
                          // DataTable.Load can mark columns read-only from the reader's schema;
                          // clearing the flag lets callers edit the loaded rows.
                          foreach (DataColumn item in data.Columns)
                              item.ReadOnly = false;
                          return data;
                      }
                      else
                          return null;
                  }
              }
          }
          catch (Exception e)
          {
              Log.AddLog(e.ToString());
              return null;
          }
      }
        
        /// <summary>
        /// Pobiera numer rachunku bankowego firmy nadającej
        /// </summary>
        public void PobierzRachunekNadawcy()
        {
            // Each document type has its own account query. BRAK issues no query, so the check
            // below sees whatever `data` still holds from the previous loader.
            switch (typDokumentu)
            {
                case TypDokumentu.ZAMOWIENIE:
                    data = PobierzDane(QUERY.PobierzNrRachunkuZam(idDokumentu));
                    break;
                case TypDokumentu.DOKUMENT_MAGAZYNOWY:
                    data = PobierzDane(QUERY.PobierzNrRachunkuMag(idDokumentu));
                    break;
                case TypDokumentu.DOKUMENT_HANDLOWY:
                    data = PobierzDane(QUERY.PobierzNrRachunkuHan(idDokumentu));
                    break;
                case TypDokumentu.BRAK:
                    break;
            }
            if (data != null && data.Rows.Count > 0)
            {
                nrRachunku = data.Rows[0].ItemArray[0].ToString();
            }
        }

        /// <summary>
        /// Pobiera dane o adresie nadawcy.
        /// </summary>
        public void PobierzAdresNadawcy()
        {
            // A fresh object is created first, but it is replaced by null when there is no row or
            // when there is no document (BRAK).
            adresNadawcy = new Adres();
            data = PobierzDane(QUERY.AdresNadawcy(idKontrahenta));
            if (data != null && data.Rows.Count > 0)
            {
                if (typDokumentu != TypDokumentu.BRAK)
                {
                    adresNadawcy.nazwa = data.Rows[0]["nazwa"].ToString().Trim();
                    adresNadawcy.ulica = data.Rows[0]["ulica"].ToString().Trim();
                    adresNadawcy.kod = data.Rows[0]["KOD_POCZTOWY"].ToString().Trim();
                    adresNadawcy.miejscowosc = data.Rows[0]["miejscowosc"].ToString().Trim();
                    adresNadawcy.kraj = data.Rows[0]["kraj"].ToString().Trim();
                    adresNadawcy.telefon = data.Rows[0]["tel"].ToString().Trim();
                    adresNadawcy.mail = data.Rows[0]["mail"].ToString().Trim();
                }
                else
                {
                    adresNadawcy = null;
                }
            }
            else
            {
                adresNadawcy = null;
            }
        }


        /// <summary>
        /// Pobiera adres dostawy (preferowany) dla wybranego kontrahenta
        /// </summary>
        private void PobierzAdresDostawy()
        {
            // Only warehouse documents and orders carry a document-level delivery address; other
            // types skip this lookup.
            if (!posiadaTabeleAdresDostawy)
                return;
            if (typDokumentu == TypDokumentu.DOKUMENT_MAGAZYNOWY)
            {
                data = PobierzDane(QUERY.AdresDostawyMag(idDokumentu));
            }
            else if (typDokumentu == TypDokumentu.ZAMOWIENIE)
            {
                data = PobierzDane(QUERY.AdresDostawyZam(idDokumentu));
            }
            else
            {
                data = null;
            }

            if (data != null && data.Rows.Count > 0)
            {
                // This address is marked as the default, and since it is loaded first it becomes
                // the first entry of the recipient list.
                Adres a = new Adres()
                {
                    nazwa = data.Rows[0]["odbiorca"].ToString().Trim(),
                    ulica = data.Rows[0]["ulica"].ToString().Trim(),
                    kod = data.Rows[0]["kod"].ToString().Trim(),
                    miejscowosc = data.Rows[0]["miejscowosc"].ToString().Trim(),
                    kraj = data.Rows[0]["kraj"].ToString().Trim(),
                    telefon = data.Rows[0]["tel"].ToString().Trim(),
                    jestDomyslny = true
                };
                // Duplicate filtering relies on Adres equality. Unless Adres overrides Equals,
                // separately built objects with the same content are not recognised as equal.
                if (!adresyOdbiorcy.Contains(a))
                    adresyOdbiorcy.Add(a);
            }
        }

        /// <summary>
        /// Pobiera miejsca dostawy dla wybranego kontrahenta
        /// </summary>
        private void PobierzMiejscaDostawyKontrahenta()
        {
            if (!posiadaTabeleAdresDostawy)
                return;
            // Loads every delivery place stored for the contractor; the domyslny column decides
            // which one counts as default ("1" means yes).
            data = PobierzDane(QUERY.MiejscaDostawyKontrahenta(idKontrahenta));

            if (data != null && data.Rows.Count > 0)
            {
                foreach (DataRow row in data.Rows)
                {
                    Adres a = new Adres()
                    {
                        nazwa = row["odbiorca"].ToString().Trim(),
                        ulica = row["ulica"].ToString().Trim(),
                        kod = row["kod"].ToString().Trim(),
                        miejscowosc = row["miejscowosc"].ToString().Trim(),
                        kraj = row["kraj"].ToString().Trim(),
                        telefon = row["tel"].ToString().Trim(),
                        jestDomyslny = row["domyslny"].ToString() == "1" ? true : false
                    };
                    if (!adresyOdbiorcy.Contains(a))
                        adresyOdbiorcy.Add(a);
                }
            }
        }

        /// <summary>
        /// Pobiera adres (telefon jeśli dostępny) dla wybranego kontrahenta
        /// </summary>
        private void PobierzAdresKontrahenta()
        {
            // The first query includes the phone column. When it yields no row, a second query
            // without a phone is tried, and that address gets no telefon value.
            data = PobierzDane(QUERY.AdresKontrahenta(idKontrahenta));

            if (data != null && data.Rows.Count > 0)
            {
                Adres a = new Adres()
                {
                    nazwa = data.Rows[0]["nazwa"].ToString().Trim(),
                    ulica = data.Rows[0]["ulica"].ToString().Trim(),
                    kod = data.Rows[0]["kod"].ToString().Trim(),
                    miejscowosc = data.Rows[0]["miejscowosc"].ToString().Trim(),
                    kraj = data.Rows[0]["kraj"].ToString().Trim(),
                    telefon = data.Rows[0]["tel"].ToString().Trim(),
                    jestDomyslny = false
                };
                if (!adresyOdbiorcy.Contains(a))
                    adresyOdbiorcy.Add(a);
            }
            else
            {
                data = PobierzDane(QUERY.AdresKontrahentaV78(idKontrahenta));
                if (data != null && data.Rows.Count > 0)
                {
                    Adres a = new Adres()
                    {
                        nazwa = data.Rows[0]["nazwa"].ToString().Trim(),
                        ulica = data.Rows[0]["ulica"].ToString().Trim(),
                        kod = data.Rows[0]["kod"].ToString().Trim(),
                        miejscowosc = data.Rows[0]["miejscowosc"].ToString().Trim(),
                        kraj = data.Rows[0]["kraj"].ToString().Trim(),
                        jestDomyslny = false
                    };
                    if (!adresyOdbiorcy.Contains(a))
                        adresyOdbiorcy.Add(a);
                }
            }
        }

        /// <summary>
        ///  Pobiera adres e-mail dla wybranego kontrahenta
        /// </summary>
        public String PobierzMailOdbiorcy()
        {
            try
            {
                // An empty string stands for "no address", both when there is no row and when the
                // query fails.
                data = PobierzDane(QUERY.MailOdbiorcy(idKontrahenta));
                if (data != null && data.Rows.Count > 0)
                {
                    return data.Rows[0][0].ToString().Trim();
                }
            }
            catch (Exception) { }
            return "";
        }

        public void PobierzAdresyOdbiorcy()
        {
            // This order sets the list priority: the document delivery address, then the
            // contractor's delivery places, then the contractor's main address.
            PobierzAdresDostawy();
            PobierzMiejscaDostawyKontrahenta();
            PobierzAdresKontrahenta();
        }

        public DataTable PobierzZamowienia(String nr, DateTime from, DateTime to, String kontrahent)
        {
            // Both dates are converted to Wf-Mag day numbers; how the bounds are applied depends
            // on the QUERY builder.
            int min = DateToInt(from);
            int max = DateToInt(to);
            return PobierzDane(QUERY.Zamowienia(nr, min, max, kontrahent));
        }

        /// <summary>
        /// Pobiera dokumenty magazynowe dla wybranego filtru
        /// </summary>
        public DataTable PobierzDokumentyMagazynowe(String nr, DateTime from, DateTime to, String kontrahent)
        {
            int min = DateToInt(from);
            int max = DateToInt(to);
            return PobierzDane(QUERY.DokumentyMagazynowe(nr, min, max, kontrahent));
        }

        public DataTable PobierzDokumentyHandlowe(String nr, DateTime from, DateTime to, String kontrahent)
        {
            int min = DateToInt(from);
            int max = DateToInt(to);
            return PobierzDane(QUERY.DokumentyHandlowe(nr, min, max, kontrahent));
        }

        /// <summary>
        /// Zwraca datę w formacie typu liczbowego właściwego dla WF-MAGA
        /// </summary>
        public int DateToInt(DateTime data)
        {
            // Time of day is dropped. The base day maps to 36163 and each later day adds one, so
            // the base plus 10 days gives 36173. TotalDays is whole here, so Convert rounds
            // nothing.
            DateTime startDate = new DateTime(1900, 01, 01);
            return Convert.ToInt32((data.Date - startDate).TotalDays + 36163);
        }

        /// <summary>
        /// Pobiera nadpisania z Wf-Maga
        /// </summary>
        public Pola PobierzPola()
        {
            // Returns null when the document has no matching row, so callers must check before
            // reading the fields.
            Pola p = null;

            data = PobierzDane(QUERY.Pola(idDokumentu, typDokumentu));
            if (data != null && data.Rows.Count > 0)
            {
                //numer, uwagi, pole1, pole2, pole3, pole4, pole5, pole6, pole7, pole8, pole9, pole10 
                p = new Pola();
                p.numer = data.Rows[0]["numer"].ToString();
                p.uwagi = data.Rows[0]["uwagi"].ToString();
                p.pole1 = data.Rows[0]["pole1"].ToString();
                p.pole2 = data.Rows[0]["pole2"].ToString();
                p.pole3 = data.Rows[0]["pole3"].ToString();
                p.pole4 = data.Rows[0]["pole4"].ToString();
                p.pole5 = data.Rows[0]["pole5"].ToString();
                p.pole6 = data.Rows[0]["pole6"].ToString();
                p.pole7 = data.Rows[0]["pole7"].ToString();
                p.pole8 = data.Rows[0]["pole8"].ToString();
                p.pole9 = data.Rows[0]["pole9"].ToString();
                p.pole10 = data.Rows[0]["pole10"].ToString();
            }
            return p;
        }

        private void PobierzMiejsceZapisuNrListu()
        {
            handUwagi = Settings.Default.handUwagi;
            hanPD = Settings.Default.handPD;
            // The column names are read only when their flag is on; otherwise they stay null.
            if (hanPD)
                hanPDnr = Settings.Default.handPDnr;
            magUwagi = Settings.Default.magUwagi;
            magPD = Settings.Default.magPD;
            if (magPD)
                magPDnr = Settings.Default.magPDnr;
            zamUwagi = Settings.Default.zamUwagi;
            zamInfDod = Settings.Default.zamInfDod;
            zamKomentarz = Settings.Default.zamKomentarz;
            zamPD = Settings.Default.zamPD;
            if (zamPD)
                zamPDnr = Settings.Default.zamPDnr;
        }

        /// <summary>
        /// Zapisuje numer listu na dokumencie, tam gdzie zostało to zastrzeżone w Ustawieniach
        /// </summary>
        public void ZapiszNrListuNaDokumencie(String nrListu)
        {
            // Warehouse and trade documents are handled explicitly. Every other type, BRAK
            // included, takes the order branch. With a null idDokumentu, @id becomes NULL and the
            // WHERE clauses match no row.
            if (typDokumentu == TypDokumentu.DOKUMENT_MAGAZYNOWY)
            {
                if (magUwagi)
                {
                    WykonajZapytanie(@"UPDATE DOKUMENT_MAGAZYNOWY
                                       SET UWAGI = @nrListu                   
                                       WHERE ID_DOK_MAGAZYNOWEGO = @id", nrListu);
                }
                if (magPD)
                {
                    // The column name comes from settings, so it is bracket-quoted through
                    // NazwaKolumny rather than passed as a parameter, because parameters cannot
                    // name columns.
                    WykonajZapytanie(@"
            	                    update DOKUMENT_MAGAZYNOWY
            	                    set " + NazwaKolumny(magPDnr) + @" =  @nrListu     
                                where ID_DOK_MAGAZYNOWEGO = @id", nrListu);
                }
            }
            else if (typDokumentu == TypDokumentu.DOKUMENT_HANDLOWY)
            {
                if (handUwagi)
                {
                    WykonajZapytanie(@"UPDATE DOKUMENT_HANDLOWY
                                       SET UWAGI = @nrListu                   
                                       WHERE ID_DOKUMENTU_HANDLOWEGO = @id", nrListu);
                }
                if (hanPD)
                {
                    WykonajZapytanie(@"update DOKUMENT_HANDLOWY
            	                    set " + NazwaKolumny(hanPDnr) + @" = @nrListu     
                                where ID_DOKUMENTU_HANDLOWEGO = @id", nrListu);
                }
            }
            else //zamowienie
            {
                if (zamPD)
                {
                    WykonajZapytanie(@"update zamowienie
	                    set " + NazwaKolumny(zamPDnr) + @" = @nrListu     
                    where id_zamowienia = @id", nrListu);
                }
                if (zamUwagi)
                {
                    WykonajZapytanie(@"UPDATE ZAMOWIENIE
                           SET UWAGI = @nrListu                   
                           WHERE ID_ZAMOWIENIA = @id", nrListu);
                }
                if (zamKomentarz)
                {
                    // Finds the order's latest status-change entry by the maximum dataiczas for
                    // @id, then overwrites the description linked to that entry.
                    WykonajZapytanie(@"update MAG_REJESTR_ZMIAN_STATUSOW_ZAMOWIEN_OPIS
                            set opis = @nrListu 
                            where id_opisu = (
                            select id_opisu from MAG_REJESTR_ZMIAN_STATUSOW_ZAMOWIEN_OPIS
	                            where id_rejestru_zmian =
		                            (select id_rejestru_zmian from MAG_REJESTR_ZMIAN_STATUSOW_ZAMOWIEN as A
		                            where dataiczas = 
			                            ( select max(dataiczas) 
			                            from MAG_REJESTR_ZMIAN_STATUSOW_ZAMOWIEN as B
			                            where B.id_dokumentu = @id)))", nrListu);
                }
                if (zamInfDod)
                {
                    WykonajZapytanie(@"UPDATE ZAMOWIENIE
                           SET INFORMACJE_DODATKOWE = @nrListu                   
                           WHERE ID_ZAMOWIENIA = @id", nrListu);
                }

            }

        }

        public void ZmienStatusZamowienia()
        {
            // Passes null for the number; WykonajZapytanie still adds @nrListu as DBNull, and SQL
            // Server ignores a parameter the text does not use.
            WykonajZapytanie(@"UPDATE ZAMOWIENIE
                           SET STATUS_ZAM = 'S'         
                           WHERE ID_ZAMOWIENIA = @id", null);
        }

        private static String NazwaKolumny(String nazwa)
        {
            if (nazwa == null)
                return null;
            // Trims the name and doubles any closing bracket so the name stays one identifier. For
            // example, " pole]1 " becomes "[pole]]1]".
            return "[" + nazwa.Trim().Replace("]", "]]") + "]";
        }

        private bool WykonajZapytanie(String query, String nrListu)
        {
            try
            {
                using (SqlConnection conn = new SqlConnection(SQL.connStr))
                {
                    using (SqlCommand cmd = new SqlCommand(query, conn))
                    {
                        conn.Open();
                        // Both parameters are always added, and a null value is mapped to DBNull,
                        // because AddWithValue cannot send a C# null.
                        cmd.Parameters.AddWithValue("@nrListu", (object)nrListu ?? DBNull.Value);
                        cmd.Parameters.AddWithValue("@id", (object)idDokumentu ?? DBNull.Value);
                        cmd.ExecuteNonQuery();
                        return true;
                    }
                }
            }
            catch (Exception e)
            {
                Log.AddLog(e.ToString());
                // Errors are logged and reported as false; ZapiszNrListuNaDokumencie and
                // ZmienStatusZamowienia do not check this result.
                return false;
            }
        }
        #endregion
        #endregion
    }
}
