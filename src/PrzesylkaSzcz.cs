/*
 * A data holder with no logic for one sent parcel: an int id, a Guid, five strings and two
 * DateTime values, which stay DateTime.MinValue until set.
 */
using System;

namespace pp
{
    /// <summary>
    /// Wysłana przesyłka z rejestru _IMAG_PP
    /// </summary>
    public class PrzesylkaSzcz
    {
        public int id { get; set; }
        public Guid guid { get; set; }
        public string nrListu { get; set; }
        public string adres { get; set; }
        public string opis { get; set; }
        public string rodzaj { get; set; }
        public string ostatnieZdarzenie { get; set; }
        public DateTime dataWyslania { get; set; }
        public DateTime dataZmianyStatusu { get; set; }
    }
}
