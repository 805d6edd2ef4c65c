-- Schema and seed rows of the sorting line's database (MariaDB). Times are text holding
-- DateTime.Now.ToString(), as the program writes them. Run on an empty database.
CREATE TABLE st_batch (id BIGINT PRIMARY KEY, orderDate VARCHAR(16), batchCode INT NOT NULL DEFAULT 0,
  state INT NOT NULL DEFAULT 0, beginTime VARCHAR(32), endTime VARCHAR(32));
CREATE TABLE st_dl_ykjl (id BIGINT PRIMARY KEY, batchId BIGINT NOT NULL DEFAULT 0, rfid VARCHAR(64), custCode VARCHAR(64),
  custName VARCHAR(128), djCode VARCHAR(64), djName VARCHAR(128), weight VARCHAR(32), price VARCHAR(32), amount VARCHAR(32),
  export VARCHAR(64), createTime VARCHAR(32), state INT NOT NULL DEFAULT 0);
CREATE TABLE st_ykjl (id BIGINT PRIMARY KEY, batchId BIGINT NOT NULL DEFAULT 0, number INT NOT NULL DEFAULT 0, rfid VARCHAR(64),
  djCode VARCHAR(64), weight FLOAT NOT NULL DEFAULT 0, channelNo INT NOT NULL DEFAULT 0, state INT NOT NULL DEFAULT 0,
  inTime VARCHAR(32), createPackageTime VARCHAR(32), outTime VARCHAR(32));
CREATE TABLE st_packagemas (id BIGINT PRIMARY KEY, batchId BIGINT NOT NULL DEFAULT 0, packageNo INT NOT NULL DEFAULT 0,
  djCode VARCHAR(64), weight FLOAT NOT NULL DEFAULT 0, ykCount INT NOT NULL DEFAULT 0, createTime VARCHAR(32));
CREATE TABLE st_packagedet (id BIGINT PRIMARY KEY, batchId BIGINT NOT NULL DEFAULT 0, masId BIGINT NOT NULL DEFAULT 0,
  packageNo INT NOT NULL DEFAULT 0, ykIndex INT NOT NULL DEFAULT 0, sequence INT NOT NULL DEFAULT 0, pkFlag INT NOT NULL DEFAULT 0,
  djCode VARCHAR(64), channelNo INT NOT NULL DEFAULT 0, ykjlId BIGINT NOT NULL DEFAULT 0, ykNumber INT NOT NULL DEFAULT 0,
  ykWeight FLOAT NOT NULL DEFAULT 0, opWeight FLOAT NOT NULL DEFAULT 0, opWeightType INT NOT NULL DEFAULT 0,
  state INT NOT NULL DEFAULT 0, outTime VARCHAR(32));
CREATE TABLE st_yydj (id BIGINT PRIMARY KEY, djCode VARCHAR(64), djName VARCHAR(128), djFlag INT NOT NULL DEFAULT 0,
  perWeight FLOAT NOT NULL DEFAULT 0, state INT NOT NULL DEFAULT 0);
CREATE TABLE st_yyremain (id BIGINT PRIMARY KEY, batchId BIGINT NOT NULL DEFAULT 0, djCode VARCHAR(64),
  weight FLOAT NOT NULL DEFAULT 0, updateTime VARCHAR(32));
CREATE TABLE st_yyremainrecord (id BIGINT PRIMARY KEY, batchId BIGINT NOT NULL DEFAULT 0, djCode VARCHAR(64),
  packageMasId BIGINT NOT NULL DEFAULT 0, packageNo FLOAT NOT NULL DEFAULT 0, ykjlId BIGINT NOT NULL DEFAULT 0,
  ykNumber INT NOT NULL DEFAULT 0, opWeight FLOAT NOT NULL DEFAULT 0, opType INT NOT NULL DEFAULT 0, createTime VARCHAR(32));
CREATE TABLE st_channel (id BIGINT PRIMARY KEY, channelNo INT NOT NULL, channelName VARCHAR(64),
  maxCacheCount INT NOT NULL DEFAULT 0, state INT NOT NULL DEFAULT 0);
CREATE TABLE st_param (id BIGINT PRIMARY KEY, socketIp VARCHAR(64), socketPort INT NOT NULL DEFAULT 0,
  minGrandYyOpWeight FLOAT NOT NULL DEFAULT 0, perPackageWeight FLOAT NOT NULL DEFAULT 0, perKuanMaxWeight FLOAT NOT NULL DEFAULT 0,
  perGetWeight FLOAT NOT NULL DEFAULT 0, hisDataCount INT NOT NULL DEFAULT 0, useRfid INT NOT NULL DEFAULT 0,
  goBackFlag INT NOT NULL DEFAULT 0);

-- History: the batch-owned tables, kept by EndSort.
CREATE TABLE his_batch LIKE st_batch;
CREATE TABLE his_dl_ykjl LIKE st_dl_ykjl;
CREATE TABLE his_ykjl LIKE st_ykjl;
CREATE TABLE his_packagemas LIKE st_packagemas;
CREATE TABLE his_packagedet LIKE st_packagedet;
CREATE TABLE his_yyremain LIKE st_yyremain;
CREATE TABLE his_yyremainrecord LIKE st_yyremainrecord;

-- perKuanMaxWeight is the RFID repeat interval in minutes (labelled RFID重复间隔 on the parameter form).
INSERT INTO st_param VALUES (1, '127.0.0.1', 9999, 10, 200, 5, 1, 30, 0, 0);
INSERT INTO st_channel VALUES (1, 1, '1号烟道', 12, 0), (2, 2, '2号烟道', 12, 0), (3, 3, '3号烟道', 12, 0), (4, 4, '4号烟道', 12, 0),
  (5, 5, '5号烟道', 12, 0), (6, 6, '6号烟道', 12, 0), (7, 7, '7号烟道', 12, 0);
