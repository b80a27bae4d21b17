-- Stand-in for WF-MAG's database: its tables with just the columns the add-on reads or writes. No rows.
CREATE TABLE WAPRODBSTATE (IDTAB int, PRGKOD int, PRGNAZWA varchar(100), PRGWER varchar(20), DBWER varchar(20),
    START datetime, ConfigInfo varchar(max), WORKSTATIONS int);
CREATE TABLE FIRMA (ID_FIRMY int primary key, NAZWA_PELNA varchar(200), ID_ADRESU_DOMYSLNEGO int);
CREATE TABLE ADRESY_FIRMY (ID_ADRESY_FIRMY int primary key, ID_FIRMY int, ULICA varchar(50), NR_DOMU varchar(10),
    NR_LOKALU varchar(10), KOD_POCZTOWY varchar(10), MIEJSCOWOSC varchar(50), SYM_KRAJU varchar(3),
    TELEFON varchar(35), E_MAIL varchar(100));
CREATE TABLE MAGAZYN (ID_MAGAZYNU int primary key, ID_FIRMY int);
CREATE TABLE KONTRAHENT (ID_KONTRAHENTA int primary key, ID_FIRMY int, NAZWA varchar(200), KOD_POCZTOWY varchar(10),
    MIEJSCOWOSC varchar(50), ULICA_LOKAL varchar(70), SYM_KRAJU varchar(3), TELEFON_FIRMOWY varchar(35),
    ADRES_EMAIL varchar(100), ID_MIEJSCA_DOSTAWY_DOM int);
CREATE TABLE KONTAKT (ID_KONTAKTU int primary key, ID_KONTRAHENTA int, TEL varchar(35), TEL_KOM varchar(35),
    E_MAIL varchar(100));
CREATE TABLE MIEJSCE_DOSTAWY (ID_MIEJSCA_DOSTAWY int primary key, ID_KONTRAHENTA int, SYM_KRAJU varchar(3),
    KOD_POCZTOWY varchar(10), MIEJSCOWOSC varchar(50), ULICA_LOKAL varchar(70), FIRMA varchar(200),
    ODBIORCA varchar(200), TEL varchar(35));
CREATE TABLE DOSTAWA (ID_DOSTAWY int primary key, ID_ZAMOWIENIA int, ID_DOK_MAGAZYNOWEGO int, ID_MIEJSCA_DOSTAWY int);
CREATE TABLE RACHUNEK_FIRMY (ID_RACHUNKU int primary key, LK varchar(2), NUMER_RACHUNKU varchar(30), DOMYSLNY_WAL int);
CREATE TABLE ARTYKUL (ID_ARTYKULU int primary key, WAGA decimal(16,6), JED_WAGI varchar(10));
-- DATA and DATA_WYSTAWIENIA are WF-MAG day numbers (days since 1900-01-01 plus 36163)
CREATE TABLE ZAMOWIENIE (ID_ZAMOWIENIA int primary key, ID_FIRMY int, ID_KONTRAHENTA int, NUMER varchar(30), DATA int,
    WARTOSC_BRUTTO decimal(16,2), FORMA_PLATNOSCI varchar(50), ID_RACHUNKU int, STATUS_ZAM char(1), UWAGI varchar(max),
    INFORMACJE_DODATKOWE varchar(max), POLE1 varchar(100), POLE2 varchar(100), POLE3 varchar(100), POLE4 varchar(100),
    POLE5 varchar(100), POLE6 varchar(100), POLE7 varchar(100), POLE8 varchar(100), POLE9 varchar(100), POLE10 varchar(100));
CREATE TABLE POZYCJA_ZAMOWIENIA (ID_POZYCJI_ZAMOWIENIA int primary key, ID_ZAMOWIENIA int, ID_ARTYKULU int,
    ZAMOWIONO decimal(16,6));
CREATE TABLE DOKUMENT_MAGAZYNOWY (ID_DOK_MAGAZYNOWEGO int primary key, ID_MAGAZYNU int, ID_KONTRAHENTA int,
    ID_DOKUMENTU_HANDLOWEGO int, NUMER varchar(30), DATA int, WARTOSC_BRUTTO decimal(16,2), UWAGI varchar(max),
    POLE1 varchar(100), POLE2 varchar(100), POLE3 varchar(100), POLE4 varchar(100), POLE5 varchar(100),
    POLE6 varchar(100), POLE7 varchar(100), POLE8 varchar(100), POLE9 varchar(100), POLE10 varchar(100));
CREATE TABLE POZYCJA_DOKUMENTU_MAGAZYNOWEGO (ID_POZ_DOK_MAG int primary key, ID_DOK_MAGAZYNOWEGO int, ID_ARTYKULU int,
    ILOSC decimal(16,6));
CREATE TABLE DOKUMENT_HANDLOWY (ID_DOKUMENTU_HANDLOWEGO int primary key, ID_MAGAZYNU int, ID_KONTRAHENTA int,
    NUMER varchar(30), DATA_WYSTAWIENIA int, WARTOSC_BRUTTO decimal(16,2), FORMA_PLATNOSCI varchar(50), UWAGI varchar(max),
    POLE1 varchar(100), POLE2 varchar(100), POLE3 varchar(100), POLE4 varchar(100), POLE5 varchar(100),
    POLE6 varchar(100), POLE7 varchar(100), POLE8 varchar(100), POLE9 varchar(100), POLE10 varchar(100));
CREATE TABLE FORMA_PLATNOSCI (ID_FORMY_PLATNOSCI int primary key, NAZWA varchar(50));
CREATE TABLE FORMA_DOSTAWY (ID_FORMY_DOSTAWY int identity primary key, ID_FIRMY int, NAZWA varchar(100),
    TYP_DOSTAWY varchar(10), SYSTEMOWA int);
CREATE TABLE MAG_OPERACJE_DODATKOWE (ID_OPERACJI int identity primary key, KOD_GRUPY varchar(20), NAZWA varchar(100),
    SKROT_KLAWISZOWY varchar(20), SKROT_KLAWISZOWY_KOD int, KOD_OPERACJI varchar(50), GRUPOWANIE int,
    FUNKCJA_ZEWNETRZNA int, PARAMETRY varchar(20), SCIEZKA varchar(255), INFO varchar(255), ODSWIEZ_LISTE int,
    KASUJ_ZAZNACZENIE int);
CREATE TABLE MAG_REJESTR_ZMIAN_STATUSOW_ZAMOWIEN (ID_REJESTRU_ZMIAN int primary key, ID_DOKUMENTU int, DATAICZAS datetime);
CREATE TABLE MAG_REJESTR_ZMIAN_STATUSOW_ZAMOWIEN_OPIS (ID_OPISU int primary key, ID_REJESTRU_ZMIAN int, OPIS varchar(max));
CREATE TABLE _DPD_listy (ID_DOK int, TYP int);
