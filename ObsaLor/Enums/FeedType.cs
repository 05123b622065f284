/*
 * Feed formats, where None is an explicit value and not the zero default.
 */
namespace ObsaLor.Enums
{
    public enum FeedType { 
    Rss=1,
    Atom=2,
    None=3
    }
}
