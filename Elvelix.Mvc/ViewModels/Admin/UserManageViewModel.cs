using System.Collections.Generic;
using Elvelix.Interface.Model;

namespace Elvelix.Mvc.ViewModels.Admin
{
    /// <summary>
    /// One page of the user list.
    /// </summary>
    public class UserManageViewModel : PagedViewModel
    {
        public IList<IUsers> Users { get; set; }
    }
}
