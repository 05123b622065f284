/*
 * Whether a post accepts comments; zero, the default value, has no name.
 */
namespace Elvelix
{



    public enum PostCommentStatus
    {
        EnabledComment = 1,
        DisabledComment = 2,
    }
}
