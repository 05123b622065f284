using System;

namespace Elvelix.Interface.Model
{
    /// <summary>
    /// This is the cookie type. GetRemember and GetAnonymousUser give back an IUserBase, so fields
    /// found only on IUsers are not on what they return.
    /// </summary>
    public interface IUserBase
    {
        int ID { get; set; }
        string UserName { get; set; }
        string DisplayName { get; set; }
        string Email { get; set; }
        string HashedEmail { get; set; }
        string HostUrl { get; set; }
        string Password { get; set; }
        bool Remember { get; set; }
        DateTime LastLogin { get; set; }
    }

    public interface IUsers : IUserBase, IEntity
    {
        string Nickname { get; set; }
        DateTime RegisterTime { get; set; }
        DateTime RegisterTimeGMT { get; set; }
        int AuditStatus { get; set; }
        DateTime ModifiedTime { get; set; }
        DateTime ModifiedTimeGMT { get; set; }
        /// <summary>
        /// 1 is administrator and 2 is author, per UsersExtensions. CanReply lets any value up to 2
        /// reply.
        /// </summary>
        int UserRule { get; set; }
    }

    [Serializable]
    public class UserBase : IUserBase
    {
        public int ID { get; set; }
        public string UserName { get; set; }
        public string DisplayName { get; set; }
        public string Email { get; set; }
        public string HashedEmail { get; set; }
        public string HostUrl { get; set; }
        public string Password { get; set; }
        public bool Remember { get; set; }
        public DateTime LastLogin { get; set; }
    }

    /// <summary>
    /// Because it inherits UserBase, a UsersModel can be passed where an IUserBase is needed, as
    /// RememberMe does.
    /// </summary>
    [Serializable]
    public class UsersModel : UserBase, IUsers
    {
        public string Nickname { get; set; }
        public DateTime RegisterTime { get; set; }
        public DateTime RegisterTimeGMT { get; set; }
        public int AuditStatus { get; set; }
        public DateTime ModifiedTime { get; set; }
        public DateTime ModifiedTimeGMT { get; set; }
        public int UserRule { get; set; }
    }
}
