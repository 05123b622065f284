using System;

namespace Elvelix.Interface.Model
{
    public interface IPosts : IEntity
    {
        int ID { get; set; }
        int PostAuthor { get; set; }
        DateTime PostTime { get; set; }
        DateTime PostTimeGMT { get; set; }
        string PostContent { get; set; }
        string PostTitle { get; set; }
        string PostAbstract { get; set; }
        int CommentStatus { get; set; }
        int PingStatus { get; set; }
        string PostPassword { get; set; }
        string PostShortName { get; set; }
        DateTime ModifiedTime { get; set; }
        DateTime ModifiedTimeGMT { get; set; }
        /// <summary>
        /// This is a plain int, unlike IComments.ParentCommentID, so "no parent" cannot be null
        /// here.
        /// </summary>
        int ParentPostID { get; set; }
        int Comments { get; set; }
        int PostStatus { get; set; }
        int PostType { get; set; }
        /// <summary>
        /// This is a decimal, unlike the int counters, so assigning it to an int needs an explicit
        /// cast.
        /// </summary>
        decimal Hits { get; set; }
        bool IsDeleted { get; set; }
    }

    /// <summary>
    /// There is no constructor, so PostTime and ModifiedTime stay DateTime.MinValue and IsDeleted
    /// stays false until set.
    /// </summary>
    [Serializable]
    public class PostsModel : IPosts
    {
        public int ID { get; set; }
        public int PostAuthor { get; set; }
        public DateTime PostTime { get; set; }
        public DateTime PostTimeGMT { get; set; }
        public string PostContent { get; set; }
        public string PostTitle { get; set; }
        public string PostAbstract { get; set; }
        public int CommentStatus { get; set; }
        public int PingStatus { get; set; }
        public string PostPassword { get; set; }
        public string PostShortName { get; set; }
        public DateTime ModifiedTime { get; set; }
        public DateTime ModifiedTimeGMT { get; set; }
        public int ParentPostID { get; set; }
        public int Comments { get; set; }
        public int PostStatus { get; set; }
        public int PostType { get; set; }
        public decimal Hits { get; set; }
        public bool IsDeleted { get; set; }
    }
}
