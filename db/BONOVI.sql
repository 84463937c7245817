CREATE TABLE Reklamacije (
    BrojPoduzeca int NOT NULL,
    CM int NOT NULL,
    RB bigint NOT NULL,
    Kupac nvarchar(50) NOT NULL,
    Telefon nvarchar(20) NOT NULL,
    BarCode nvarchar(20) NOT NULL,
    NazivMat nvarchar(500) NOT NULL,
    Račun nvarchar(20) NOT NULL,
    Opis nvarchar(500) NOT NULL,
    Reklamirano datetime NOT NULL,
    Operater nvarchar(10) NOT NULL,
    Riješeno datetime NULL,
    Riješio nvarchar(10) NULL,
    Napomena nvarchar(500) NULL,
    Razduženo datetime NULL,
    Razdužio nvarchar(10) NULL,
    CONSTRAINT PK_Reklamacije PRIMARY KEY (BrojPoduzeca, CM, RB)
);
