/*
 * Holds one contact address with a default flag, and defines value equality over six of its fields
 * so two separately built addresses can compare and hash as the same.
 */
using System;

namespace pp

{
    public class Adres
    {
        public string nazwa { get; set; }
        public string ulica { get; set; }
        public string kod { get; set; }
        public string miejscowosc { get; set; }
        public string kraj { get; set; }
        public string telefon { get; set; }
        public string mail { get; set; }
        public bool jestDomyslny { get; set; }

        /// <summary>
        /// Two addresses are equal when nazwa, ulica, kod, miejscowosc, kraj and telefon match by
        /// ordinal string comparison, with null equal to null; mail and jestDomyslny are ignored.
        /// </summary>
        public override bool Equals(object obj)
        {
            // Any object that is not an Adres, and null, gives false here.
            Adres k = obj as Adres;
            if (k == null)
            {
                return false;
            }
            return this.nazwa == k.nazwa &&
                this.ulica == k.ulica &&
                this.kod == k.kod &&
                this.miejscowosc == k.miejscowosc &&
                this.kraj == k.kraj &&
                this.telefon == k.telefon;
        }
        public override int GetHashCode()
        {
            // The same fields as Equals, so equal addresses hash alike.
            return Tuple.Create(nazwa, ulica, kod, miejscowosc, kraj, telefon).GetHashCode();
        }
    }
}
