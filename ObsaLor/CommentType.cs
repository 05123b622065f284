/*
 * Kinds of comment; Comment and ANONYMOUS equal RegularComment, while Normal and LOGIN equal
 * AdminComment.
 */
namespace Elvelix
{



    public enum CommentType
    {
        RegularComment = 1,
        AdminComment = 2,
        Trackback = 3,
        Comment = RegularComment,
        ANONYMOUS = RegularComment,
        Normal = AdminComment,
        LOGIN = AdminComment
    }
}
