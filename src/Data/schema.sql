-- Schema of the game database (SQLite), applied when the database file is missing.
-- Base tables: every table and column the client's own SQL touches, and the portal's users.

-- Player profiles: the lobby reads Points, the profile popups Name, Pic, PlayerId.
CREATE TABLE UserProfileTbl (
    UserId TEXT PRIMARY KEY,
    PlayerId TEXT,
    Name TEXT,
    Pic TEXT,
    Points NUMERIC NOT NULL DEFAULT 0
);

-- The boot amount the player chose in the lobby (Play1-Play4), read back when joining a table.
CREATE TABLE Clienttable (
    Id INTEGER PRIMARY KEY AUTOINCREMENT,
    UserId TEXT,
    amounts1 TEXT
);

-- Boot options of each table type (limits shown by the info popup and used by the table).
CREATE TABLE tbl_TableGameBootOption (
    Id INTEGER PRIMARY KEY AUTOINCREMENT,
    TableType TEXT NOT NULL,
    BootAmount NUMERIC NOT NULL,
    MaxBlind NUMERIC NOT NULL,
    MaxChaal NUMERIC NOT NULL,
    MaxPot NUMERIC NOT NULL
);
INSERT INTO tbl_TableGameBootOption (TableType, BootAmount, MaxBlind, MaxChaal, MaxPot) VALUES
    ('NORMAL_TABLE', 100, 4, 12800, 150000),
    ('OPEN_TABLE', 5000, 4, -1, -1),
    ('OPEN_TABLE', 50000, 4, -1, -1),
    ('OPEN_TABLE', 500000, 4, -1, -1),
    ('OPEN_TABLE', 2500000, 4, -1, -1),
    ('JOKER_TABLE', 100, 4, 12800, 150000),
    ('MUFLIS_TABLE', 100, 4, 12800, 150000),
    ('AK47_TABLE', 100, 4, 12800, 150000),
    ('HUKUM', 100, 4, 12800, 150000),
    ('OPEN_TABLE', 100, 4, -1, -1),
    ('TOURNAMENT', 100, 4, 12800, 150000);

-- One row per hand played: the winner and the pot (profile popups count wins and sum pots).
CREATE TABLE tbl_GameMaster (
    Id INTEGER PRIMARY KEY AUTOINCREMENT,
    GameId TEXT,
    UserId TEXT,
    WinnerUserId TEXT,
    PotValue NUMERIC NOT NULL DEFAULT 0,
    GameType TEXT
);

-- Tournament entries: a player's chips at the tournament of each entry fee (realamount).
CREATE TABLE tblusertasschi (
    Id INTEGER PRIMARY KEY AUTOINCREMENT,
    playerid TEXT,
    realamount NUMERIC,
    chipamount TEXT
);

-- Portal (website) accounts: e-mail login, web login, forgot password. UserId is the game's
-- UserProfileTbl.UserId once the game knows the account (NULL: a website user not yet in the game).
CREATE TABLE PortalUser (
    Email TEXT PRIMARY KEY COLLATE NOCASE,
    Password TEXT NOT NULL,
    Mobile TEXT,
    UserId TEXT
);

-- Payments recorded by the portal's payment page (the latest is shown as the gold amount).
CREATE TABLE PortalPayment (
    Id INTEGER PRIMARY KEY AUTOINCREMENT,
    Mobile TEXT,
    Amount TEXT NOT NULL
);

-- WebRPC backend
-- The WebRPC backend's data of each profile beside UserProfileTbl (bots are profiles with IsBot 1).
CREATE TABLE tbl_UserDetail (
    UserId TEXT PRIMARY KEY,
    Hammer NUMERIC NOT NULL DEFAULT 0,
    Email TEXT COLLATE NOCASE,
    IsGuest INTEGER NOT NULL DEFAULT 1,
    IsBot INTEGER NOT NULL DEFAULT 0,
    RefferCode TEXT UNIQUE COLLATE NOCASE,
    ReferredBy TEXT,
    NextBonusOn TEXT
);

-- Amounts and texts the backend hands out.
CREATE TABLE tbl_WebSetting (Name TEXT PRIMARY KEY, Value TEXT NOT NULL);
INSERT INTO tbl_WebSetting (Name, Value) VALUES
    ('SignupPoints', '10000'), ('SignupHammer', '5'), ('FacebookPoint', '50000'),
    ('CurrentVersion', '1.0'), ('MaxCoinLength', '15'), ('TableCoin', '12'), ('CoinLength', '15'),
    ('InviteeCoins', '5000'), ('InviteeHammer', '2'), ('InvitorCoins', '10000'),
    ('BonusCoins', '1000'), ('BonusHammer', '1'), ('BonusHours', '4'),
    ('RefferalUrl', 'https://game-portal.example/invite/'),
    ('LogoutMsg', 'You are already playing at a table. Leave that table to log in here.');

-- The store's chip plans (OsType '' is every platform) and the VIP club (one row a level).
CREATE TABLE tbl_Plan (PlanId TEXT PRIMARY KEY, OsType TEXT NOT NULL DEFAULT '', StoreKey TEXT, PlanPrice TEXT, TotalCoins NUMERIC, TotalHammer NUMERIC, Extra TEXT);
INSERT INTO tbl_Plan (PlanId, StoreKey, PlanPrice, TotalCoins, TotalHammer, Extra) VALUES
    ('1', 'com.demo.teenpatti.chips1', '10', 50000, 2, '0'),
    ('2', 'com.demo.teenpatti.chips2', '50', 300000, 10, '20'),
    ('3', 'com.demo.teenpatti.chips3', '100', 700000, 25, '40');
CREATE TABLE tbl_VipPlan (VipId INTEGER PRIMARY KEY, CoinLimit TEXT, ContactNo TEXT, MonthAmt TEXT, SixMonthAmt TEXT, YearAmt TEXT);
INSERT INTO tbl_VipPlan VALUES
    (1, '5000000', '+00 000 000 001', '500', '2500', '4500'),
    (2, '50000000', '+00 000 000 002', '1000', '5000', '9000'),
    (3, '500000000', '+00 000 000 003', '2000', '10000', '18000');
-- Purchases credited: a receipt is credited once.
CREATE TABLE tbl_Purchase (Id INTEGER PRIMARY KEY AUTOINCREMENT, UserId TEXT, PlanId TEXT, Receipt TEXT UNIQUE, PurchasedOn TEXT);

-- Private tables by their code.
CREATE TABLE tbl_PrivateTable (TableCode TEXT PRIMARY KEY, UserId TEXT, CreatedOn TEXT);

-- Inbox messages for every player (reading one credits its offer once) and daily gifts (each once a day,
-- offered with the lobby's user data).
CREATE TABLE tbl_Notification (Id INTEGER PRIMARY KEY AUTOINCREMENT, Msg TEXT, OfferCoins NUMERIC NOT NULL DEFAULT 0, OfferHammer NUMERIC NOT NULL DEFAULT 0);
CREATE TABLE tbl_NotificationRead (NotificationId INTEGER, UserId TEXT, PRIMARY KEY (NotificationId, UserId));
INSERT INTO tbl_Notification (Msg, OfferCoins, OfferHammer) VALUES ('Welcome to the table! Here are some chips.', 2000, 1);
CREATE TABLE tbl_Offer (OfferId INTEGER PRIMARY KEY, OfferMessage TEXT, OfferCoins NUMERIC, OfferHammer NUMERIC);
CREATE TABLE tbl_OfferRedeemed (OfferId INTEGER, UserId TEXT, RedeemedOn TEXT, PRIMARY KEY (OfferId, UserId, RedeemedOn));
INSERT INTO tbl_Offer VALUES (1, 'Your daily gift: come back tomorrow for another!', 2000, 0);

-- Avatars to choose from.
CREATE TABLE tbl_Avatar (Id INTEGER PRIMARY KEY, Image TEXT);
INSERT INTO tbl_Avatar (Image) VALUES ('http://avatars.example/uploads/avatar/01.jpg'), ('http://avatars.example/uploads/avatar/02.jpg'),
    ('http://avatars.example/uploads/avatar/03.jpg'), ('http://avatars.example/uploads/avatar/04.jpg');

-- Hands started (StartGame gives the game id; gamewinnernew writes tbl_GameMaster).
CREATE TABLE tbl_Game (GameId INTEGER PRIMARY KEY AUTOINCREMENT, RoomName TEXT, GameType TEXT, BootAmount NUMERIC, StartedOn TEXT);

-- Bots that fill the empty seats.
INSERT INTO UserProfileTbl (UserId, PlayerId, Name, Pic, Points) VALUES
    ('bot1', '900001', 'Aarav', 'http://avatars.example/uploads/avatar/01.jpg', 5000000),
    ('bot2', '900002', 'Diya', 'http://avatars.example/uploads/avatar/02.jpg', 5000000),
    ('bot3', '900003', 'Kabir', 'http://avatars.example/uploads/avatar/03.jpg', 5000000),
    ('bot4', '900004', 'Meera', 'http://avatars.example/uploads/avatar/04.jpg', 5000000);
INSERT INTO tbl_UserDetail (UserId, Hammer, IsGuest, IsBot) VALUES ('bot1', 10, 0, 1), ('bot2', 10, 0, 1), ('bot3', 10, 0, 1), ('bot4', 10, 0, 1);
