-- lanrerelPostIt.mdb: an SQLite file standing in for the Access database of that name (see stubs/Jet).
-- The build makes it in the output folder when it is absent (stubs/Jet/Jet.targets).
BEGIN;
CREATE TABLE postIt (
	postItID INTEGER PRIMARY KEY AUTOINCREMENT,
	locationX INTEGER DEFAULT 0,
	locationY INTEGER DEFAULT 0,
	postDate TEXT COLLATE NOCASE,
	postMemo TEXT COLLATE NOCASE,
	postMemoText TEXT COLLATE NOCASE,
	postState TEXT COLLATE NOCASE,
	sizeHeight INTEGER DEFAULT 0,
	sizeWidth INTEGER DEFAULT 0,
	skinType TEXT COLLATE NOCASE,
	topMost TEXT COLLATE NOCASE
);
CREATE TABLE postItSetup (
	titleBarChk TEXT COLLATE NOCASE,
	resizeImageChk TEXT COLLATE NOCASE,
	wordwrapChk TEXT COLLATE NOCASE,
	scrollBarChk TEXT COLLATE NOCASE,
	startType TEXT COLLATE NOCASE
);
INSERT INTO postItSetup (titleBarChk, resizeImageChk, wordwrapChk, scrollBarChk, startType) VALUES ('1', '1', '1', '1', '1');
COMMIT;
