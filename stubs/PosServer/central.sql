-- The central database of the POS server stand-in, made anew at each start: the MS_* tables and
-- the goods view that the forms' SQL names, with a little seed data whose dates are relative to
-- now, so the boss reports find sales today, yesterday and last week.
CREATE TABLE MS_GysList (GID INTEGER PRIMARY KEY, GNumCode TEXT, GName TEXT, GStopFlag INTEGER);
CREATE TABLE MS_SUILIST (SCode TEXT, SSui REAL);
CREATE TABLE MS_GoodTypeList (RID INTEGER PRIMARY KEY, RTypeName TEXT, RTypeCode TEXT, RTypeSui TEXT, RLILU REAL);
CREATE TABLE MS_UnitList (UID INTEGER PRIMARY KEY, UNumCode TEXT, UName TEXT, USHINAME TEXT, USHIRATE REAL, UStopFlag INTEGER);
CREATE TABLE MS_GOODLIST (GID INTEGER PRIMARY KEY, GBarcode TEXT, GNameX TEXT, GNameJian TEXT, GAddInfo6 TEXT,
    GPrice REAL, GSalePrice REAL, GHuiPrice REAL, GPiPrice REAL, GSui REAL, GRuler TEXT, GType TEXT, GProduct TEXT,
    GUnit TEXT, GKCCount REAL, GSafeCount REAL, GUpdateTime TEXT);
CREATE VIEW MS_VIEW_GOODLISTINFO AS
    SELECT g.GID, g.GBarcode, g.GNameX, g.GNameJian, g.GAddInfo6, g.GPrice, g.GSalePrice, g.GHuiPrice, g.GPiPrice,
           g.GSui, g.GRuler, g.GType, g.GProduct, g.GUpdateTime, t.RTypeName, u.UName,
           u.USHINAME AS UShiName, u.USHIRATE AS UShiRate
    FROM MS_GOODLIST g
    LEFT JOIN MS_GoodTypeList t ON g.GType = t.RTypeCode
    LEFT JOIN MS_UnitList u ON g.GUnit = u.UNumCode;
CREATE TABLE MS_CUSTOMLIST (TNumCode TEXT, TName TEXT, TNameJian TEXT, TPerson TEXT, TAddress TEXT, TCardNum TEXT,
    TCurrentMoney REAL, TUpdateTime TEXT);
CREATE TABLE MS_FRONTLIST (FID INTEGER PRIMARY KEY, FName TEXT, FCode TEXT);
-- SFrontCode is the cashier (MS_FRONTLIST.FCode) who took the bill; refunds (SDanFlag=3) are negative.
CREATE TABLE MS_SALE_MAIN (SSaleDan TEXT, SSaleDate TEXT, SDanFlag INTEGER, SSaleZheMoney REAL, SMoneyXJ REAL,
    SMoneyJJK REAL, SMoneyXYK REAL, SMoneySZK REAL, SOldSaleMoney REAL, SFOURFIVE REAL, SFrontCode TEXT);
CREATE TABLE MS_Sale_Table (DSaleDan TEXT, DGoodTypeCode TEXT, DPartName TEXT, DSaleCount REAL, DZheMoney REAL);
CREATE TABLE MS_CUSTOMFLOW (CFDanMoney REAL, CFSendMoney REAL, CFLeftMoney REAL, CFDanDate TEXT);
CREATE TABLE MS_SALEGUIJI (GJSaleCount REAL, GJSalePrice REAL, GJOPTDate TEXT);
CREATE TABLE MS_DIANBUDAN (DBDanMan TEXT, DBDanDate TEXT, DBDanCode TEXT, DBDanCount REAL, DBDanMoney REAL,
    DBOrderNum INTEGER, DBCJQFLAG INTEGER);
CREATE TABLE MS_DIANBUDANTABLE (DBDDANCODE TEXT, DBDGOODID TEXT, DBDBARCODE TEXT, DBDCOUNT REAL, DBDPRICE REAL, DBDMONEY REAL);
CREATE TABLE MS_CUXIAOTABLE (CXDANCODE TEXT, CXGOODID TEXT, CXBARCODE TEXT, CXFLAG INTEGER, CXOrderNum INTEGER);

INSERT INTO MS_GysList VALUES (1, 'G001', '鲜丰果业', 0), (2, 'G002', '华联食品', 0), (3, 'G003', '停用供应商', 1);
INSERT INTO MS_SUILIST VALUES ('S1', 13), ('S2', 9);
INSERT INTO MS_GoodTypeList VALUES (1, '饮料', '01', 'S1', 0.1), (2, '零食', '02', 'S2', NULL);
INSERT INTO MS_UnitList VALUES (1, 'U01', '瓶', '箱', 24, 0), (2, 'U02', '袋', '件', 10, 0), (3, 'U03', '旧单位', '', 0, 1);
INSERT INTO MS_GOODLIST VALUES
    (1, '6901234567890', 'Agua Mineral', '矿泉水', '矿泉水550ml', 1.2, 2.0, 1.8, 1.5, 13, '550ml', '01', '农夫', 'U01', 100, 20, datetime('now', 'localtime', '-2 days')),
    (2, '6902345678901', 'Cola', '可乐', '可乐330ml', 1.8, 3.5, 3.2, 2.8, 13, '330ml', '01', '可口', 'U01', 5, 12, datetime('now', 'localtime', '-2 days')),
    (3, '6903456789012', 'Patatas', '薯片', '薯片70g', 3.0, 5.5, 5.0, 4.5, 9, '70g', '02', '乐事', 'U02', 3, 10, datetime('now', 'localtime', '-2 days')),
    (4, '6904567890123', 'Galletas', '饼干', '饼干100g', 2.5, 4.0, 3.8, 3.5, 9, '100g', '02', '奥利奥', 'U02', 50, 0, datetime('now', 'localtime', '-2 days'));
INSERT INTO MS_CUSTOMLIST VALUES
    ('C001', '阳光超市', '阳光', '王先生', '中山路1号', '8800001', 120.5, datetime('now', 'localtime', '-3 days')),
    ('C002', '街角便利店', '街角', '李女士', '人民路8号', '8800002', 0, datetime('now', 'localtime', '-1 days'));
INSERT INTO MS_FRONTLIST VALUES (1, '张三', '001'), (2, '李四', '002');
INSERT INTO MS_SALE_MAIN VALUES
    ('S1', datetime('now', 'localtime', 'start of day', '+9 hours'), 0, 95, 100, 0, 0, 0, 95.2, -0.2, '001'),
    ('S2', datetime('now', 'localtime', 'start of day', '+10 hours'), 0, 50, 0, 0, 50, 0, 50, 0, '002'),
    ('S3', datetime('now', 'localtime', 'start of day', '+11 hours'), 0, 30, 0, 30, 0, 0, 30, 0, '001'),
    ('S4', datetime('now', 'localtime', 'start of day', '+12 hours'), 0, 20, 0, 0, 0, 20, 20, 0, '002'),
    ('R1', datetime('now', 'localtime', 'start of day', '+13 hours'), 3, -10, -10, 0, 0, 0, -10, 0, '001'),
    ('S5', datetime('now', 'localtime', 'start of day', '-1 days', '+9 hours'), 0, 40, 40, 0, 0, 0, 40, 0, '001'),
    ('S6', datetime('now', 'localtime', 'start of day', '-7 days', '+9 hours'), 0, 60, 0, 0, 60, 0, 60, 0, '002');
INSERT INTO MS_Sale_Table VALUES
    ('S1', '01', '饮料', 10, 35), ('S1', '02', '零食', 12, 60), ('S2', '01', '饮料', 5, 50),
    ('S3', '02', '零食', 3, 30), ('S4', '01', '饮料', 4, 20), ('S5', '02', '零食', 8, 40), ('S6', '01', '饮料', 6, 60);
INSERT INTO MS_CUSTOMFLOW VALUES
    (200, 150, 50, datetime('now', 'localtime', 'start of day', '+9 hours')),
    (80, 80, 0, datetime('now', 'localtime', 'start of day', '+10 hours')),
    (100, 0, 100, datetime('now', 'localtime', 'start of day', '-1 days', '+9 hours'));
INSERT INTO MS_SALEGUIJI VALUES
    (-2, 3.5, datetime('now', 'localtime', 'start of day', '+9 hours')),
    (-1, 5.5, datetime('now', 'localtime', 'start of day', '+10 hours')),
    (3, 2.0, datetime('now', 'localtime', 'start of day', '+11 hours')),
    (-1, 2.0, datetime('now', 'localtime', 'start of day', '-1 days', '+9 hours'));
