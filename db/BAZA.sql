CREATE TABLE KOMITENT (
    SifKomit int NOT NULL PRIMARY KEY,
    ImeKomit1 nvarchar(100) NULL
);
