using System;

namespace Elvelix.Interface.Model
{
    public interface ISysConfig : IEntity
    {
        int ID { get; set; }
        int BlogID { get; set; }
        string ConfigKey { get; set; }
        /// <summary>
        /// The value is always text. For an int setting such as ShowPosts it must parse, e.g. "10",
        /// or Convert.ChangeType throws FormatException.
        /// </summary>
        string ConfigValue { get; set; }
        DateTime ModifiedTime { get; set; }
        DateTime ModifiedTimeGMT { get; set; }
    }

    [Serializable]
    public class SysConfigModel : ISysConfig
    {
        public int ID { get; set; }
        public int BlogID { get; set; }
        public string ConfigKey { get; set; }
        public string ConfigValue { get; set; }
        public DateTime ModifiedTime { get; set; }
        public DateTime ModifiedTimeGMT { get; set; }
    }

    /// <summary>
    /// The site settings: one property per SysConfig key, of the same name (GetSite fills them by
    /// reflection through Convert.ChangeType, so bool values are stored as True/False).
    /// </summary>
    [Serializable]
    public class Site
    {
        public string BlogName { get; set; }
        public string BlogDesc { get; set; }
        public string SiteUrl { get; set; }
        public string AdminEmail { get; set; }
        public string DateFormat { get; set; }
        public string TimeFormat { get; set; }
        /// <summary>Whole hours added to GMT times.</summary>
        public int TimeZone { get; set; }
        public int ShowPosts { get; set; }
        public int RssShowPosts { get; set; }
        public bool RssShowContent { get; set; }
        public string TitleSpliter { get; set; }
        public string MetaDescription { get; set; }
        public string MetaKeywords { get; set; }
        public bool AutoLinkKeywords { get; set; }
        public bool LinkKeywordsFirstOnly { get; set; }
        public string PageEncode { get; set; }
        public bool GenerateKeywordsOnPostPage { get; set; }
        public bool CommentWithNameAndEmail { get; set; }
        public int CommentShowPerPage { get; set; }
        /// <summary>
        /// Both lists are matched against the IComments.JoinToString text, which puts each field on
        /// its own line.
        /// </summary>
        public string CommentAuditKeywords { get; set; }
        public string CommentBlacklist { get; set; }
        public bool AuditCommentWithLink { get; set; }
        public bool NoAuditWhenCommented { get; set; }
        public string SmtpServer { get; set; }
        public int SmtpPort { get; set; }
        public string MailUserName { get; set; }
        public string MailPassword { get; set; }
        public string MailDisplayName { get; set; }
        public bool SmtpSSL { get; set; }
        public string PostRewriting { get; set; }
        public bool PageAsIndex { get; set; }
        public string PageNameForIndex { get; set; }
        /// <summary>Minutes.</summary>
        public int CacheExpire { get; set; }
        public string Themes { get; set; }
        public string GravatarDefault { get; set; }
    }
}
