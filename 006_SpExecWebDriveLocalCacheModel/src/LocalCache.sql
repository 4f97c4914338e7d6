CREATE TABLE IF NOT EXISTS CacheItem (
    DictationId uniqueidentifier NOT NULL PRIMARY KEY,
    FileName nvarchar NOT NULL,
    Hierarchy nvarchar NOT NULL,
    Hash blob NULL,
    Operation tinyint NULL,
    SubscriptionId int NOT NULL,
    IsDirty bit NOT NULL,
    IsNewlyArrived bit NOT NULL,
    WebDriveFolderId uniqueidentifier NOT NULL,
    IsBackgroundProcessed bit NOT NULL,
    BeginUploadStarted datetime NULL);
CREATE TABLE IF NOT EXISTS CacheItemToUpload (
    DictationId uniqueidentifier NOT NULL PRIMARY KEY REFERENCES CacheItem (DictationId),
    AccountName nvarchar NOT NULL,
    QueuedTime datetime NOT NULL,
    Priority tinyint NOT NULL,
    ExtraInfo01 nvarchar NULL);
CREATE TABLE IF NOT EXISTS OldCacheItemBeforeUpdate (
    DictationId uniqueidentifier NOT NULL PRIMARY KEY,
    FileName nvarchar NOT NULL,
    Hierarchy nvarchar NOT NULL,
    WebDriveFolderId uniqueidentifier NOT NULL,
    SubscriptionId int NOT NULL,
    Hash blob NULL);
