/*
 * Paged admin model carrying category statistics rows and a category type string for category
 * management.
 */
using System.Collections.Generic;
using Elvelix.Interface.Model;


namespace Elvelix.Mvc.ViewModels.Admin
{
    public class CategoryManageViewModel : PagedViewModel
    {

        public IList<IView_TermClassifyStat> Categories { get; set; }



        public string CategoryType { get; set; }


    }
}
