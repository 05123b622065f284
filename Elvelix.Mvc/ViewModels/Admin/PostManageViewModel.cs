
/*
 * Adds two optional integer filters, ListCategory and ListTag, to the paged post management model.
 */
namespace Elvelix.Mvc.ViewModels.Admin
{
    public class PostManageViewModel : PageManageViewModel
    {
        public int? ListCategory { get; set; }
        public int? ListTag { get; set; }
    }
}
