/*
 * Byte-sized user approval states; zero, the default value, has no name.
 */
namespace Elvelix
{

    public enum UserStatus : byte
    {
        Approved = 1,
        Pending = 2,
        NoPass = 3,
    }
}
