CREATE TABLE [{0}Posts] (ID int IDENTITY(1,1) NOT NULL PRIMARY KEY, PostAuthor int,
  PostTime datetime DEFAULT GETDATE(), PostTimeGMT datetime DEFAULT GETUTCDATE(),
  PostContent nvarchar(max), PostTitle nvarchar(255), PostAbstract nvarchar(max), CommentStatus int, PingStatus int,
  PostPassword nvarchar(255), PostShortName nvarchar(255), ModifiedTime datetime, ModifiedTimeGMT datetime,
  ParentPostID int, Comments int, PostStatus int, PostType int, Hits decimal(18,0), IsDeleted bit);
CREATE TABLE [{0}Comments] (ID int IDENTITY(1,1) NOT NULL PRIMARY KEY, PostID int, Author nvarchar(255),
  AuthorHashedEmail nvarchar(32), AuthorEmail nvarchar(255), AuthorUrl nvarchar(255), AuthorIP nvarchar(50),
  CommentTime datetime DEFAULT GETDATE(), CommentTimeGMT datetime DEFAULT GETUTCDATE(),
  CommentContent nvarchar(max), CommentStatus int, AuthorArgent nvarchar(255), ParentCommentID int,
  ModifiedTime datetime, ModifiedTimeGMT datetime, CommentType int);
CREATE TABLE [{0}Users] (ID int IDENTITY(1,1) NOT NULL PRIMARY KEY, UserName nvarchar(50), Password nvarchar(255),
  Nickname nvarchar(50), DisplayName nvarchar(50), Email nvarchar(255), HostUrl nvarchar(255),
  RegisterTime datetime, RegisterTimeGMT datetime, AuditStatus int, ModifiedTime datetime, ModifiedTimeGMT datetime,
  UserRule int, LastLogin datetime, HashedEmail nvarchar(32));
CREATE TABLE [{0}Links] (ID int IDENTITY(1,1) NOT NULL PRIMARY KEY, Linkurl nvarchar(255), Linkname nvarchar(255),
  LinkImage nvarchar(255), LinkTarget nvarchar(50), LinkDescription nvarchar(255), LinkOwner int, LinkStatus int,
  LinkLevel int, LinkRss nvarchar(255), AddTime datetime DEFAULT GETDATE(),
  AddTimeGMT datetime DEFAULT GETUTCDATE(), ModifiedTime datetime, ModifiedTimeGMT datetime);
CREATE TABLE [{0}Terms] (ID int IDENTITY(1,1) NOT NULL PRIMARY KEY, TermName nvarchar(255), TermShortName nvarchar(255),
  TermDescription nvarchar(255), AddTime datetime, AddTimeGMT datetime, ModifiedTime datetime, ModifiedTimeGMT datetime);
CREATE TABLE [{0}Term_Classify] (ID int IDENTITY(1,1) NOT NULL PRIMARY KEY, TermID int, Classify nvarchar(50),
  AddTime datetime, AddTimeGMT datetime, ModifiedTime datetime, ModifiedTimeGMT datetime);
CREATE TABLE [{0}Term_Relationship] (ObjectID int NOT NULL, Term_Classify_ID int NOT NULL,
  PRIMARY KEY (ObjectID, Term_Classify_ID));
CREATE TABLE [{0}MailOutbond] (ID int IDENTITY(1,1) NOT NULL PRIMARY KEY, MailTitle nvarchar(255), MailBody nvarchar(max),
  MailTo nvarchar(255), RetryCount int, SendTime datetime, IsSend bit,
  AddTime datetime DEFAULT GETDATE(), AddTimeGMT datetime DEFAULT GETUTCDATE());
CREATE TABLE [{0}TrackbackOutbond] (ID int IDENTITY(1,1) NOT NULL PRIMARY KEY, TrackUrl nvarchar(255), Url nvarchar(255),
  Title nvarchar(255), BlogName nvarchar(255), Excerpt nvarchar(max), PostId int, RetryCount int, SendTime datetime, IsSend bit);
CREATE TABLE [{0}SysConfig] (ID int IDENTITY(1,1) NOT NULL PRIMARY KEY, BlogID int, ConfigKey nvarchar(50), ConfigValue nvarchar(max),
  ModifiedTime datetime, ModifiedTimeGMT datetime);
CREATE TABLE [{0}Job] (ID int IDENTITY(1,1) NOT NULL PRIMARY KEY, Name nvarchar(255), BeginDate datetime, EndDate datetime,
  BeginTime nvarchar(10), EndTime nvarchar(10), [Interval] int, AssemblyName nvarchar(255), ClassName nvarchar(255),
  AddTime datetime);
EXEC('CREATE VIEW [{0}View_TermClassifyStat] AS SELECT c.ID,
  (SELECT COUNT_BIG(*) FROM [{0}Term_Relationship] r WHERE r.Term_Classify_ID = c.ID) AS ObjectCount,
  t.TermName, t.TermShortName, c.Classify, c.TermID, c.AddTime, c.AddTimeGMT, c.ModifiedTime, c.ModifiedTimeGMT, t.TermDescription
  FROM [{0}Term_Classify] c JOIN [{0}Terms] t ON t.ID = c.TermID');
EXEC('CREATE VIEW [{0}View_TermClassifyWithRelationship] AS SELECT r.ObjectID, c.ID, c.TermID, c.Classify,
  t.TermName, t.TermShortName, t.TermDescription, c.AddTime, c.AddTimeGMT, c.ModifiedTime, c.ModifiedTimeGMT
  FROM [{0}Term_Relationship] r JOIN [{0}Term_Classify] c ON c.ID = r.Term_Classify_ID JOIN [{0}Terms] t ON t.ID = c.TermID');
INSERT INTO [{0}Users] (UserName, Password, Nickname, DisplayName, Email, HostUrl, RegisterTime, RegisterTimeGMT,
  AuditStatus, ModifiedTime, ModifiedTimeGMT, UserRule, LastLogin, HashedEmail)
  VALUES (@p7, @p1, @p7, @p7, @p2, @p4, GETDATE(), GETUTCDATE(),
  1, GETDATE(), GETUTCDATE(), 1, GETUTCDATE(), @p8);
INSERT INTO [{0}SysConfig] (BlogID, ConfigKey, ConfigValue, ModifiedTime, ModifiedTimeGMT)
  SELECT 0, k, v, GETDATE(), GETUTCDATE() FROM (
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
