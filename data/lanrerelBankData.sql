-- lanrerelBankData.mdb: an SQLite file standing in for the Access database of that name (see stubs/Jet).
-- The build makes it in the output folder when it is absent (stubs/Jet/Jet.targets).
BEGIN;
CREATE TABLE autoBank (
	abid INTEGER PRIMARY KEY AUTOINCREMENT,
	bankAccount TEXT COLLATE NOCASE,
	bankid INTEGER DEFAULT 0,
	bankSn TEXT COLLATE NOCASE,
	bankType TEXT COLLATE NOCASE,
	bankUserID TEXT COLLATE NOCASE,
	bankUserPassword TEXT COLLATE NOCASE,
	bpw TEXT COLLATE NOCASE
);
CREATE TABLE bankHistory (
	bankDate TEXT COLLATE NOCASE,
	bankid TEXT COLLATE NOCASE,
	bankMemo TEXT COLLATE NOCASE,
	bankMoney INTEGER DEFAULT 0
);
COMMIT;
