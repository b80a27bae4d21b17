-- A small WF-MAG data set for the example and the tests, loaded by stubs/SqlServer after wfmag.sql.
INSERT INTO WAPRODBSTATE VALUES (1, 3, 'WF-MAG', '7.92.0', '7.92', '2026-12-01 08:00:00', '', 1);
INSERT INTO FIRMA VALUES (1, 'Sklep Przykładowy Sp. z o.o.', 2);
INSERT INTO ADRESY_FIRMY VALUES (1, 1, 'ul. Magazynowa', '5', NULL, '00-950', 'Warszawa', 'PL', '221111111', 'magazyn@sklep.example');
INSERT INTO ADRESY_FIRMY VALUES (2, 1, 'ul. Główna', '10', '2', '30-001', 'Kraków', 'PL', '122222222', 'biuro@sklep.example');
INSERT INTO MAGAZYN VALUES (1, 1);
INSERT INTO KONTRAHENT VALUES (12, 1, 'Jan Kowalski', '31-100', 'Kraków', 'ul. Długa 7', 'PL', '600100200', 'jan@kowalski.example', 21);
INSERT INTO KONTRAHENT VALUES (13, 1, 'Bar O''Neill', '50-001', 'Wrocław', 'Rynek 1', 'PL', '700700700', 'bar@oneill.example', NULL);
INSERT INTO KONTAKT VALUES (1, 12, '126000000', '601601601', 'biuro@kowalski.example');
INSERT INTO MIEJSCE_DOSTAWY VALUES (20, 12, 'PL', '02-001', 'Warszawa', 'ul. Prosta 1', 'Kowalski Oddział', 'Anna Kowalska', '602000000');
INSERT INTO MIEJSCE_DOSTAWY VALUES (21, 12, 'PL', '80-001', 'Gdańsk', 'ul. Morska 3', NULL, 'Jan Kowalski', '603000000');
INSERT INTO RACHUNEK_FIRMY VALUES (1, '61', '109010140000071219812874', 1);
INSERT INTO RACHUNEK_FIRMY VALUES (2, '27', '114020040000350230599137', 0);
INSERT INTO ARTYKUL VALUES (1, 0.5, 'kg');
INSERT INTO ARTYKUL VALUES (2, 200, 'g');
INSERT INTO FORMA_PLATNOSCI VALUES (1, 'Przelew');
INSERT INTO FORMA_PLATNOSCI VALUES (2, 'Pobranie');
INSERT INTO FORMA_PLATNOSCI VALUES (3, 'Gotówka');

-- orders 5 (2026-12-01, delivered to place 20, cash on delivery) and 6 (2026-12-05, on a DPD list)
INSERT INTO ZAMOWIENIE (ID_ZAMOWIENIA, ID_FIRMY, ID_KONTRAHENTA, NUMER, DATA, WARTOSC_BRUTTO, FORMA_PLATNOSCI, ID_RACHUNKU, STATUS_ZAM, UWAGI, POLE1)
    VALUES (5, 1, 12, 'ZO 5/2026', 82518, 246.00, 'Pobranie', 2, 'N', 'Dzwonić przed', 'pilne');
INSERT INTO ZAMOWIENIE (ID_ZAMOWIENIA, ID_FIRMY, ID_KONTRAHENTA, NUMER, DATA, WARTOSC_BRUTTO, FORMA_PLATNOSCI, ID_RACHUNKU, STATUS_ZAM)
    VALUES (6, 1, 13, 'ZO 6/2026', 82522, 100.00, 'Przelew', 1, 'N');
INSERT INTO POZYCJA_ZAMOWIENIA VALUES (1, 5, 1, 4);
INSERT INTO POZYCJA_ZAMOWIENIA VALUES (2, 5, 2, 3);
INSERT INTO DOSTAWA VALUES (1, 5, NULL, 20);
INSERT INTO MAG_REJESTR_ZMIAN_STATUSOW_ZAMOWIEN VALUES (1, 5, '2026-12-01 09:00:00');
INSERT INTO MAG_REJESTR_ZMIAN_STATUSOW_ZAMOWIEN VALUES (2, 5, '2026-12-02 09:00:00');
INSERT INTO MAG_REJESTR_ZMIAN_STATUSOW_ZAMOWIEN_OPIS VALUES (1, 1, 'Przyjęte');
INSERT INTO MAG_REJESTR_ZMIAN_STATUSOW_ZAMOWIEN_OPIS VALUES (2, 2, 'W realizacji');
INSERT INTO _DPD_listy VALUES (6, 202);

-- warehouse document 7 (2026-12-03) issued for trade document 9; trade document 10 has none
INSERT INTO DOKUMENT_MAGAZYNOWY (ID_DOK_MAGAZYNOWEGO, ID_MAGAZYNU, ID_KONTRAHENTA, ID_DOKUMENTU_HANDLOWEGO, NUMER, DATA, WARTOSC_BRUTTO)
    VALUES (7, 1, 12, 9, 'WZ 7/2026', 82520, 123.00);
INSERT INTO POZYCJA_DOKUMENTU_MAGAZYNOWEGO VALUES (1, 7, 1, 3);
INSERT INTO DOSTAWA VALUES (2, NULL, 7, 20);
INSERT INTO DOKUMENT_HANDLOWY (ID_DOKUMENTU_HANDLOWEGO, ID_MAGAZYNU, ID_KONTRAHENTA, NUMER, DATA_WYSTAWIENIA, WARTOSC_BRUTTO, FORMA_PLATNOSCI)
    VALUES (9, 1, 12, 'FV 9/2026', 82520, 123.00, 'Przelew');
INSERT INTO DOKUMENT_HANDLOWY (ID_DOKUMENTU_HANDLOWEGO, ID_MAGAZYNU, ID_KONTRAHENTA, NUMER, DATA_WYSTAWIENIA, WARTOSC_BRUTTO, FORMA_PLATNOSCI)
    VALUES (10, 1, 13, 'FV 10/2026', 82522, 55.50, 'Pobranie');

-- the add-on's own tables, as its set-up and settings windows leave them
create table _IMAG_MAPOWANIEPOBRANIA (id Int, nazwa VARCHAR(255), is_enabled Int);
INSERT INTO _IMAG_MAPOWANIEPOBRANIA VALUES (0, 'Przelew', 0);
INSERT INTO _IMAG_MAPOWANIEPOBRANIA VALUES (0, 'Pobranie', 1);
INSERT INTO _IMAG_MAPOWANIEPOBRANIA VALUES (0, 'Gotówka', 0);
create table _IMAG_PP (id int identity primary key, guid uniqueidentifier, nrlistu varchar(max), adres varchar(max),
    status varchar(max), opis varchar(max), rodzaj varchar(max), dataWyslania datetime, dataZmianyStatusu datetime);
INSERT INTO _IMAG_PP (guid, nrlistu, adres, status, opis, rodzaj, dataWyslania, dataZmianyStatusu)
    VALUES ('0d6f2a34-5b1e-4c0a-9a11-2f0c8e7b1a01', '00659007734210000001', 'Anna Kowalska, ul. Prosta 1, 02-001 Warszawa',
    'Nadanie', 'ZO 5/2026', 'Paczka pocztowa', '2026-12-01 10:00:00', '2026-12-01 10:00:00');
INSERT INTO _IMAG_PP (guid, nrlistu, adres, status, opis, rodzaj, dataWyslania, dataZmianyStatusu)
    VALUES ('0d6f2a34-5b1e-4c0a-9a11-2f0c8e7b1a02', '00659007734210000002', 'Jan Kowalski, ul. Długa 7, 31-100 Kraków',
    'Doręczono', 'WZ 7/2026', 'Pocztex Kurier48', '2026-12-03 12:30:00', '2026-12-04 11:00:00');
INSERT INTO _IMAG_PP (guid, nrlistu, adres, status, opis, rodzaj, dataWyslania, dataZmianyStatusu)
    VALUES ('0d6f2a34-5b1e-4c0a-9a11-2f0c8e7b1a03', '00659007734210000003', 'Bar O''Neill, Rynek 1, 50-001 Wrocław',
    'Nadanie', 'FV 10/2026', 'List polecony', '2026-11-20 08:00:00', '2026-11-20 08:00:00');
