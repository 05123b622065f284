using System.Collections.Generic;

namespace Elvelix.Mvc.ViewModels
{
    /// <summary>
    /// One page of items with the paging and title of PagedViewModel.
    /// </summary>
    public class ModelList<T> : PagedViewModel
    {
        private readonly IList<T> list = new List<T>();

        public IList<T> List { get { return list; } }
    }
}
