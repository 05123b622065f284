/*
 * Post publishing states; Publish and Private are aliases of Published and Privated.
 */
namespace Elvelix
{


    public enum PostStatus
    {
        Published = 1,
        Draft = 2,
        Privated = 3,
        Publish = Published,
        Private = Privated,
    }
}
