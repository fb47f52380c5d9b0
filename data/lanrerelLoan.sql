-- lanrerelLoan.mdb: an SQLite file standing in for the Access database of that name (see stubs/Jet).
-- The build makes it in the output folder when it is absent (stubs/Jet/Jet.targets).
BEGIN;
CREATE TABLE loanList (
	loanID INTEGER PRIMARY KEY AUTOINCREMENT,
	fixed TEXT COLLATE NOCASE DEFAULT 'N',
	loanCompany TEXT COLLATE NOCASE,
	loandate TEXT COLLATE NOCASE,
	loanName TEXT COLLATE NOCASE,
	loanNow INTEGER DEFAULT 0,
	loanOriginal INTEGER DEFAULT 0,
	loanPartnerName TEXT COLLATE NOCASE,
	loanpaytotal INTEGER DEFAULT 0,
	loanPhone TEXT COLLATE NOCASE,
	loanstatus INTEGER DEFAULT 0,
	loanTotal INTEGER DEFAULT 0,
	loanTree INTEGER DEFAULT 0
);
CREATE TABLE loanSetup (
	allLoan TEXT COLLATE NOCASE,
	recentMonth INTEGER DEFAULT 0
);
INSERT INTO loanSetup (recentMonth, allLoan) VALUES (0, 'N');
COMMIT;
