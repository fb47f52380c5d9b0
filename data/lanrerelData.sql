-- lanrerelData.mdb: an SQLite file standing in for the Access database of that name (see stubs/Jet).
-- The build makes it in the output folder when it is absent (stubs/Jet/Jet.targets).
BEGIN;
CREATE TABLE acquaintanceGroup (
	agno INTEGER PRIMARY KEY AUTOINCREMENT,
	agName TEXT COLLATE NOCASE
);
CREATE TABLE acquaintanceTable (
	a_id INTEGER PRIMARY KEY AUTOINCREMENT,
	a_address TEXT COLLATE NOCASE DEFAULT ' ',
	a_memo TEXT COLLATE NOCASE DEFAULT ' ',
	a_tel TEXT COLLATE NOCASE DEFAULT ' ',
	acquaintance TEXT COLLATE NOCASE,
	agno INTEGER DEFAULT 0
);
CREATE TABLE bankDetail (
	bankDetailID INTEGER PRIMARY KEY AUTOINCREMENT,
	bankDate TEXT COLLATE NOCASE,
	bankDateDay TEXT COLLATE NOCASE,
	bankID INTEGER DEFAULT 0,
	bankMemo TEXT COLLATE NOCASE,
	bankMoney INTEGER DEFAULT 0,
	bankType INTEGER DEFAULT 0,
	bankWeek INTEGER DEFAULT 0,
	cardid INTEGER DEFAULT -1,
	n_share TEXT COLLATE NOCASE DEFAULT 'I',
	refBankDetailID INTEGER DEFAULT 0,
	treeid INTEGER DEFAULT 0
);
CREATE TABLE bankTable (
	bankID INTEGER PRIMARY KEY AUTOINCREMENT,
	accountType INTEGER DEFAULT 0,
	bankAccountNumber TEXT COLLATE NOCASE,
	bankdate TEXT COLLATE NOCASE,
	bankMemo TEXT COLLATE NOCASE,
	bankMoney INTEGER DEFAULT 0,
	bankName TEXT COLLATE NOCASE,
	bankOrder INTEGER DEFAULT 0,
	bankStatus TEXT COLLATE NOCASE DEFAULT 'Y',
	bankVisible INTEGER DEFAULT 1,
	n_share TEXT COLLATE NOCASE DEFAULT 'I'
);
CREATE TABLE budgetList (
	bid INTEGER PRIMARY KEY AUTOINCREMENT,
	bmonth1 INTEGER DEFAULT 0,
	bmonth10 INTEGER DEFAULT 0,
	bmonth11 INTEGER DEFAULT 0,
	bmonth12 INTEGER DEFAULT 0,
	bmonth2 INTEGER DEFAULT 0,
	bmonth3 INTEGER DEFAULT 0,
	bmonth4 INTEGER DEFAULT 0,
	bmonth5 INTEGER DEFAULT 0,
	bmonth6 INTEGER DEFAULT 0,
	bmonth7 INTEGER DEFAULT 0,
	bmonth8 INTEGER DEFAULT 0,
	bmonth9 INTEGER DEFAULT 0,
	byear INTEGER DEFAULT 0,
	n_share TEXT COLLATE NOCASE DEFAULT 'I',
	treeID INTEGER DEFAULT 0
);
CREATE TABLE budgetTable (
	budgetID INTEGER PRIMARY KEY AUTOINCREMENT,
	budgetAmount INTEGER DEFAULT 0,
	treeid INTEGER DEFAULT 0
);
CREATE TABLE calendarNoteMemoTable (
	memoData TEXT COLLATE NOCASE,
	memoDate TEXT COLLATE NOCASE
);
CREATE TABLE cardHistoryTable (
	sn TEXT COLLATE NOCASE
);
CREATE TABLE cardTable (
	cardid INTEGER PRIMARY KEY AUTOINCREMENT,
	bankID INTEGER DEFAULT 0,
	cardCashFrom TEXT COLLATE NOCASE,
	cardCashTo TEXT COLLATE NOCASE,
	cardCompany INTEGER DEFAULT 0,
	cardDateFrom TEXT COLLATE NOCASE,
	cardDateTo TEXT COLLATE NOCASE,
	cardExpireDate TEXT COLLATE NOCASE,
	cardMemo TEXT COLLATE NOCASE,
	cardName TEXT COLLATE NOCASE,
	cardNumber TEXT COLLATE NOCASE,
	cardOrder INTEGER DEFAULT 0,
	cardPayDay TEXT COLLATE NOCASE,
	cardStatus TEXT COLLATE NOCASE DEFAULT 'Y',
	cardType INTEGER DEFAULT 0,
	cardVisible INTEGER DEFAULT 1,
	n_share TEXT COLLATE NOCASE DEFAULT 'I'
);
CREATE TABLE deletedNoteID (
	chk TEXT COLLATE NOCASE,
	noteID INTEGER DEFAULT 0
);
CREATE TABLE fixedOutput (
	fixedID INTEGER PRIMARY KEY AUTOINCREMENT,
	acquaintance TEXT COLLATE NOCASE,
	bankID INTEGER DEFAULT 0,
	cardID INTEGER DEFAULT 0,
	dateType INTEGER DEFAULT 0,
	fixedDay TEXT COLLATE NOCASE,
	insureid INTEGER DEFAULT 0,
	lastRegistered TEXT COLLATE NOCASE,
	loanID INTEGER DEFAULT 0,
	n_share TEXT COLLATE NOCASE DEFAULT 'I',
	nextRegister TEXT COLLATE NOCASE,
	noteMemo TEXT COLLATE NOCASE,
	notePay INTEGER DEFAULT 0,
	noteValue INTEGER DEFAULT 0,
	registerType INTEGER DEFAULT 0,
	t_bankid REAL DEFAULT 0,
	treeid INTEGER DEFAULT 0,
	treeType TEXT COLLATE NOCASE
);
CREATE TABLE fundIncomeTable (
	fiid INTEGER PRIMARY KEY AUTOINCREMENT,
	detaildate TEXT COLLATE NOCASE,
	fundamount INTEGER DEFAULT 0,
	fundID INTEGER DEFAULT 0,
	fundincome REAL DEFAULT 0,
	fundmoney INTEGER DEFAULT 0,
	fundType INTEGER DEFAULT 0
);
CREATE TABLE fundTable (
	fundid INTEGER PRIMARY KEY AUTOINCREMENT,
	ftotal INTEGER DEFAULT 0,
	fundMemo TEXT COLLATE NOCASE,
	fundName TEXT COLLATE NOCASE
);
CREATE TABLE hopePurposeTable (
	hpNo INTEGER PRIMARY KEY AUTOINCREMENT,
	hpBank INTEGER DEFAULT 0,
	hpFrom TEXT COLLATE NOCASE,
	hpMemo TEXT COLLATE NOCASE,
	hpMoney INTEGER DEFAULT 0,
	hpName TEXT COLLATE NOCASE,
	hpStartMoney INTEGER DEFAULT 0,
	hpStatus TEXT COLLATE NOCASE,
	hpTo TEXT COLLATE NOCASE,
	hpTree INTEGER DEFAULT 0
);
CREATE TABLE insureTable (
	iid INTEGER PRIMARY KEY AUTOINCREMENT,
	fixed TEXT COLLATE NOCASE,
	icompany TEXT COLLATE NOCASE,
	imonth INTEGER DEFAULT 0,
	iname TEXT COLLATE NOCASE,
	insureStatus INTEGER DEFAULT 1,
	insuretype INTEGER DEFAULT 0,
	itotal INTEGER DEFAULT 0,
	itreeid INTEGER DEFAULT 0
);
CREATE TABLE lanrerelSetupTable (
	alwaysAuto INTEGER DEFAULT 0,
	alwaysEvalType INTEGER DEFAULT 0,
	alwaysExpandOutput INTEGER DEFAULT 0,
	alwaysShowGraph INTEGER DEFAULT 0,
	autoReadyNewCount INTEGER DEFAULT 0,
	autoRun TEXT COLLATE NOCASE,
	bankOutputMoneyTreeID INTEGER DEFAULT 0,
	bankToNoteSetMemo INTEGER DEFAULT 0,
	cardCashMoneyTreeID INTEGER DEFAULT 0,
	evalMonth INTEGER DEFAULT 0,
	fixStatusType INTEGER DEFAULT 0,
	getBankType INTEGER DEFAULT 0,
	iconType INTEGER DEFAULT 0,
	lastBackup TEXT COLLATE NOCASE,
	loadingTitle TEXT COLLATE NOCASE,
	lockBgImage TEXT COLLATE NOCASE,
	lockTime INTEGER DEFAULT 0,
	mainStatusType INTEGER DEFAULT 0,
	moveMoneyTreeID INTEGER DEFAULT 0,
	noteInputStandard INTEGER DEFAULT 0,
	photoLocation TEXT COLLATE NOCASE,
	photoMemo TEXT COLLATE NOCASE,
	propertyChcek1 TEXT COLLATE NOCASE,
	propertyChcek2 TEXT COLLATE NOCASE,
	propertyChcek3 TEXT COLLATE NOCASE,
	propertyChcek4 TEXT COLLATE NOCASE,
	propertyCheck5 TEXT COLLATE NOCASE,
	propertyCheck6 TEXT COLLATE NOCASE,
	serverSyncType INTEGER DEFAULT 0,
	settleStartDay TEXT COLLATE NOCASE,
	showFixedMonth TEXT COLLATE NOCASE,
	showMovieGuide TEXT COLLATE NOCASE,
	startFlag INTEGER DEFAULT 0,
	startMenuIndex INTEGER DEFAULT 0,
	thisMonth INTEGER DEFAULT 0,
	transferToServer INTEGER DEFAULT 0,
	updateDate TEXT COLLATE NOCASE
);
CREATE TABLE noteDetail (
	noteID INTEGER PRIMARY KEY AUTOINCREMENT,
	acquaintance TEXT COLLATE NOCASE DEFAULT '',
	bankID INTEGER DEFAULT 0,
	cardID INTEGER DEFAULT 0,
	fixed INTEGER DEFAULT 0,
	insureID INTEGER DEFAULT 0,
	loanID INTEGER DEFAULT 0,
	n_share TEXT COLLATE NOCASE DEFAULT 'I',
	nodeID INTEGER DEFAULT 0,
	noteDate TEXT COLLATE NOCASE,
	noteDateDay TEXT COLLATE NOCASE,
	noteEval INTEGER DEFAULT 0,
	noteMemo TEXT COLLATE NOCASE,
	noteMemoAuto INTEGER DEFAULT 0,
	notePhotoNo INTEGER DEFAULT 0,
	noteType TEXT COLLATE NOCASE,
	noteValue INTEGER DEFAULT 0,
	noteWeek INTEGER DEFAULT 0,
	payDate TEXT COLLATE NOCASE,
	payDateDay TEXT COLLATE NOCASE,
	payID INTEGER DEFAULT 0,
	payMonth INTEGER DEFAULT 0,
	payPosition INTEGER DEFAULT 0,
	payType INTEGER DEFAULT 0
);
CREATE TABLE notePhotoTable (
	notePhotoNo INTEGER PRIMARY KEY AUTOINCREMENT,
	photoFileName TEXT COLLATE NOCASE,
	photoMemo TEXT COLLATE NOCASE,
	photoTitle TEXT COLLATE NOCASE
);
CREATE TABLE settlementTable (
	sMemo TEXT COLLATE NOCASE,
	sMonth INTEGER DEFAULT 0,
	sTreeName TEXT COLLATE NOCASE,
	sYear INTEGER DEFAULT 0
);
CREATE TABLE spotTable (
	spotid INTEGER PRIMARY KEY AUTOINCREMENT,
	spotMoney INTEGER DEFAULT 0,
	spotName TEXT COLLATE NOCASE
);
CREATE TABLE toolbarTable (
	tMenu TEXT COLLATE NOCASE,
	tName TEXT COLLATE NOCASE,
	tNo INTEGER DEFAULT 0,
	tOrder INTEGER DEFAULT 0
);
CREATE TABLE treeTable (
	treeID INTEGER PRIMARY KEY AUTOINCREMENT,
	n_share TEXT COLLATE NOCASE DEFAULT 'I',
	treeChild INTEGER DEFAULT 0,
	treeFavorite TEXT COLLATE NOCASE DEFAULT 'N',
	treeIcon INTEGER DEFAULT 0,
	treeMemo TEXT COLLATE NOCASE,
	treeName TEXT COLLATE NOCASE,
	treeOrder REAL DEFAULT 0,
	treeParent INTEGER DEFAULT 0,
	treePath TEXT COLLATE NOCASE,
	treeType TEXT COLLATE NOCASE
);
CREATE TABLE yearBudgetTable (
	ybdate TEXT COLLATE NOCASE,
	ybmoney INTEGER DEFAULT 0,
	ybtreeid INTEGER DEFAULT 0
);
INSERT INTO lanrerelSetupTable (alwaysAuto, alwaysEvalType, alwaysExpandOutput, alwaysShowGraph, autoReadyNewCount, autoRun, bankOutputMoneyTreeID, bankToNoteSetMemo, cardCashMoneyTreeID, evalMonth, fixStatusType, getBankType, iconType, lastBackup, loadingTitle, lockBgImage, lockTime, mainStatusType, moveMoneyTreeID, noteInputStandard, photoLocation, photoMemo, propertyChcek1, propertyChcek2, propertyChcek3, propertyChcek4, propertyCheck5, propertyCheck6, serverSyncType, settleStartDay, showFixedMonth, showMovieGuide, startFlag, startMenuIndex, thisMonth, transferToServer, updateDate) VALUES (0, 0, 0, 0, 0, 'N', 0, 0, 0, 0, 0, 1, 0, ' ', ' ', ' ', 0, 0, 0, 0, ' ', ' ', 'Y', 'Y', 'Y', 'Y', 'Y', 'Y', 0, '1', 'Y', 'N', 0, 0, 0, 0, 'N');
INSERT INTO treeTable (treeName, treeMemo, treeIcon, treeType, treeParent, treePath) VALUES ('현금 입출금', ' ', 0, '통장', 0, '0');
INSERT INTO treeTable (treeName, treeMemo, treeIcon, treeType, treeParent, treePath, treeChild) VALUES ('자산 관리', ' ', 211, '자산', 0, '0', 2);
INSERT INTO treeTable (treeName, treeMemo, treeIcon, treeType, treeParent, treePath) VALUES ('자산 설정', ' ', 9, '자산', 2, '0_2');
INSERT INTO treeTable (treeName, treeMemo, treeIcon, treeType, treeParent, treePath) VALUES ('적금', ' ', 5, '자산', 2, '0_2');
INSERT INTO treeTable (treeName, treeMemo, treeIcon, treeType, treeParent, treePath) VALUES ('펀드', ' ', 5, '자산', 2, '0_2');
INSERT INTO treeTable (treeName, treeMemo, treeIcon, treeType, treeParent, treePath) VALUES ('수입', ' ', 0, '수입', 0, '0');
INSERT INTO treeTable (treeName, treeMemo, treeIcon, treeType, treeParent, treePath) VALUES ('지출', ' ', 0, '지출', 0, '0');
UPDATE treeTable SET treeOrder = treeID;
INSERT INTO toolbarTable (tNo, tMenu, tName, tOrder) VALUES (1, '가계부 입력', '가계부 입력', 1);
INSERT INTO toolbarTable (tNo, tMenu, tName, tOrder) VALUES (2, '가계 재무 현황', '가계 재무 현황', 2);
INSERT INTO toolbarTable (tNo, tMenu, tName, tOrder) VALUES (3, '가계부 검색', '가계부 검색', 3);
INSERT INTO toolbarTable (tNo, tMenu, tName, tOrder) VALUES (4, '가계부 결산', '가계부 결산', 4);
INSERT INTO toolbarTable (tNo, tMenu, tName, tOrder) VALUES (5, '가계부 분석', '가계부 분석', 5);
INSERT INTO toolbarTable (tNo, tMenu, tName, tOrder) VALUES (6, '가계부 통계', '가계부 통계', 6);
INSERT INTO toolbarTable (tNo, tMenu, tName, tOrder) VALUES (7, '예산 관리', '예산 관리', 7);
INSERT INTO toolbarTable (tNo, tMenu, tName, tOrder) VALUES (8, '신용/체크/직불 카드', '신용/체크/직불 카드', 8);
INSERT INTO toolbarTable (tNo, tMenu, tName, tOrder) VALUES (9, '예금/적금', '예금/적금', 9);
INSERT INTO toolbarTable (tNo, tMenu, tName, tOrder) VALUES (10, '대출 관리', '대출 관리', 10);
COMMIT;
