/*
 * Named view model holding a user to edit and a Type string. Type "edit" and "my" both count as
 * editing, and "my" alone means the current user's own profile. The administrator check asks the
 * resolved IUserService for the current user.
 */
using System;
using System.Web;
using Elvelix.Interface.Model;
using Elvelix.IOC;
using Elvelix.Interface.Services;

namespace Elvelix.Mvc.ViewModels.Admin
{
    public class UserDealViewModel : NamedViewModel
    {
        public IUsers UserForEdit { get; set; }
        public string Type { get; set; }
    }

    public static class UserDealViewModelExtensions
    {
        public static bool IsAdminitratorLogin(this UserDealViewModel model)
        {
            IUserService userService = IOCContainer.Instance.Resolve<IUserService>();
            IUsers user = userService.GetCurrentUser();
            return user.UserRule == (int)UserRule.Administrator;
        }

        public static bool IsEdit(this UserDealViewModel model)
        {
            return model.Type == "edit" || model.Type == "my";
        }

        public static bool IsEditMyProfile(this UserDealViewModel model)
        {
            return model.Type == "my";
        }
    }
}
