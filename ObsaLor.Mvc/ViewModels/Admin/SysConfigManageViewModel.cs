/*
 * View model that adds a Type string to NamedViewModel.
 */
using System;
using System.Web; 
 
namespace ObsaLor.Mvc.ViewModels.Admin
{
    public class SysConfigManageViewModel : NamedViewModel
    {
        public string Type { get; set; } 
    }
}
