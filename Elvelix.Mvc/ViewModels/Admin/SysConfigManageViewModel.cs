/*
 * Named view model that adds a single Type string.
 */
using System;
using System.Web;

namespace Elvelix.Mvc.ViewModels.Admin
{
    public class SysConfigManageViewModel : NamedViewModel
    {
        public string Type { get; set; }
    }
}
