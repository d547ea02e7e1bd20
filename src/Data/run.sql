-- The game database that MainLogic.m_data bundles as run.bytes, one statement per semicolon.
-- Columns are named as the DB_ classes name their properties.
CREATE TABLE Audio (ID INTEGER PRIMARY KEY, Type INTEGER, AudioName TEXT, Path TEXT);
INSERT INTO Audio VALUES (1, 1, 'shipfire', 'Sound/shipfire');
INSERT INTO Audio VALUES (2, 1, 'enemydeath', 'Sound/enemydeath');
INSERT INTO Audio VALUES (3, 1, 'boom', 'Sound/boom');

CREATE TABLE DayRefresh (Id INTEGER PRIMARY KEY, Day INTEGER, PlaneNum INTEGER, PaoSpeed REAL, PaoNum INTEGER,
	Reload REAL, RefreshTime REAL, RefreshNum INTEGER, RefreshCount INTEGER, RefreshRule TEXT,
	HealthAddition REAL, AttackAddition REAL);
INSERT INTO DayRefresh VALUES (1, 1, 2, 1.5, 3, 8, 2, 2, 1, '', 1.5, 2);
INSERT INTO DayRefresh VALUES (2, 2, 3, 2, 4, 6, 2, 2, 2, '', 2, 2.5);

CREATE TABLE Ship (ShipId INTEGER PRIMARY KEY, ShipName TEXT, Num INTEGER, PaoSpeed REAL, PaoKouNum INTEGER,
	Armor INTEGER, ArmorLevel INTEGER, Speed INTEGER, SpeedLevel INTEGER, Damage INTEGER, DamageLevel INTEGER,
	Reload REAL, ReloadLevel INTEGER, Bullet INTEGER, Plane INTEGER, Fish INTEGER, Missile INTEGER, God INTEGER,
	Price INTEGER, Level INTEGER, AssetPath TEXT, GameAssetPath TEXT);
INSERT INTO Ship VALUES (1, 'Destroyer', 1, 1, 4, 100, 0, 20, 0, 10, 0, 3, 0, 0, 0, 0, 0, 0, 0, 1,
	'Prefab/Ship/Destroyer', 'Prefab/EnemyShip/Destroyer');
INSERT INTO Ship VALUES (2, 'Cruiser', 0, 1, 4, 200, 0, 10, 0, 20, 0, 4, 0, 0, 0, 0, 0, 0, 5000, 3,
	'Prefab/Ship/Cruiser', 'Prefab/EnemyShip/Cruiser');

CREATE TABLE ShipItemLevel (Id INTEGER PRIMARY KEY, Level INTEGER, Price INTEGER);
INSERT INTO ShipItemLevel VALUES (1, 1, 500);
INSERT INTO ShipItemLevel VALUES (2, 2, 1000);
INSERT INTO ShipItemLevel VALUES (3, 3, 2000);

CREATE TABLE Level (Id INTEGER PRIMARY KEY, Finish INTEGER);
INSERT INTO Level VALUES (1, 0);
INSERT INTO Level VALUES (2, -1);
INSERT INTO Level VALUES (3, -1);
INSERT INTO Level VALUES (4, -1);
INSERT INTO Level VALUES (5, -1);
