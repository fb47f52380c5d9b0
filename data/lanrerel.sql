-- lanrerel.mdb: an SQLite file standing in for the Access database of that name (see stubs/Jet).
-- The build makes it in the output folder when it is absent (stubs/Jet/Jet.targets).
BEGIN;
CREATE TABLE lanrerelUser (
	autoPassword TEXT COLLATE NOCASE,
	lastLogin TEXT COLLATE NOCASE,
	ownerID TEXT COLLATE NOCASE,
	userID TEXT COLLATE NOCASE,
	userPassword TEXT COLLATE NOCASE
);
INSERT INTO lanrerelUser (userID, userPassword, autoPassword, ownerID, lastLogin) VALUES ('', ' ', 'N', ' ', ' ');
COMMIT;
