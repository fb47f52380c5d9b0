-- lanrerelSkin.mdb: an SQLite file standing in for the Access database of that name (see stubs/Jet).
-- The build makes it in the output folder when it is absent (stubs/Jet/Jet.targets).
BEGIN;
CREATE TABLE skinSetup (
	memoShow TEXT COLLATE NOCASE,
	menuShow TEXT COLLATE NOCASE,
	photoShow TEXT COLLATE NOCASE,
	startSkin INTEGER DEFAULT 0,
	statusShow TEXT COLLATE NOCASE
);
CREATE TABLE skinTable (
	skinIndex INTEGER PRIMARY KEY AUTOINCREMENT,
	skinFile TEXT COLLATE NOCASE,
	skinIncrement INTEGER DEFAULT 0,
	skinName TEXT COLLATE NOCASE
);
INSERT INTO skinSetup (startSkin, statusShow, menuShow, memoShow, photoShow) VALUES (0, 'Y', 'Y', 'Y', 'Y');
COMMIT;
