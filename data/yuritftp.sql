-- yuritftp.mdb: an SQLite file standing in for the Access database of that name (see stubs/Jet).
-- The build makes it in the output folder when it is absent (stubs/Jet/Jet.targets).
BEGIN;
CREATE TABLE lanrerelFtp (
	ftp1 TEXT COLLATE NOCASE,
	ftp2 TEXT COLLATE NOCASE,
	ftp3 TEXT COLLATE NOCASE,
	ftp4 TEXT COLLATE NOCASE,
	ftp5 TEXT COLLATE NOCASE,
	ftp6 TEXT COLLATE NOCASE,
	ftp7 TEXT COLLATE NOCASE,
	ftpID TEXT COLLATE NOCASE,
	ftpPW TEXT COLLATE NOCASE,
	lastFtp TEXT COLLATE NOCASE
);
INSERT INTO lanrerelFtp (ftpID, ftpPW, lastFtp, ftp1, ftp2, ftp3, ftp4, ftp5, ftp6, ftp7) VALUES (' ', ' ', ' ', 'Y', 'N', 'N', 'N', 'N', 'N', 'N');
COMMIT;
