-- Stand-in for the host's SQL Server database (run into PostgreSQL by setup.sh): only the tables
-- and columns that the plug-in's SQL names, no rows. isnull and the text + operator let the
-- plug-in's SQL Server queries run unchanged.
CREATE FUNCTION isnull(anycompatible, anycompatible) RETURNS anycompatible AS 'SELECT coalesce($1, $2)' LANGUAGE SQL IMMUTABLE;
CREATE OPERATOR + (LEFTARG = text, RIGHTARG = text, FUNCTION = textcat);

CREATE TABLE adr__Ewid (
	adr_IdObiektu int NOT NULL,
	adr_TypAdresu int NOT NULL,
	adr_Nazwa varchar(255),
	adr_NIP varchar(20)
);

CREATE TABLE adr_Historia (
	adrh_Id int PRIMARY KEY,
	adrh_Nazwa varchar(255)
);

CREATE TABLE sl_FormaPlatnosci (
	fp_Id int PRIMARY KEY,
	fp_CentId int,
	fp_InstKredytId int
);

CREATE TABLE sl_Magazyn (
	mag_Id int PRIMARY KEY,
	mag_Symbol varchar(3),
	mag_Nazwa varchar(50)
);

CREATE TABLE pd_Uzytkownik (
	uz_Id int PRIMARY KEY,
	uz_Identyfikator varchar(20),
	uz_Status int
);

CREATE TABLE dok__Dokument (
	dok_Id int PRIMARY KEY,
	dok_Typ int NOT NULL,
	dok_Podtyp int,
	dok_Nr int,
	dok_NrPelny varchar(30),
	dok_DataWyst timestamp,
	dok_MagId int,
	dok_PlatnikAdreshId int,
	dok_WartBrutto numeric(19,2),
	dok_KwWartosc numeric(19,2),
	dok_KwGotowka numeric(19,2),
	dok_KwKarta numeric(19,2),
	dok_KwKredyt numeric(19,2),
	dok_KwPrzelew numeric(19,2),
	dok_KwDoZaplaty numeric(19,2),
	dok_KartaId int,
	dok_KredytId int
);
