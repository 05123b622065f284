/*
 * Comment moderation states; NotAudit, Reviewed and SilentRemove reuse the values of Pending,
 * Approved and Spam.
 */
namespace Elvelix
{



    public enum CommentStatus
    {
        Approved = 2,
        Pending = 1,
        Spam = 3,
        NotAudit = Pending,
        Reviewed = Approved,
        SilentRemove = Spam,
        Inited = 0,
    }
}
