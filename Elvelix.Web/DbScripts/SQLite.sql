CREATE TABLE "{0}Posts" (ID INTEGER PRIMARY KEY AUTOINCREMENT, PostAuthor INT,
  PostTime DATETIME DEFAULT (datetime('now','localtime')), PostTimeGMT DATETIME DEFAULT CURRENT_TIMESTAMP,
  PostContent NTEXT, PostTitle NVARCHAR(255), PostAbstract NTEXT, CommentStatus INT, PingStatus INT,
  PostPassword NVARCHAR(255), PostShortName NVARCHAR(255), ModifiedTime DATETIME, ModifiedTimeGMT DATETIME,
  ParentPostID INT, Comments INT, PostStatus INT, PostType INT, Hits DECIMAL(18,0), IsDeleted BIT);
CREATE TABLE "{0}Comments" (ID INTEGER PRIMARY KEY AUTOINCREMENT, PostID INT, Author NVARCHAR(255),
  AuthorHashedEmail NVARCHAR(32), AuthorEmail NVARCHAR(255), AuthorUrl NVARCHAR(255), AuthorIP NVARCHAR(50),
  CommentTime DATETIME DEFAULT (datetime('now','localtime')), CommentTimeGMT DATETIME DEFAULT CURRENT_TIMESTAMP,
  CommentContent NTEXT, CommentStatus INT, AuthorArgent NVARCHAR(255), ParentCommentID INT,
  ModifiedTime DATETIME, ModifiedTimeGMT DATETIME, CommentType INT);
CREATE TABLE "{0}Users" (ID INTEGER PRIMARY KEY AUTOINCREMENT, UserName NVARCHAR(50), Password NVARCHAR(255),
  Nickname NVARCHAR(50), DisplayName NVARCHAR(50), Email NVARCHAR(255), HostUrl NVARCHAR(255),
  RegisterTime DATETIME, RegisterTimeGMT DATETIME, AuditStatus INT, ModifiedTime DATETIME, ModifiedTimeGMT DATETIME,
  UserRule INT, LastLogin DATETIME, HashedEmail NVARCHAR(32));
CREATE TABLE "{0}Links" (ID INTEGER PRIMARY KEY AUTOINCREMENT, Linkurl NVARCHAR(255), Linkname NVARCHAR(255),
  LinkImage NVARCHAR(255), LinkTarget NVARCHAR(50), LinkDescription NVARCHAR(255), LinkOwner INT, LinkStatus INT,
  LinkLevel INT, LinkRss NVARCHAR(255), AddTime DATETIME DEFAULT (datetime('now','localtime')),
  AddTimeGMT DATETIME DEFAULT CURRENT_TIMESTAMP, ModifiedTime DATETIME, ModifiedTimeGMT DATETIME);
CREATE TABLE "{0}Terms" (ID INTEGER PRIMARY KEY AUTOINCREMENT, TermName NVARCHAR(255), TermShortName NVARCHAR(255),
  TermDescription NVARCHAR(255), AddTime DATETIME, AddTimeGMT DATETIME, ModifiedTime DATETIME, ModifiedTimeGMT DATETIME);
CREATE TABLE "{0}Term_Classify" (ID INTEGER PRIMARY KEY AUTOINCREMENT, TermID INT, Classify NVARCHAR(50),
  AddTime DATETIME, AddTimeGMT DATETIME, ModifiedTime DATETIME, ModifiedTimeGMT DATETIME);
CREATE TABLE "{0}Term_Relationship" (ObjectID INT NOT NULL, Term_Classify_ID INT NOT NULL,
  PRIMARY KEY (ObjectID, Term_Classify_ID));
CREATE TABLE "{0}MailOutbond" (ID INTEGER PRIMARY KEY AUTOINCREMENT, MailTitle NVARCHAR(255), MailBody NTEXT,
  MailTo NVARCHAR(255), RetryCount INT, SendTime DATETIME, IsSend BIT,
  AddTime DATETIME DEFAULT (datetime('now','localtime')), AddTimeGMT DATETIME DEFAULT CURRENT_TIMESTAMP);
CREATE TABLE "{0}TrackbackOutbond" (ID INTEGER PRIMARY KEY AUTOINCREMENT, TrackUrl NVARCHAR(255), Url NVARCHAR(255),
  Title NVARCHAR(255), BlogName NVARCHAR(255), Excerpt NTEXT, PostId INT, RetryCount INT, SendTime DATETIME, IsSend BIT);
CREATE TABLE "{0}SysConfig" (ID INTEGER PRIMARY KEY AUTOINCREMENT, BlogID INT, ConfigKey NVARCHAR(50), ConfigValue NTEXT,
  ModifiedTime DATETIME, ModifiedTimeGMT DATETIME);
CREATE TABLE "{0}Job" (ID INTEGER PRIMARY KEY AUTOINCREMENT, Name NVARCHAR(255), BeginDate DATETIME, EndDate DATETIME,
  BeginTime NVARCHAR(10), EndTime NVARCHAR(10), Interval INT, AssemblyName NVARCHAR(255), ClassName NVARCHAR(255),
  AddTime DATETIME);
CREATE VIEW "{0}View_TermClassifyStat" AS SELECT c.ID,
  (SELECT COUNT(*) FROM "{0}Term_Relationship" r WHERE r.Term_Classify_ID = c.ID) AS ObjectCount,
  t.TermName, t.TermShortName, c.Classify, c.TermID, c.AddTime, c.AddTimeGMT, c.ModifiedTime, c.ModifiedTimeGMT, t.TermDescription
  FROM "{0}Term_Classify" c JOIN "{0}Terms" t ON t.ID = c.TermID;
CREATE VIEW "{0}View_TermClassifyWithRelationship" AS SELECT r.ObjectID, c.ID, c.TermID, c.Classify,
  t.TermName, t.TermShortName, t.TermDescription, c.AddTime, c.AddTimeGMT, c.ModifiedTime, c.ModifiedTimeGMT
  FROM "{0}Term_Relationship" r JOIN "{0}Term_Classify" c ON c.ID = r.Term_Classify_ID JOIN "{0}Terms" t ON t.ID = c.TermID;
INSERT INTO "{0}Users" (UserName, Password, Nickname, DisplayName, Email, HostUrl, RegisterTime, RegisterTimeGMT,
  AuditStatus, ModifiedTime, ModifiedTimeGMT, UserRule, LastLogin, HashedEmail)
  VALUES (@p7, @p1, @p7, @p7, @p2, @p4, datetime('now','localtime'), datetime('now'),
  1, datetime('now','localtime'), datetime('now'), 1, datetime('now'), @p8);
INSERT INTO "{0}SysConfig" (BlogID, ConfigKey, ConfigValue, ModifiedTime, ModifiedTimeGMT)
  SELECT 0, k, v, datetime('now','localtime'), datetime('now') FROM (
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
