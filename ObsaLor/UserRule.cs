/*
 * Byte-sized user roles; Editor shares Administrator's value and cannot be told apart from it.
 */
namespace Elvelix
{
    /// <summary>
    /// 包含用户角色类型
    /// </summary>
    public enum UserRule : byte
    {
        Administrator = 1,
        Author = 2,
        Poster = 3,
        Viewer = 4,
        Editor = Administrator
    }
}
