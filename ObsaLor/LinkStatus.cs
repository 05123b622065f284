/*
 * Link visibility stored in one byte; zero has no named value.
 */
namespace Elvelix
{



    public enum LinkStatus:byte
    {
        Public = 1,
        Private = 2,
    }
}
