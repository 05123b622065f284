/*
 * Post versus page content; Pages and Normal are aliases of Page and Post.
 */
namespace Elvelix
{



    public enum PostType
    {
        Post = 1,
        Page = 2,
        Pages = Page,
        Normal = Post,
    }
}
