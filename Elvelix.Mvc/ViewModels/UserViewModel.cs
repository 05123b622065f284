using Elvelix.Interface.Model;

namespace Elvelix.Mvc.ViewModels
{
    /// <summary>
    /// The visitor of this request: a signed-in user (who may enter the admin centre), or the
    /// anonymous commenter from the cookie, or an empty user.
    /// </summary>
    public class UserViewModel
    {
        public UserViewModel(IUserBase user)
        {
            BaseUser = user ?? new UserBase();
        }

        public IUserBase BaseUser { get; private set; }

        public bool CanAccessAdmin { get { return BaseUser is IUsers; } }

        public string Name { get { return BaseUser.UserName; } }
        public string DisplayName { get { return BaseUser.DisplayName; } }
        public string Email { get { return BaseUser.Email; } }
        public string HashedEmail { get { return BaseUser.HashedEmail; } }
    }
}
