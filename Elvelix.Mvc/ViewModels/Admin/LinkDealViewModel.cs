/*
 * Holds the data for the link add/edit form: the link, an edit-type flag, the link's current
 * categories and all link categories. The extension methods turn these into the values the view
 * needs. They report whether the form is in edit mode, look up a term name through the IOC
 * container, and join category ids into comma-separated lists.
 */
using System.Collections.Generic;
using System.Web.Mvc;

using Elvelix.IOC;
using Elvelix.Interface.Services;
using Elvelix.Interface.Model;
using Elvelix.Mvc.Extensions;

namespace Elvelix.Mvc.ViewModels.Admin
{
    public class LinkDealViewModel:ViewModel
    {
        public LinkDealViewModel()
        { 
            // Both lists start empty, so the id-joining extensions return an empty string rather
            // than failing on null.
            this.Categories = new List<IView_TermClassifyWithRelationship>();
            this.AllLinkClassify = new List<ITerm_Classify>();
        }
        public ILinks LinkForEdit { get; set; }

        /// <summary>
        /// 设置编辑类型标过
        /// added/edit
        /// </summary>
        public string Type { get; set; }

        /// <summary>
        /// 当前分类的列表
        /// </summary>
        public IList<IView_TermClassifyWithRelationship> Categories { get; set; }

        /// <summary>
        /// 所有可用分区
        /// </summary>
        public IList<ITerm_Classify> AllLinkClassify { get; set; }
    }


    public static class LinkDealViewModelExtensions
    {
        public static bool IsEdit(this LinkDealViewModel model)
        {
            // Exact, case-sensitive match. Any other value, including null or "Edit", counts as
            // adding.
            return model.Type == "edit";
        }



        public static string GetTermName(this LinkDealViewModel model, int termId)
        {
            var clsSrv = IOCContainer.Instance.Resolve<ITermService>();
            var term = clsSrv.GetTermsById(termId);
            // An unknown term id yields an empty string.
            return term != null ? term.TermName : "";
        } 

        public static string GetAllCategoryIds(this LinkDealViewModel model)
        {
            List<string> ids = new List<string>();
            foreach (var c in model.AllLinkClassify)
            {
                ids.Add(c.ID.ToString());
            }
            // For example, ids 3, 7 and 12 give "3,7,12"; an empty list gives an empty string.
            return string.Join(",", ids.ToArray());
        }


        public static string GetLinkCategoryIds(this LinkDealViewModel model)
        {
            List<string> ids = new List<string>();
            foreach (var c in model.Categories)
            {
                ids.Add(c.ID.ToString());
            }
            return string.Join(",", ids.ToArray());
        }
    }
}
