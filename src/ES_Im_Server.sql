-- Schema of ES_Im_Server: one table per record, columns named as the class's fields.

-- Signed-in sessions (UserInfo), keyed by the client's address.
CREATE TABLE IF NOT EXISTS ES_ImUser (
  SessionId  VARCHAR(100),
  Uid        VARCHAR(50),
  Server     VARCHAR(100),
  Db         VARCHAR(100),
  ClientIp   VARCHAR(50) NOT NULL,
  ClientPort INT NOT NULL,
  UserLogin  VARCHAR(100),
  UserName   VARCHAR(100),
  IsIm       TINYINT(1) NOT NULL DEFAULT 0,
  ToJid      VARCHAR(200),
  PRIMARY KEY (ClientIp, ClientPort)
) DEFAULT CHARSET=utf8mb4;

-- The IM queue (cImq).
CREATE TABLE IF NOT EXISTS ES_Imq (
  ImId       INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  UserId     INT NOT NULL DEFAULT 0,
  CreTime    DATETIME NOT NULL DEFAULT CURRENT_TIMESTAMP,
  TaskId     INT NOT NULL DEFAULT 0,
  AppId      INT NOT NULL DEFAULT 0,
  ImBody     TEXT,
  SendTime   DATETIME NULL,
  SourceType INT NOT NULL DEFAULT 0,
  SourceId   VARCHAR(100),
  UserName   VARCHAR(100),
  UserLogin  VARCHAR(100),
  State      INT NOT NULL DEFAULT 0,
  ErrDesc    TEXT,
  Target     INT NOT NULL DEFAULT 0,
  FromDisp   VARCHAR(100),
  Db         VARCHAR(100)
) DEFAULT CHARSET=utf8mb4;

-- FW notifications (FW).
CREATE TABLE IF NOT EXISTS ES_FW (
  NotifyId   INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  SendTime   DATETIME NULL,
  SendState  INT NOT NULL DEFAULT 0,
  DB         VARCHAR(100) NOT NULL DEFAULT '',
  TodoWis    TEXT,
  DoneWis    TEXT,
  DeleteWis  TEXT,
  SendResult TEXT
) DEFAULT CHARSET=utf8mb4;

-- App ids allowed to receive messages through the open interface.
CREATE TABLE IF NOT EXISTS ES_WxDDApp (
  AppId INT NOT NULL PRIMARY KEY
) DEFAULT CHARSET=utf8mb4;
