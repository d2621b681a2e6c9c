-- Store schema of AuthorizationDataModel for SQLite: one table per entity set.
-- Authorization links to Service and Application through nullable columns.
CREATE TABLE IF NOT EXISTS "Service" (
    "Id" INTEGER PRIMARY KEY AUTOINCREMENT,
    "PrivateKey" TEXT NOT NULL,
    "Description" TEXT NOT NULL,
    "ServiceKey" TEXT NOT NULL,
    "PublicKey" TEXT NOT NULL
);

CREATE TABLE IF NOT EXISTS "Application" (
    "Id" INTEGER PRIMARY KEY AUTOINCREMENT,
    "Description" TEXT NOT NULL,
    "ApplicationKey" TEXT NOT NULL
);

CREATE TABLE IF NOT EXISTS "Authorization" (
    "Id" INTEGER PRIMARY KEY AUTOINCREMENT,
    "CorporateId" TEXT NOT NULL,
    "Pcc" TEXT NOT NULL,
    "ClientId" TEXT NOT NULL,
    "AppVersion" TEXT NOT NULL,
    "Authorized" BIT NOT NULL,
    "Service_Id" INTEGER NULL REFERENCES "Service" ("Id"),
    "Application_Id" INTEGER NULL REFERENCES "Application" ("Id")
);

CREATE TABLE IF NOT EXISTS "ErrorCode" (
    "Id" INTEGER PRIMARY KEY AUTOINCREMENT,
    "Description" TEXT NOT NULL,
    "Activity" TEXT NOT NULL,
    "ApplicationKey" TEXT NOT NULL,
    "ServiceKey" TEXT NOT NULL,
    "Authorization_Id" INTEGER NOT NULL,
    "TimeStamp" DATETIME NOT NULL
);
