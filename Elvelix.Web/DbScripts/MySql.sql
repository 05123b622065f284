CREATE TABLE `{0}Posts` (ID INT NOT NULL AUTO_INCREMENT PRIMARY KEY, PostAuthor INT,
  PostTime DATETIME DEFAULT CURRENT_TIMESTAMP, PostTimeGMT DATETIME DEFAULT (UTC_TIMESTAMP()),
  PostContent LONGTEXT, PostTitle VARCHAR(255), PostAbstract LONGTEXT, CommentStatus INT, PingStatus INT,
  PostPassword VARCHAR(255), PostShortName VARCHAR(255), ModifiedTime DATETIME, ModifiedTimeGMT DATETIME,
  ParentPostID INT, Comments INT, PostStatus INT, PostType INT, Hits DECIMAL(18,0), IsDeleted TINYINT(1)) DEFAULT CHARSET=utf8mb4;
CREATE TABLE `{0}Comments` (ID INT NOT NULL AUTO_INCREMENT PRIMARY KEY, PostID INT, Author VARCHAR(255),
  AuthorHashedEmail VARCHAR(32), AuthorEmail VARCHAR(255), AuthorUrl VARCHAR(255), AuthorIP VARCHAR(50),
  CommentTime DATETIME DEFAULT CURRENT_TIMESTAMP, CommentTimeGMT DATETIME DEFAULT (UTC_TIMESTAMP()),
  CommentContent LONGTEXT, CommentStatus INT, AuthorArgent VARCHAR(255), ParentCommentID INT,
  ModifiedTime DATETIME, ModifiedTimeGMT DATETIME, CommentType INT) DEFAULT CHARSET=utf8mb4;
CREATE TABLE `{0}Users` (ID INT NOT NULL AUTO_INCREMENT PRIMARY KEY, UserName VARCHAR(50), Password VARCHAR(255),
  Nickname VARCHAR(50), DisplayName VARCHAR(50), Email VARCHAR(255), HostUrl VARCHAR(255),
  RegisterTime DATETIME, RegisterTimeGMT DATETIME, AuditStatus INT, ModifiedTime DATETIME, ModifiedTimeGMT DATETIME,
  UserRule INT, LastLogin DATETIME, HashedEmail VARCHAR(32)) DEFAULT CHARSET=utf8mb4;
CREATE TABLE `{0}Links` (ID INT NOT NULL AUTO_INCREMENT PRIMARY KEY, Linkurl VARCHAR(255), Linkname VARCHAR(255),
  LinkImage VARCHAR(255), LinkTarget VARCHAR(50), LinkDescription VARCHAR(255), LinkOwner INT, LinkStatus INT,
  LinkLevel INT, LinkRss VARCHAR(255), AddTime DATETIME DEFAULT CURRENT_TIMESTAMP,
  AddTimeGMT DATETIME DEFAULT (UTC_TIMESTAMP()), ModifiedTime DATETIME, ModifiedTimeGMT DATETIME) DEFAULT CHARSET=utf8mb4;
CREATE TABLE `{0}Terms` (ID INT NOT NULL AUTO_INCREMENT PRIMARY KEY, TermName VARCHAR(255), TermShortName VARCHAR(255),
  TermDescription VARCHAR(255), AddTime DATETIME, AddTimeGMT DATETIME, ModifiedTime DATETIME, ModifiedTimeGMT DATETIME) DEFAULT CHARSET=utf8mb4;
CREATE TABLE `{0}Term_Classify` (ID INT NOT NULL AUTO_INCREMENT PRIMARY KEY, TermID INT, Classify VARCHAR(50),
  AddTime DATETIME, AddTimeGMT DATETIME, ModifiedTime DATETIME, ModifiedTimeGMT DATETIME) DEFAULT CHARSET=utf8mb4;
CREATE TABLE `{0}Term_Relationship` (ObjectID INT NOT NULL, Term_Classify_ID INT NOT NULL,
  PRIMARY KEY (ObjectID, Term_Classify_ID)) DEFAULT CHARSET=utf8mb4;
CREATE TABLE `{0}MailOutbond` (ID INT NOT NULL AUTO_INCREMENT PRIMARY KEY, MailTitle VARCHAR(255), MailBody LONGTEXT,
  MailTo VARCHAR(255), RetryCount INT, SendTime DATETIME, IsSend TINYINT(1),
  AddTime DATETIME DEFAULT CURRENT_TIMESTAMP, AddTimeGMT DATETIME DEFAULT (UTC_TIMESTAMP())) DEFAULT CHARSET=utf8mb4;
CREATE TABLE `{0}TrackbackOutbond` (ID INT NOT NULL AUTO_INCREMENT PRIMARY KEY, TrackUrl VARCHAR(255), Url VARCHAR(255),
  Title VARCHAR(255), BlogName VARCHAR(255), Excerpt LONGTEXT, PostId INT, RetryCount INT, SendTime DATETIME, IsSend TINYINT(1)) DEFAULT CHARSET=utf8mb4;
CREATE TABLE `{0}SysConfig` (ID INT NOT NULL AUTO_INCREMENT PRIMARY KEY, BlogID INT, ConfigKey VARCHAR(50), ConfigValue LONGTEXT,
  ModifiedTime DATETIME, ModifiedTimeGMT DATETIME) DEFAULT CHARSET=utf8mb4;
CREATE TABLE `{0}Job` (ID INT NOT NULL AUTO_INCREMENT PRIMARY KEY, Name VARCHAR(255), BeginDate DATETIME, EndDate DATETIME,
  BeginTime VARCHAR(10), EndTime VARCHAR(10), `Interval` INT, AssemblyName VARCHAR(255), ClassName VARCHAR(255),
  AddTime DATETIME) DEFAULT CHARSET=utf8mb4;
CREATE VIEW `{0}View_TermClassifyStat` AS SELECT c.ID,
  (SELECT COUNT(*) FROM `{0}Term_Relationship` r WHERE r.Term_Classify_ID = c.ID) AS ObjectCount,
  t.TermName, t.TermShortName, c.Classify, c.TermID, c.AddTime, c.AddTimeGMT, c.ModifiedTime, c.ModifiedTimeGMT, t.TermDescription
  FROM `{0}Term_Classify` c JOIN `{0}Terms` t ON t.ID = c.TermID;
CREATE VIEW `{0}View_TermClassifyWithRelationship` AS SELECT r.ObjectID, c.ID, c.TermID, c.Classify,
  t.TermName, t.TermShortName, t.TermDescription, c.AddTime, c.AddTimeGMT, c.ModifiedTime, c.ModifiedTimeGMT
  FROM `{0}Term_Relationship` r JOIN `{0}Term_Classify` c ON c.ID = r.Term_Classify_ID JOIN `{0}Terms` t ON t.ID = c.TermID;
INSERT INTO `{0}Users` (UserName, Password, Nickname, DisplayName, Email, HostUrl, RegisterTime, RegisterTimeGMT,
  AuditStatus, ModifiedTime, ModifiedTimeGMT, UserRule, LastLogin, HashedEmail)
  VALUES (@p7, @p1, @p7, @p7, @p2, @p4, NOW(), UTC_TIMESTAMP(),
  1, NOW(), UTC_TIMESTAMP(), 1, UTC_TIMESTAMP(), @p8);
INSERT INTO `{0}SysConfig` (BlogID, ConfigKey, ConfigValue, ModifiedTime, ModifiedTimeGMT)
  SELECT 0, k, v, NOW(), UTC_TIMESTAMP() FROM (
  SELECT 'BlogName' AS k, @p5 AS v UNION ALL SELECT 'BlogDesc', '' UNION ALL SELECT 'SiteUrl', @p3
  UNION ALL SELECT 'AdminEmail', @p6 UNION ALL SELECT 'DateFormat', 'yyyy-MM-dd' UNION ALL SELECT 'TimeFormat', 'HH:mm'
  UNION ALL SELECT 'TimeZone', '8' UNION ALL SELECT 'ShowPosts', '10' UNION ALL SELECT 'RssShowPosts', '10'
  UNION ALL SELECT 'RssShowContent', 'True' UNION ALL SELECT 'TitleSpliter', '-' UNION ALL SELECT 'MetaDescription', ''
  UNION ALL SELECT 'MetaKeywords', '' UNION ALL SELECT 'AutoLinkKeywords', 'False' UNION ALL SELECT 'LinkKeywordsFirstOnly', 'True'
  UNION ALL SELECT 'PageEncode', 'utf-8' UNION ALL SELECT 'GenerateKeywordsOnPostPage', 'True'
  UNION ALL SELECT 'CommentWithNameAndEmail', 'True' UNION ALL SELECT 'CommentShowPerPage', '10'
  UNION ALL SELECT 'CommentAuditKeywords', '' UNION ALL SELECT 'CommentBlacklist', '' UNION ALL SELECT 'AuditCommentWithLink', 'True'
  UNION ALL SELECT 'NoAuditWhenCommented', 'False' UNION ALL SELECT 'SmtpServer', '' UNION ALL SELECT 'SmtpPort', '25'
  UNION ALL SELECT 'MailUserName', '' UNION ALL SELECT 'MailPassword', '' UNION ALL SELECT 'MailDisplayName', ''
  UNION ALL SELECT 'SmtpSSL', 'False' UNION ALL SELECT 'PostRewriting', 'post/{{shortname}}' UNION ALL SELECT 'PageAsIndex', 'False'
  UNION ALL SELECT 'PageNameForIndex', '' UNION ALL SELECT 'CacheExpire', '30' UNION ALL SELECT 'Themes', 'default'
  UNION ALL SELECT 'GravatarDefault', 'identicon') s;
