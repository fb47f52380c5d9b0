-- lanrerelCalendar.mdb: an SQLite file standing in for the Access database of that name (see stubs/Jet).
-- The build makes it in the output folder when it is absent (stubs/Jet/Jet.targets).
BEGIN;
CREATE TABLE calendar (
	caldate TEXT COLLATE NOCASE,
	calHoliday TEXT COLLATE NOCASE,
	calKind TEXT COLLATE NOCASE,
	calType TEXT COLLATE NOCASE
);
INSERT INTO calendar (caldate, calType, calKind, calHoliday) VALUES ('99990101', '명절', '양력', 'Y');
INSERT INTO calendar (caldate, calType, calKind, calHoliday) VALUES ('99990301', '국경일', '양력', 'Y');
INSERT INTO calendar (caldate, calType, calKind, calHoliday) VALUES ('99990505', '국가기념일', '양력', 'Y');
INSERT INTO calendar (caldate, calType, calKind, calHoliday) VALUES ('99990606', '국가기념일', '양력', 'Y');
INSERT INTO calendar (caldate, calType, calKind, calHoliday) VALUES ('99990815', '국경일', '양력', 'Y');
INSERT INTO calendar (caldate, calType, calKind, calHoliday) VALUES ('99991003', '국경일', '양력', 'Y');
INSERT INTO calendar (caldate, calType, calKind, calHoliday) VALUES ('99991009', '국경일', '양력', 'Y');
INSERT INTO calendar (caldate, calType, calKind, calHoliday) VALUES ('99991225', '명절', '양력', 'Y');
INSERT INTO calendar (caldate, calType, calKind, calHoliday) VALUES ('99990101', '명절', '음력', 'Y');
INSERT INTO calendar (caldate, calType, calKind, calHoliday) VALUES ('99990102', '명절', '음력', 'Y');
INSERT INTO calendar (caldate, calType, calKind, calHoliday) VALUES ('99990408', '명절', '음력', 'Y');
INSERT INTO calendar (caldate, calType, calKind, calHoliday) VALUES ('99990814', '명절', '음력', 'Y');
INSERT INTO calendar (caldate, calType, calKind, calHoliday) VALUES ('99990815', '명절', '음력', 'Y');
INSERT INTO calendar (caldate, calType, calKind, calHoliday) VALUES ('99990816', '명절', '음력', 'Y');
COMMIT;
