// WF-MAG's part: points the add-on at the database, opens it on a document and prints what it loaded.
// mono example.exe CONNECTION-STRING ID ZAMOWIENIE|DOKUMENT_MAGAZYNOWY|DOKUMENT_HANDLOWY|BRAK
using System;
using pp;

namespace przyklad
{
    /// <summary>
    /// Takes the connection string, document id and document type from the command line, storing
    /// the connection string in the static SQL.connStr before WfMag is built. It then prints the
    /// sender, each recipient, and the document's number, amount, weight, cash-on-delivery flag and
    /// account. The third argument must spell a TypDokumentu member exactly, or Enum.Parse throws.
    /// </summary>
    class Program
    {
        static void Main(string[] args)
        {
            SQL.connStr = args[0];
            WfMag wfMag = new WfMag(args[1], (TypDokumentu)Enum.Parse(typeof(TypDokumentu), args[2]));

            Console.WriteLine("Nadawca:  " + Opis(wfMag.adresNadawcy));
            foreach (Adres adres in wfMag.adresyOdbiorcy)
                Console.WriteLine("Odbiorca: " + Opis(adres) + (adres.jestDomyslny ? " (domyślny)" : ""));
            Console.WriteLine("Numer:    " + wfMag.numerDokumentu);
            Console.WriteLine("Kwota:    " + wfMag.kwotaDokumentu);
            Console.WriteLine("Waga:     " + wfMag.waga);
            Console.WriteLine("Pobranie: " + (wfMag.pobranie ? "tak" : "nie"));
            Console.WriteLine("Rachunek: " + wfMag.nrRachunku);
        }

        /// <summary>
        /// A missing address prints as "brak". Null fields become empty entries between the commas,
        /// because string.Join treats null elements as empty.
        /// </summary>
        static string Opis(Adres adres)
        {
            if (adres == null)
                return "brak";
            return string.Join(", ", adres.nazwa, adres.ulica, adres.kod + " " + adres.miejscowosc, adres.kraj, adres.telefon);
        }
    }
}
