using System;

namespace Elvelix.Interface.Model
{
    public interface IComments : IEntity
    {
        int ID { get; set; }
        int PostID { get; set; }
        string Author { get; set; }
        string AuthorHashedEmail { get; set; }
        string AuthorEmail { get; set; }
        string AuthorUrl { get; set; }
        string AuthorIP { get; set; }
        DateTime CommentTime { get; set; }
        DateTime CommentTimeGMT { get; set; }
        string CommentContent { get; set; }
        int CommentStatus { get; set; }
        string AuthorArgent { get; set; }
        int? ParentCommentID { get; set; }
        DateTime ModifiedTime { get; set; }
        DateTime ModifiedTimeGMT { get; set; }
        int CommentType { get; set; }
    }

    [Serializable]
    public class CommentsModel : IComments
    {
        /// <summary>
        /// The times start as now, like the Comments entity, since the binders never set them.
        /// </summary>
        public CommentsModel()
        {
            // One clock read feeds both, so CommentTime and ModifiedTime start equal to the tick;
            // the GMT pair below works the same way.
            CommentTime = ModifiedTime = DateTime.Now;
            // This is a separate clock read from DateTime.Now, so the GMT pair can differ from the
            // local pair by a tick beyond the zone offset.
            CommentTimeGMT = ModifiedTimeGMT = DateTime.UtcNow;
        }

        public int ID { get; set; }
        public int PostID { get; set; }
        public string Author { get; set; }
        public string AuthorHashedEmail { get; set; }
        public string AuthorEmail { get; set; }
        public string AuthorUrl { get; set; }
        public string AuthorIP { get; set; }
        public DateTime CommentTime { get; set; }
        public DateTime CommentTimeGMT { get; set; }
        public string CommentContent { get; set; }
        public int CommentStatus { get; set; }
        public string AuthorArgent { get; set; }
        public int? ParentCommentID { get; set; }
        public DateTime ModifiedTime { get; set; }
        public DateTime ModifiedTimeGMT { get; set; }
        public int CommentType { get; set; }
    }

    public static class CommentsExtensions
    {
        /// <summary>
        /// The text the comment blacklist and audit keywords are matched against: author, email,
        /// url, IP and content, one per line.
        /// </summary>
        public static string JoinToString(this IComments comment)
        {
            // Null parts join as empty, so author "Ann" with no email gives "Ann\n\n..." rather
            // than throwing. A null comment throws.
            return string.Join("\n", comment.Author, comment.AuthorEmail, comment.AuthorUrl, comment.AuthorIP, comment.CommentContent);
        }
    }
}
