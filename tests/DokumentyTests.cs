/*
 * Integration tests that build WfMag objects and check what they read for orders, warehouse and
 * trade documents and contractors. The fields checked are addresses, number, amount, weight, cash
 * on delivery, account, custom fields and contacts. Through xUnit's IClassFixture, each test class
 * gets one fixture instance shared by all its tests: Serwer for the current data, SerwerStaryWfMag
 * for the older schema.
 */
using System;
using System.Data;
using System.Linq;
using pp;
using Xunit;

/// <summary>
/// What a WF-MAG window loads for a document or a contractor (rows of przyklad.sql).
/// </summary>
public class DokumentyTests : IClassFixture<Serwer>
{
    [Theory]
    [InlineData("5", TypDokumentu.ZAMOWIENIE, "ZO 5/2026", 246, 2600, true, "27114020040000350230599137", "ul. Prosta 1")]
    [InlineData("7", TypDokumentu.DOKUMENT_MAGAZYNOWY, "WZ 7/2026", 123, 1.5, false, "61109010140000071219812874", "ul. Prosta 1")]
    [InlineData("9", TypDokumentu.DOKUMENT_HANDLOWY, "FV 9/2026", 123, 1.5, false, "61109010140000071219812874", "ul. Morska 3")]
    public void Dokument_WypelniaDanePrzesylki(string id, TypDokumentu typ, string numer, double kwota, double waga,
        bool pobranie, string rachunek, string pierwszyOdbiorca)
    {
        WfMag wfMag = new WfMag(id, typ);

        Assert.Equal("ul. Główna 10 2", wfMag.adresNadawcy.ulica);
        // Distinct removes the repeated street, so three are expected in each case. For id 5 the
        // list [Prosta, Morska, Prosta, Długa] becomes Prosta, Morska, Długa. For id 9 it becomes
        // Morska, Prosta, Długa.
        Assert.Equal(new[] { pierwszyOdbiorca, "ul. Morska 3", "ul. Prosta 1", "ul. Długa 7" }.Distinct(),
            wfMag.adresyOdbiorcy.Select(a => a.ulica));
        Assert.True(wfMag.adresyOdbiorcy[0].jestDomyslny);
        Assert.Equal(numer, wfMag.numerDokumentu);
        // Attribute arguments cannot be decimal constants, so the amounts arrive as double and are
        // converted here; 246, 2600 and 1.5 convert exactly.
        Assert.Equal((decimal)kwota, wfMag.kwotaDokumentu);
        Assert.Equal((decimal)waga, wfMag.waga);
        Assert.Equal(pobranie, wfMag.pobranie);
        Assert.Equal(rachunek, wfMag.nrRachunku);
    }

    [Fact]
    public void Zamowienie_PolaIMailOdbiorcy()
    {
        WfMag wfMag = new WfMag("5", TypDokumentu.ZAMOWIENIE);

        Pola pola = wfMag.PobierzPola();
        // The values are compared as one array, so a single mismatch shows all four; pole10 must
        // be an empty string, not null.
        Assert.Equal(new[] { "ZO 5/2026", "Dzwonić przed", "pilne", "" }, new[] { pola.numer, pola.uwagi, pola.pole1, pola.pole10 });
        Assert.Equal("jan@kowalski.example", wfMag.PobierzMailOdbiorcy());
    }

    [Fact]
    public void DokumentHandlowyBezWydania_MaWage1()
    {
        Assert.Equal(1, new WfMag("10", TypDokumentu.DOKUMENT_HANDLOWY).waga);
    }

    [Fact]
    public void KontrahentBezDokumentu_AdresyOdbiorcyBezNadawcy()
    {
        WfMag kontrahent = new WfMag("12");
        kontrahent.PobierzAdresyOdbiorcy();
        WfMag brak = new WfMag("12", TypDokumentu.BRAK);

        string[] ulice = { "ul. Morska 3", "ul. Prosta 1", "ul. Długa 7" };
        Assert.Equal(ulice, kontrahent.adresyOdbiorcy.Select(a => a.ulica));
        Assert.Equal("jan@kowalski.example", kontrahent.PobierzMailOdbiorcy());
        Assert.Equal(ulice, brak.adresyOdbiorcy.Select(a => a.ulica));
        // Union drops equal elements, so a count of three holds only if both ways of loading yield
        // addresses that compare equal.
        Assert.Equal(ulice.Length, kontrahent.adresyOdbiorcy.Union(brak.adresyOdbiorcy).Count());
        Assert.Null(brak.adresNadawcy);
        Assert.Null(brak.numerDokumentu);
        Assert.Equal(1, brak.waga);
    }

    [Fact]
    public void Kontakty_PrzezPobierzDane()
    {
        WfMag wfMag = new WfMag("12");

        Assert.Equal("600100200", wfMag.PobierzDane(QUERY.TelefonOdbiorcy("12")).Rows[0][0]);
        Assert.Equal("126000000", wfMag.PobierzDane(QUERY.TelefonOdbiorcyKontaktTel("12")).Rows[0][0]);
        Assert.Equal("601601601", wfMag.PobierzDane(QUERY.TelefonOdbiorcyKontaktTelKom("12")).Rows[0][0]);
        Assert.Equal("biuro@kowalski.example", wfMag.PobierzDane(QUERY.MailOdbiorcyKontaktTel("12")).Rows[0][0]);
        // The towns are sorted descending, so Warszawa comes before Kraków whatever order the two
        // rows arrive in from each query.
        foreach (DataTable nadawca in new[] { QUERY.AdresNadawcyZam("5"), QUERY.AdresNadawcyMag("7"), QUERY.AdresNadawcyHan("9") }.Select(wfMag.PobierzDane))
            Assert.Equal(new[] { "Warszawa", "Kraków" }, nadawca.Rows.Cast<DataRow>().Select(r => r["MIEJSCOWOSC"]).OrderByDescending(m => m));
    }

    [Fact]
    public void IdDokumentuNieLiczba_OdrzuconePrzedZapytaniem()
    {
        Assert.Throws<FormatException>(() => new WfMag("5 or 1=1", TypDokumentu.ZAMOWIENIE));
    }
}

/// <summary>
/// WF-MAG older than 7.70 (stary.sql): no delivery places, and a contractor without TELEFON_FIRMOWY.
/// </summary>
public class StaryWfMagTests : IClassFixture<SerwerStaryWfMag>
{
    [Fact]
    public void StaraWersja_BezMiejscDostawyITelefonu()
    {
        WfMag wfMag = new WfMag("5", TypDokumentu.ZAMOWIENIE);

        // Assert.Single fails unless exactly one address is read, and it returns that address.
        Adres adres = Assert.Single(wfMag.adresyOdbiorcy);
        Assert.Equal("ul. Długa 7", adres.ulica);
        // A missing TELEFON_FIRMOWY column must give null, not an empty string.
        Assert.Null(adres.telefon);
    }
}
