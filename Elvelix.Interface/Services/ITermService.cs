/*
 * Declares the term service, with methods for categories, tags and links plus general classify
 * queries. Tag, category and link operations name their group in the method, while the general
 * ones take the classify string.
 */
using System.Collections.Generic;

using Elvelix.Interface.Model;

namespace Elvelix.Interface.Services
{
    /// <summary>         
    /// ITermService.     
    /// </summary>        
    public interface ITermService
    {
        /// <summary>
        /// Returns relationship views for a post rather than plain classifies.
        /// </summary>
        IList<IView_TermClassifyWithRelationship> GetCategoryListByPost(int postId);

        IList<IView_TermClassifyWithRelationship> GetTagListByPost(int postId);


        IList<IView_TermClassifyWithRelationship> GetLinkListByLinkId(int linkId);


        IList<IView_TermClassifyStat> GetCategoryStatList();


        IList<IView_TermClassifyStat> GetTagStatList();


        IList<IView_TermClassifyStat> GetLinkStatList();


        /// <summary>
        /// pageSize comes before pageIndex.
        /// </summary>
        IList<IView_TermClassifyStat> GetClassifyStatListByClass(string classify, int pageSize, int pageIndex);

        IList<ITerm_Classify> GetClassifyListByClass(string classify);

        ITerm_Classify GetClassifyByTermId(int termId);


        /// <summary>
        /// Returns the category with this name, adding it if it is not there.
        /// </summary>
        ITerm_Classify GetOrAddPostCategory(string termName);

        ITerm_Classify GetOrAddLinkCategory(string term_name);

        /// <summary>
        /// Returns TagCloud items rather than the stat views.
        /// </summary>
        IList<TagCloud> GetTagCloud();


        ITerms GetTermsByName(string termShortName);

        ITerms GetTermsById(int id);

        int GetClassifyIdByRelationObjectId(int objId);

        int GetClassifyCountByClass(string classify);

        /// <summary>
        /// Takes a tag as a string, while AddOrUpdateCategory takes a category id.
        /// </summary>
        void AddOrUpdateTag(int postId, string tag);

        void AddOrUpdateCategory(int postId, int categoryId);

        /// <summary>
        /// Removes the object's relationships in the named group.
        /// </summary>
        void RemoveRelationShip(int objId, string classify);




        void DeleteTermClassify(int id);


        bool AddTermClassify(string termName, string termShortName, string termDescription, string classify);


        bool UpdateTermClassify(int id, string termName, string termShortName, string termDescription);
    }
}
