namespace pp
{
    /// <summary>
    /// Rodzaj dokumentu WF-MAG; nazwy są zarazem nazwami tabel (QUERY).
    /// </summary>
    public enum TypDokumentu
    {
        BRAK,
        ZAMOWIENIE,
        DOKUMENT_MAGAZYNOWY,
        DOKUMENT_HANDLOWY
    }
}
