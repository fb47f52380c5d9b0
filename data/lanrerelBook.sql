-- lanrerelBook.mdb: an SQLite file standing in for the Access database of that name (see stubs/Jet).
-- No code reads a table of it; the backup, USB, FTP and restore lists copy it, so it must exist (empty).
PRAGMA user_version = 1;
