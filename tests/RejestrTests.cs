/*
 * Tests for the add-on's data layer run against a database that the Serwer fixtures start and
 * point SQL.connStr at. RejestrTests checks document lists, where the tracking number is written,
 * the cash-on-delivery flag and sent shipments on sample data. UstawieniaTests checks that the
 * setup steps can run twice on empty WF-MAG tables. Tests in one class share one database, so rows
 * changed by one test stay for the rest. Settings.Default is static, so a test sets the values it
 * relies on.
 */
using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using pp;
using pp.Properties;
using Xunit;

/// <summary>
/// Document lists, the tracking number, cash on delivery and sent shipments on przyklad.sql.
/// </summary>
public class RejestrTests : IClassFixture<Serwer>
{
    private readonly WfMag wfMag = new WfMag();

    [Fact]
    public void Listy_PoNumerzeDacieIKontrahencie()
    {
        DateTime od = new DateTime(2026, 12, 1), doDnia = new DateTime(2026, 12, 5);

        // The contractor filter holds an apostrophe and must still match exactly one order, Bar
        // O'Neill.
        DataRow zamowienie = wfMag.PobierzZamowienia("ZO", od, doDnia, "O'Ne").Rows.Cast<DataRow>().Single();
        DataRow wydanie = wfMag.PobierzDokumentyMagazynowe("WZ", od, doDnia, "kowal").Rows.Cast<DataRow>().Single();
        DataTable faktury = wfMag.PobierzDokumentyHandlowe("FV", od.AddDays(3), doDnia, "");

        Assert.Equal(new object[] { 6L, 13L, "ZO 6/2026", "Bar O'Neill", doDnia, 100m, 1L }, zamowienie.ItemArray);
        Assert.Equal(new object[] { "WZ 7/2026", new DateTime(2026, 12, 3), 0L }, new[] { wydanie["numer"], wydanie["data"], wydanie["DPD"] });
        Assert.Equal("FV 10/2026", faktury.Rows.Cast<DataRow>().Single()["numer"]);
        // With an empty type and a 2–4 December range nothing matches, and null, not an empty
        // table, is expected.
        Assert.Null(wfMag.PobierzZamowienia("", od.AddDays(1), doDnia.AddDays(-1), ""));
        // The start is 15:00 on 5 December, later than that day's midnight end, yet one row comes
        // back, so the range is taken by calendar day.
        Assert.Single(wfMag.PobierzZamowienia("", doDnia.AddHours(15), doDnia, "").Rows);
    }

    [Fact]
    public void NrListu_ZapisanyTamGdzieUstawienia()
    {
        // All order settings are on, with POLE2 as the chosen field; for invoices only remarks are
        // on, so POLE1 must stay empty.
        Settings.Default.zamUwagi = true;
        Settings.Default.zamPD = true;
        Settings.Default.zamPDnr = "POLE2";
        Settings.Default.zamKomentarz = true;
        Settings.Default.zamInfDod = true;
        Settings.Default.handUwagi = true;
        Settings.Default.handPD = false;
        Settings.Default.handPDnr = "POLE1";

        WfMag zamowienie = new WfMag("5", TypDokumentu.ZAMOWIENIE);
        zamowienie.ZapiszNrListuNaDokumencie("00659007734210000009");
        zamowienie.ZmienStatusZamowienia();
        WfMag faktura = new WfMag("9", TypDokumentu.DOKUMENT_HANDLOWY);
        faktura.ZapiszNrListuNaDokumencie("00659007734210000010");

        // Row 0 in ID order must be order 5: remarks, POLE2 and additional information all carry
        // the number, and the status is S.
        DataRow z = wfMag.PobierzDane("select UWAGI, POLE2, INFORMACJE_DODATKOWE, STATUS_ZAM from ZAMOWIENIE order by ID_ZAMOWIENIA").Rows[0];
        Assert.Equal(new object[] { "00659007734210000009", "00659007734210000009", "00659007734210000009", "S" }, z.ItemArray);
        Assert.Equal(new object[] { "Przyjęte", "00659007734210000009" },
            wfMag.PobierzDane("select OPIS from MAG_REJESTR_ZMIAN_STATUSOW_ZAMOWIEN_OPIS order by ID_OPISU").Rows.Cast<DataRow>().Select(r => r[0]));
        Pola f = faktura.PobierzPola();
        Assert.Equal(new[] { "00659007734210000010", "" }, new[] { f.uwagi, f.pole1 });
    }

    [Fact]
    public void MapowaniePobrania_DecydujeOPobraniu()
    {
        Assert.Equal(3, wfMag.PobierzDane(QUERY.FormyPlatnosci()).Rows.Count);

        // The mapping is rebuilt so its contents are known: Przelew with 1, Pobranie with 0.
        QUERY.DeletePlatnoscCod();
        QUERY.InsertPlatnoscCod(1, "Przelew");
        QUERY.InsertPlatnoscCod(0, "Pobranie");

        Assert.Equal(new object[] { "Przelew", 1L, "Pobranie", 0L },
            wfMag.PobierzDane(QUERY.UstawioneFormyPlatnosci()).Rows.Cast<DataRow>().SelectMany(r => new[] { r["nazwa"], r["is_enabled"] }));
        // The flag is expected to follow the mapping just written: invoice 9 counts as cash on
        // delivery, order 5 does not.
        Assert.True(new WfMag("9", TypDokumentu.DOKUMENT_HANDLOWY).pobranie);
        Assert.False(new WfMag("5", TypDokumentu.ZAMOWIENIE).pobranie);
        // An empty payment form matches no mapped entry and must give false.
        SQL.RunQuery("update ZAMOWIENIE set FORMA_PLATNOSCI = '' where ID_ZAMOWIENIA = 6");
        Assert.False(new WfMag("6", TypDokumentu.ZAMOWIENIE).pobranie);
    }

    [Fact]
    public void Wyslane_WZakresieDniIAktualizacjaStatusu()
    {
        PrzesylkaSzcz przesylka = wfMag.PobierzWyslane(new DateTime(2026, 12, 1), new DateTime(2026, 12, 3)).First();
        przesylka.ostatnieZdarzenie = "Doręczono";
        // One second is taken off so a change time stored within this second still falls in range.
        DateTime przed = DateTime.Now.AddSeconds(-1);

        Assert.True(wfMag.AktualizujStatus(przesylka));

        var wyslane = wfMag.PobierzWyslane(new DateTime(2026, 12, 1), new DateTime(2026, 12, 3));
        // Both shipments stay listed; the first keeps its guid and takes the new last event and a
        // change time between przed and now.
        Assert.Equal(new[] { "00659007734210000001", "00659007734210000002" }, wyslane.Select(p => p.nrListu));
        Assert.Equal(new Guid("0d6f2a34-5b1e-4c0a-9a11-2f0c8e7b1a01"), wyslane[0].guid);
        Assert.Equal("Doręczono", wyslane[0].ostatnieZdarzenie);
        Assert.InRange(wyslane[0].dataZmianyStatusu, przed, DateTime.Now);
    }
}

/// <summary>
/// Setting up the add-on twice on WF-MAG's tables without it.
/// </summary>
public class UstawieniaTests : IClassFixture<SerwerBezDanych>
{
    [Fact]
    public void Instalacja_DwaRazyJednaTabelaIJednaForma()
    {
        WfMag wfMag = new WfMag();
        // Each setup step runs twice; the checks below expect no second table, delivery form or
        // operation.
        for (int i = 0; i < 2; i++)
        {
            wfMag.CreateTableIMAGPP();
            wfMag.CreateTablePobranie();
            wfMag.InsertFormaDostawy();
        }

        Assert.True(WfMag.CreateOpDod("ZAM_BRW", "Poczta Polska", "PP"));
        Assert.True(SQL.RunQuery(QUERY.CreateOpDodV7608("DOKMAG_BRW", "Poczta Polska", "PP", "pp.exe")));

        var tabele = wfMag.PobierzDane("select TABLE_NAME from INFORMATION_SCHEMA.TABLES").Rows.Cast<DataRow>().Select(r => r[0]);
        Assert.Single(tabele, "_IMAG_PP");
        Assert.Single(tabele, "_IMAG_MAPOWANIEPOBRANIA");
        Assert.Equal(new[] { "ALL1", "ALL3", "ALL21", "ALL22", "ALL6", "ALL8" },
            wfMag.PobierzDane("select TYP_DOSTAWY from FORMA_DOSTAWY").Rows.Cast<DataRow>().Select(r => r[0]));
        // Sorted by group descending, the first row holds the running executable's path and 1, the
        // second pp.exe and NULL.
        Assert.Equal(new object[] { "1111_000_PP", Application.ExecutablePath, 1L, "1111_000_PP", "pp.exe", DBNull.Value },
            wfMag.PobierzDane("select KOD_OPERACJI, SCIEZKA, KASUJ_ZAZNACZENIE from MAG_OPERACJE_DODATKOWE order by KOD_GRUPY desc")
                .Rows.Cast<DataRow>().SelectMany(r => r.ItemArray));
    }
}
