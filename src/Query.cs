/*
 * Builds the SQL text this program sends to its database: addresses, phone numbers and e-mails of
 * parties, delivery places, payment forms, amounts, weights, extra fields and document lists for
 * orders, warehouse documents and trade documents. Most methods only return a string for the
 * caller to run, while InsertPlatnoscCod and DeletePlatnoscCod run their statements at once
 * through SQL.RunQuery. Each identifier string placed into a query first goes through Id, so only
 * a parsed integer reaches the SQL text. Each free-text value goes through Esc before it lands
 * inside a quoted literal. Several document queries take a TypDokumentu, use the enum member's
 * name as the table name and pick the matching id column in a switch.
 */
using System;
using System.Globalization;
using System.Linq;

namespace pp
{
    /// <summary>
    /// Holds no state; each builder depends only on its arguments, so the query methods can be
    /// called in any order.
    /// </summary>
    public static class QUERY
    {

        /// <summary>
        /// Reads at most one row of WAPRODBSTATE, the one with prgkod = 3, including both program
        /// and database version columns.
        /// </summary>
        public static string WersjaWfMag()
        {
            return @"SELECT TOP 1 [IDTAB]
                      ,[PRGKOD]
                      ,[PRGNAZWA]
                      ,[PRGWER]
                      ,[DBWER]
                      ,[START]
                      ,[ConfigInfo]
                      ,[WORKSTATIONS]
                  FROM [WAPRODBSTATE]
                  where prgkod = 3";
        }

        /// <summary>
        /// Doubles each single quote so the value stays inside its '...' literal, e.g. O'Neil
        /// becomes O''Neil. A null input stays null, and string.Format then writes it as an empty
        /// string.
        /// </summary>
        private static string Esc(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// Parses with NumberStyles.Integer, which allows surrounding whitespace and a leading
        /// sign, then writes the number back in invariant form, e.g. " 0042 " becomes "42". Text
        /// that is not an integer, or that lies outside the long range, throws FormatException or
        /// OverflowException instead of reaching the SQL.
        /// </summary>
        private static string Id(string value)
        {
            return long.Parse(value, NumberStyles.Integer, CultureInfo.InvariantCulture).ToString(CultureInfo.InvariantCulture);
        }


        /// <summary>
        /// Finds the firm behind a contractor and lists every address of that firm. The domyslny
        /// column is 1 for the firm's default address and 0 otherwise, and the descending sort puts
        /// the default first, so a caller taking the first row gets it.
        /// </summary>
        public static string AdresNadawcy(string idKontrahenta)
        {
            // ISNULL turns a missing house or flat number into an empty string so the street still
            // appears, e.g. ULICA 'Polna', NR_DOMU '5', NR_LOKALU null gives 'Polna 5 ' with a
            // trailing space.
            return string.Format(@"select f.NAZWA_PELNA nazwa, (a.ULICA +' '+ isnull(a.NR_DOMU,'') +' '+isnull(a.NR_LOKALU,'')) AS 'ULICA', 
            a.KOD_POCZTOWY, a.MIEJSCOWOSC, a.SYM_KRAJU as 'kraj', a.TELEFON as 'tel',a.E_MAIL as 'mail',
			case when (f.id_adresu_domyslnego =a.ID_ADRESY_FIRMY) then 1 else 0 end domyslny
            from kontrahent k, Firma f, ADRESY_FIRMY a
            where k.ID_FIRMY = f.ID_FIRMY and 
                a.ID_FIRMY = f.ID_FIRMY and 
                k.id_kontrahenta= {0}
            order by domyslny desc", Id(idKontrahenta));
        }

        /// <summary>
        /// Same columns as AdresNadawcy, but the firm is taken from the order's ID_FIRMY. There is
        /// no default flag and no ordering, so the rows come back in whatever order the server
        /// picks.
        /// </summary>
        public static string AdresNadawcyZam(string id)
        {
            return string.Format(@"select f.NAZWA_PELNA nazwa, (a.ULICA +' '+ isnull(a.NR_DOMU,'') +' '+isnull(a.NR_LOKALU,'')) AS 'ULICA', 
                                    a.KOD_POCZTOWY, a.MIEJSCOWOSC, a.SYM_KRAJU as 'kraj', a.TELEFON as 'tel',a.E_MAIL as 'mail'
                        from ZAMOWIENIE z, Firma f, ADRESY_FIRMY a
                        where a.ID_FIRMY = f.ID_FIRMY and 
                            z.ID_FIRMY = f.ID_FIRMY and 
                            z.ID_ZAMOWIENIA = {0}", Id(id));
        }

        /// <summary>
        /// Here the firm is reached through the warehouse the warehouse document belongs to
        /// (Dokument_magazynowy, then Magazyn, then Firma), not through a contractor.
        /// </summary>
        public static string AdresNadawcyMag(string id)
        {
            return string.Format(@"select f.NAZWA_PELNA nazwa, (a.ULICA +' '+ isnull(a.NR_DOMU,'') +' '+isnull(a.NR_LOKALU,'')) AS 'ULICA', 
                                    a.KOD_POCZTOWY, a.MIEJSCOWOSC, a.SYM_KRAJU as 'kraj',a.TELEFON as 'tel', a.E_MAIL as 'mail'
                        from Dokument_magazynowy z, Firma f, ADRESY_FIRMY a, Magazyn m
                        where z.id_magazynu = m.id_magazynu and
							m.id_firmy = f.id_firmy and 
							a.ID_FIRMY = f.ID_FIRMY  and 
                            z.ID_DOK_MAGAZYNOWEGO = {0}", Id(id));
        }

        /// <summary>
        /// Same path as AdresNadawcyMag, starting from the trade document's id_magazynu.
        /// </summary>
        public static string AdresNadawcyHan(string id)
        {
            return string.Format(@"select f.NAZWA_PELNA nazwa, (a.ULICA +' '+ isnull(a.NR_DOMU,'') +' '+isnull(a.NR_LOKALU,'')) AS 'ULICA', 
                                    a.KOD_POCZTOWY, a.MIEJSCOWOSC, a.SYM_KRAJU as 'kraj',a.TELEFON as 'tel', a.E_MAIL as 'mail'
                        from Dokument_handlowy z, Firma f, ADRESY_FIRMY a, Magazyn m
                        where z.id_magazynu = m.id_magazynu and
							 m.id_firmy = f.id_firmy and 
							 a.ID_FIRMY = f.ID_FIRMY and 
                             z.ID_DOKUMENTU_HANDLOWEGO = {0}", Id(id));
        }

        public static string TelefonOdbiorcy(string idKontrahenta)
        {
            return string.Format(@"select TELEFON_FIRMOWY from kontrahent where id_kontrahenta = {0}", Id(idKontrahenta));
        }

        /// <summary>
        /// kontakt is filtered only by contractor, so this query and the TEL_KOM and E_MAIL ones
        /// below can return one row per contact, or none.
        /// </summary>
        public static string TelefonOdbiorcyKontaktTel(string idKontrahenta)
        {
            return string.Format(@"select TEL from kontakt where id_kontrahenta = {0}", Id(idKontrahenta));
        }

        public static string TelefonOdbiorcyKontaktTelKom(string idKontrahenta)
        {
            return string.Format(@"select TEL_KOM from kontakt where id_kontrahenta = {0}", Id(idKontrahenta));
        }

        public static string MailOdbiorcy(string idKontrahenta)
        {
            return string.Format(@"select ADRES_EMAIL from kontrahent where id_kontrahenta = {0}", Id(idKontrahenta));
        }

        /// <summary>
        /// Reads the E_MAIL column of kontakt; no telephone column is selected.
        /// </summary>
        public static string MailOdbiorcyKontaktTel(string idKontrahenta)
        {
            return string.Format(@"select E_MAIL from kontakt where id_kontrahenta = {0}", Id(idKontrahenta));
        }

        /// <summary>
        /// Follows the order's DOSTAWA row to its MIEJSCE_DOSTAWY. The inner join drops orders that
        /// have no delivery place.
        /// </summary>
        public static string AdresDostawyZam(string idZamowienia)
        {
            return string.Format(@"select md.ID_MIEJSCA_DOSTAWY, md.SYM_KRAJU kraj, md.KOD_POCZTOWY kod, md.MIEJSCOWOSC, md.ULICA_LOKAL ulica, 
			md.FIRMA, md.ODBIORCA, md.TEL  
from DOSTAWA d inner join 
	MIEJSCE_DOSTAWY md on md.ID_MIEJSCA_DOSTAWY = d.ID_MIEJSCA_DOSTAWY
where d.ID_ZAMOWIENIA = {0}", Id(idZamowienia));
        }

        /// <summary>
        /// Same delivery-place query as AdresDostawyZam, keyed by the warehouse document id in
        /// DOSTAWA.
        /// </summary>
        public static string AdresDostawyMag(string idDokMag)
        {
            return string.Format(@"select md.ID_MIEJSCA_DOSTAWY, md.SYM_KRAJU kraj, md.KOD_POCZTOWY kod, md.MIEJSCOWOSC, md.ULICA_LOKAL ulica, 
			md.FIRMA, md.ODBIORCA, md.TEL 
from DOSTAWA d inner join 
	MIEJSCE_DOSTAWY md on md.ID_MIEJSCA_DOSTAWY = d.ID_MIEJSCA_DOSTAWY
where d.ID_DOK_MAGAZYNOWEGO =  {0}", Id(idDokMag));
        }

        /// <summary>
        /// Lists every delivery place of the contractor. domyslny is the string '1' for the place
        /// matching ID_MIEJSCA_DOSTAWY_DOM and '0' otherwise; descending string order puts '1'
        /// first.
        /// </summary>
        public static string MiejscaDostawyKontrahenta(string idKontrahenta)
        {
            return string.Format(@"select md.ID_MIEJSCA_DOSTAWY, md.SYM_KRAJU kraj, md.KOD_POCZTOWY kod, md.MIEJSCOWOSC, md.ULICA_LOKAL ulica, 
	md.FIRMA, md.ODBIORCA, md.TEL, (case when(md.id_miejsca_dostawy = k.ID_MIEJSCA_DOSTAWY_DOM) then '1' else '0' end) as domyslny from miejsce_dostawy md inner join 
	KONTRAHENT k on k.ID_KONTRAHENTA = md.ID_KONTRAHENTA
where k.ID_KONTRAHENTA =  {0}
order by domyslny desc", Id(idKontrahenta));
        }

        public static string AdresKontrahenta(string idKontrahenta)
        {
            // The validated id replaces the argument before formatting.
            idKontrahenta = Id(idKontrahenta);
            return string.Format(@"select nazwa, KOD_POCZTOWY kod, MIEJSCOWOSC, ULICA_LOKAL ulica, SYM_KRAJU kraj,TELEFON_FIRMOWY tel, ADRES_EMAIL 
from KONTRAHENT
where ID_KONTRAHENTA = {0}", idKontrahenta);
        }

        /// <summary>
        /// Same as AdresKontrahenta but without the TELEFON_FIRMOWY column, so the result has no
        /// tel column to read.
        /// </summary>
        public static string AdresKontrahentaV78(string idKontrahenta)
        {
            idKontrahenta = Id(idKontrahenta);
            return string.Format(@"select nazwa, KOD_POCZTOWY kod, MIEJSCOWOSC, ULICA_LOKAL ulica, SYM_KRAJU kraj, ADRES_EMAIL 
from KONTRAHENT
where ID_KONTRAHENTA = {0}", idKontrahenta);
        }



        /// <summary>
        /// Example: DOKUMENT_HANDLOWY with id "42" gives "select FORMA_PLATNOSCI from
        /// DOKUMENT_HANDLOWY where id_dokumentu_handlowego = 42". The table name is the enum
        /// member's own name, so renaming a member changes the table queried.
        /// </summary>
        public static string FormaPlatnosci(string idDokumentu, TypDokumentu typDokumentu)
        {
            string kolumnaId= "";
            switch (typDokumentu)
            {
                // Returning here also means Id never runs, so an invalid id gives null rather than
                // an exception for this type.
                case TypDokumentu.DOKUMENT_MAGAZYNOWY:
                    {
                        // nie ma takiego pola
                        return null;
                    }
                case TypDokumentu.DOKUMENT_HANDLOWY:
                    {
                        kolumnaId ="id_dokumentu_handlowego";
                        break;
                    }
                case TypDokumentu.ZAMOWIENIE:
                    {
                        kolumnaId = "id_zamowienia";
                        break;
                    }
                default:
                    return null;
            }


            return string.Format(@"select FORMA_PLATNOSCI from {0}
where {1} =  {2}", typDokumentu.ToString(), kolumnaId, Id(idDokumentu));
        }

        /// <summary>
        /// Selects wartosc_brutto and numer for one document, using the same enum-name-as-table
        /// scheme as FormaPlatnosci. All three document types have an id column here.
        /// </summary>
        public static string KwotaNumer(string idDokumentu, TypDokumentu typDokumentu)
        {
            string kolumnaId = "";
            switch (typDokumentu)
            {
                case TypDokumentu.DOKUMENT_MAGAZYNOWY:
                    {
                        kolumnaId = "id_dok_magazynowego";
                        break;
                    }
                case TypDokumentu.DOKUMENT_HANDLOWY:
                    {
                        kolumnaId = "id_dokumentu_handlowego";
                        break;
                    }
                case TypDokumentu.ZAMOWIENIE:
                    {
                        kolumnaId = "id_zamowienia";
                        break;
                    }
                default:
                    // An unlisted TypDokumentu has no document, so no query is built.
                    return null;
            }


            return string.Format(@"select wartosc_brutto, numer from {0}
where {1} =  {2}", typDokumentu.ToString(), kolumnaId, Id(idDokumentu));
        }

        public static string Waga(string idDokumentu, TypDokumentu typDokumentu)
        {
            // An unlisted TypDokumentu has no document id and gives null. Validated once up front
            // because the cases below concatenate the id directly instead of using string.Format.
            if (typDokumentu == TypDokumentu.BRAK)
                return null;
            // Runs for every type other than BRAK, so a non-numeric id throws here even if the
            // switch later returns null.
            idDokumentu = Id(idDokumentu);
            switch (typDokumentu)
            {
                case TypDokumentu.DOKUMENT_MAGAZYNOWY:
                    {
                        // Multiplies each position's article weight by its quantity and sums the
                        // products, e.g. positions 2 × 1.5 and 4 × 0.25 give 4. SUM over no rows
                        // gives NULL.
                        return @"select sum(a.razem) from 
	                        (select a.waga, pdm.ilosc, (a.waga *  pdm.ilosc) as 'razem'
	                        from artykul a inner join
		                        [POZYCJA_DOKUMENTU_MAGAZYNOWEGO] pdm on pdm.id_artykulu = a.id_artykulu inner join
		                        dokument_magazynowy dm on dm.[ID_DOK_MAGAZYNOWEGO] = pdm.[ID_DOK_MAGAZYNOWEGO]
	                        where dm.[ID_DOK_MAGAZYNOWEGO] =" + idDokumentu + @"
		                        ) as a";
                    }
                case TypDokumentu.DOKUMENT_HANDLOWY:
                    {
                        // Reaches the trade document through the warehouse documents whose
                        // ID_DOKUMENTU_HANDLOWEGO points to it. If several warehouse documents are
                        // linked, all their positions are summed.
                        return @"select sum(a.razem) from 
	                        (select a.waga, pdm.ilosc, (a.waga *  pdm.ilosc) as 'razem'
	                        from artykul a inner join
		                        [POZYCJA_DOKUMENTU_MAGAZYNOWEGO] pdm on pdm.id_artykulu = a.id_artykulu inner join
		                        dokument_magazynowy dm on dm.[ID_DOK_MAGAZYNOWEGO] = pdm.[ID_DOK_MAGAZYNOWEGO] inner join
		                        dokument_handlowy dh on dh.[ID_DOKUMENTU_HANDLOWEGO] = dm.[ID_DOKUMENTU_HANDLOWEGO]
	                        where dh.[ID_DOKUMENTU_HANDLOWEGO] = " + idDokumentu + @"
		                        ) as a";
                    }
                case TypDokumentu.ZAMOWIENIE:
                    {
                        // Weights whose JED_WAGI is 'kg' are scaled by 1000 before multiplying by
                        // the ordered quantity, e.g. 0.5 kg × 3 gives 1500. Any other unit is
                        // multiplied unchanged, so units are mixed only if the articles use them.
                        return @"select sum(Waga) from
								(select
								CASE WHEN a.JED_WAGI = 'kg' THEN a.WAGA * 1000 * pz.ZAMOWIONO
								ELSE a.WAGA * pz.ZAMOWIONO
								 END as Waga
								 from ARTYKUL a
								 join POZYCJA_ZAMOWIENIA pz on pz.ID_ARTYKULU = a.ID_ARTYKULU
								 join ZAMOWIENIE z on z.ID_ZAMOWIENIA = pz.ID_ZAMOWIENIA
								 where z.ID_ZAMOWIENIA = " + idDokumentu + ") as c";
                    }
                default:
                    break;
            }


            return null;
        }

        /// <summary>
        /// Builds "select ID_KONTRAHENTA from &lt;type&gt; where &lt;id column&gt; = &lt;id&gt;",
        /// using the same type-to-column mapping as KwotaNumer.
        /// </summary>
        public static string IdKontrahenta(string idDokumentu, TypDokumentu typDokumentu)
        {
            string kolumnaId = "";
            switch (typDokumentu)
            {
                case TypDokumentu.DOKUMENT_MAGAZYNOWY:
                    {
                        kolumnaId = "id_dok_magazynowego";
                        break;
                    }
                case TypDokumentu.DOKUMENT_HANDLOWY:
                    {
                        kolumnaId = "id_dokumentu_handlowego";
                        break;
                    }
                case TypDokumentu.ZAMOWIENIE:
                    {
                        kolumnaId = "id_zamowienia";
                        break;
                    }
                default:
                    break;
            }

            return string.Format(@"select ID_KONTRAHENTA from {0}
where {1} =  {2}", typDokumentu.ToString(), kolumnaId, Id(idDokumentu));
        }


        #region v78


        /// <summary>
        /// Reads the document number, remarks and the ten pole columns from the table named after
        /// the document type, keyed like IdKontrahenta.
        /// </summary>
        public static string Pola(string idDokumentu, TypDokumentu typDokumentu)
        {
            string kolumnaId = "";
            switch (typDokumentu)
            {
                case TypDokumentu.DOKUMENT_MAGAZYNOWY:
                    {
                        kolumnaId = "id_dok_magazynowego";
                        break;
                    }
                case TypDokumentu.DOKUMENT_HANDLOWY:
                    {
                        kolumnaId = "id_dokumentu_handlowego";
                        break;
                    }
                case TypDokumentu.ZAMOWIENIE:
                    {
                        kolumnaId = "id_zamowienia";
                        break;
                    }
                default:
                    break;
            }

            return string.Format(
                    @"select numer, uwagi, pole1, pole2, pole3, pole4, pole5, pole6, pole7, pole8, pole9, pole10 from {0}
where {1} = {2}", typDokumentu.ToString(), kolumnaId, Id(idDokumentu));
        }

        #endregion




        /// <summary>
        /// Lists orders whose number and contractor name contain the given texts. A null or empty
        /// filter yields LIKE '%%', which matches any non-null value. After Esc, % and _ in the
        /// input still act as LIKE wildcards.
        /// </summary>
        public static string Zamowienia(string nr, int from, int to, string kontrahent)
        {
            // from and to are compared with the stored z.data day number as it is. Only the
            // displayed data column is shifted by 36163 before the cast, and SQL Server casts an
            // integer to datetime as days after 1900-01-01. The DPD column is 1 when _DPD_listy
            // has any entry of typ 202 for the order. The DISTINCT keeps several entries from
            // duplicating the order row.
            return String.Format(@"select z.id_zamowienia id, z.id_kontrahenta, z.numer ,k.nazwa, cast(z.data-36163 as datetime) data,z.wartosc_brutto, case when(d.id_dok is not null) then 1 else 0 end as DPD
    from zamowienie z inner join
        kontrahent k on k.id_kontrahenta = z.id_kontrahenta  left join
         (select distinct( id_dok )from _DPD_listy where typ = 202) d on d.id_dok = z.id_zamowienia
    where z.numer like '%{0}%' and z.data >= {1} and z.data <= {2} and k.nazwa like '%{3}%'", Esc(nr), from.ToString(), to.ToString(), Esc(kontrahent));
        }

        /// <summary>
        /// Same shape as Zamowienia for warehouse documents, matching _DPD_listy entries of typ 1.
        /// </summary>
        public static string DokumentyMagazynowe(string nr, int from, int to, string kontrahent)
        {
            return String.Format(@"select id_dok_magazynowego id, k.id_kontrahenta, numer, k.nazwa, cast(m.data-36163 as datetime) data,m.wartosc_brutto , case when(d.id_dok is not null) then 1 else 0 end as DPD
    from dokument_magazynowy m inner join 
        kontrahent k on m.id_kontrahenta = k.id_kontrahenta left join
         (select distinct( id_dok )from _DPD_listy where typ = 1) d on d.id_dok = m.id_dok_magazynowego
    where m.numer like '%{0}%' and m.data >= {1} and m.data <= {2} and k.nazwa like '%{3}%'", Esc(nr), from.ToString(), to.ToString(), Esc(kontrahent));
        }

        /// <summary>
        /// Same shape for trade documents, matching _DPD_listy entries of typ 4. The date filter
        /// and the shown date both use data_wystawienia.
        /// </summary>
        public static string DokumentyHandlowe(string nr, int from, int to, string kontrahent)
        {
            return String.Format(@"select id_dokumentu_handlowego id, k.id_kontrahenta, numer, k.nazwa, cast(h.data_wystawienia-36163 as datetime) data, h.wartosc_brutto , case when(d.id_dok is not null) then 1 else 0 end as DPD
    from dokument_handlowy h inner join 
        kontrahent k on h.id_kontrahenta = k.id_kontrahenta left join
         (select distinct( id_dok )from _DPD_listy where typ = 4) d on d.id_dok = h.id_dokumentu_handlowego
    where h.numer like '%{0}%' and h.data_wystawienia >= {1} and h.data_wystawienia <= {2} and k.nazwa like '%{3}%'", Esc(nr), from.ToString(), to.ToString(), Esc(kontrahent));
        }

        /// <summary>
        /// Returns LK joined with NUMER_RACHUNKU for the firm account that the order references
        /// through ID_RACHUNKU.
        /// </summary>
        public static string PobierzNrRachunkuZam(string idZamowienia)
        {
            idZamowienia = Id(idZamowienia);
            return string.Format(@"	select LK+NUMER_RACHUNKU from RACHUNEK_FIRMY r 
								join ZAMOWIENIE z on z.ID_RACHUNKU = r.ID_RACHUNKU
								where ID_ZAMOWIENIA = {0}", idZamowienia);
        }

        /// <summary>
        /// Selects LK joined with NUMER_RACHUNKU of every RACHUNEK_FIRMY row with DOMYSLNY_WAL = 1.
        /// More than one row comes back if several accounts carry that flag.
        /// </summary>
        public static string PobierzNrRachunkuMag(string idDokMagazynowego)
        {
            return string.Format(@"select LK+NUMER_RACHUNKU from RACHUNEK_FIRMY where DOMYSLNY_WAL = 1");
        }

        /// <summary>
        /// SELECT * returns the table's columns in their stored order, so readers that index
        /// columns by position depend on that order.
        /// </summary>
        public static string FormyPlatnosci()
        {
            return string.Format(@"SELECT *
                                FROM [dbo].[FORMA_PLATNOSCI]");
        }

        /// <summary>
        /// Reads the whole mapping table that InsertPlatnoscCod fills.
        /// </summary>
        public static string UstawioneFormyPlatnosci()
        {
            return string.Format(@"SELECT *
                                FROM [dbo].[_IMAG_MAPOWANIEPOBRANIA]");
        }

        /// <summary>
        /// Runs immediately rather than returning text. The VALUES list is positional, (0, name,
        /// isChecked), so it relies on the table having exactly these three columns in this order.
        /// </summary>
        public static void InsertPlatnoscCod(int isChecked, string nazwa)
        {
            SQL.RunQuery(string.Format(
                @"insert into _IMAG_MAPOWANIEPOBRANIA values (0,'{0}',{1})", Esc(nazwa), isChecked));
        }

        /// <summary>
        /// Deletes every row of the mapping table, since there is no WHERE clause.
        /// </summary>
        public static void DeletePlatnoscCod()
        {
            SQL.RunQuery(string.Format(
                @"delete FROM _IMAG_MAPOWANIEPOBRANIA"));
        }

        #region v78

        /// <summary>
        /// Same text as PobierzNrRachunkuMag: every account flagged DOMYSLNY_WAL = 1.
        /// </summary>
        public static string PobierzNrRachunkuHan(string idDokHandlowego)
        {
            return string.Format(@"select LK + NUMER_RACHUNKU from RACHUNEK_FIRMY where DOMYSLNY_WAL = 1");
        }



        /// <summary>
        /// Returns an insert for MAG_OPERACJE_DODATKOWE that fills twelve columns, including
        /// ODSWIEZ_LISTE = 0 and KASUJ_ZAZNACZENIE = 1. KOD_OPERACJI gets the fixed prefix, e.g.
        /// kodOperacji "X1" becomes '1111_000_X1'. Esc doubles quotes only, so backslashes in path
        /// pass through unchanged.
        /// </summary>
        public static string CreateOpDodV792(string kodGrupy, string nazwa, string kodOperacji, string path)
        {
            return string.Format(@"
INSERT INTO [MAG_OPERACJE_DODATKOWE]
           ([KOD_GRUPY]
           ,[NAZWA]
           ,[SKROT_KLAWISZOWY]
           ,[SKROT_KLAWISZOWY_KOD]
           ,[KOD_OPERACJI]
           ,[GRUPOWANIE]
           ,[FUNKCJA_ZEWNETRZNA]
           ,[PARAMETRY]
           ,[SCIEZKA]
           ,[INFO]
           ,[ODSWIEZ_LISTE]
           ,[KASUJ_ZAZNACZENIE])
     VALUES
           ('{0}',  -- DOKMAG_BRW	DOKHAN_BRW	 ZAM_BRW
           '{1}',
           '', 
           0,
           '1111_000_{2}',
           0,
           1,
           '0001000010000',
           '{3}',
           null,
           0, 
           1)

", Esc(kodGrupy), Esc(nazwa), Esc(kodOperacji), Esc(path));
}

        /// <summary>
        /// Same insert as CreateOpDodV792 minus the ODSWIEZ_LISTE and KASUJ_ZAZNACZENIE columns, so
        /// the server fills those two columns itself.
        /// </summary>
        public static string CreateOpDodV7608(string kodGrupy, string nazwa,string kodOperacji, string path)
        {
            return string.Format(@"
INSERT INTO [MAG_OPERACJE_DODATKOWE]
           ([KOD_GRUPY]
           ,[NAZWA]
           ,[SKROT_KLAWISZOWY]
           ,[SKROT_KLAWISZOWY_KOD]
           ,[KOD_OPERACJI]
           ,[GRUPOWANIE]
           ,[FUNKCJA_ZEWNETRZNA]
           ,[PARAMETRY]
           ,[SCIEZKA]
           ,[INFO])
     VALUES
           ('{0}',  -- DOKMAG_BRW	DOKHAN_BRW	 ZAM_BRW
           '{1}',
           '', 
           0,
           '1111_000_{2}',
           0,
           1,
           '0001000010000',
           '{3}',
           null)

", Esc(kodGrupy), Esc(nazwa), Esc(kodOperacji), Esc(path));
        }

     
        #endregion

    }
}
