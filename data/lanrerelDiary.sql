-- lanrerelDiary.mdb: an SQLite file standing in for the Access database of that name (see stubs/Jet).
-- The build makes it in the output folder when it is absent (stubs/Jet/Jet.targets).
BEGIN;
CREATE TABLE diary (
	diaryDate TEXT COLLATE NOCASE,
	diaryEmotion INTEGER DEFAULT 0,
	diaryHour TEXT COLLATE NOCASE,
	diaryMonth INTEGER DEFAULT 0,
	diaryText TEXT COLLATE NOCASE,
	diaryTextRtf TEXT COLLATE NOCASE,
	diaryTime TEXT COLLATE NOCASE,
	diaryWeather INTEGER DEFAULT 0,
	diaryWeek TEXT COLLATE NOCASE
);
CREATE TABLE diarySetUp (
	diaryPassword TEXT COLLATE NOCASE
);
INSERT INTO diarySetUp (diaryPassword) VALUES (' ');
COMMIT;
