/*
 * Declares data access for terms and their classifies. A classify is chosen by a string naming its
 * group, such as tag or category. Relationships join an object id to a classify id, and stat views
 * give counts per classify.
 */
using System.Collections.Generic;

using Elvelix.Interface.Model;

namespace Elvelix.Interface.Repositories
{
    /// <summary>         
    /// ITermRepository.     
    /// </summary>        
    public interface ITermRepository
    {
        IList<ITerm_Classify> GetClassifyListOfTagByPost(int postId);
        IList<ITerm_Classify> GetClassifyListOfCategoryByPost(int postId);



        IList<ITerm_Classify> GetClassifyListByClass(string classify);


        /// <summary>
        /// pageSize comes before pageIndex.
        /// </summary>
        IList<ITerm_Classify> GetClassifyListByClass(string classify, int pageSize, int pageIndex);


        /// <summary>
        /// Filters a post's classifies by the classify string.
        /// </summary>
        IList<ITerm_Classify> GetClassifyListByPost(int postId, string classify);


        ITerm_Classify GetClassifyById(int classifyId);


        ITerm_Classify GetClassifyByTermId(int termId);

        int GetClassifyCountByClass(string classify);


        /// <summary>
        /// Reports success with a bool, as does UpdateTermClassify.
        /// </summary>
        bool AddTermClassify(string termName, string termShortName, string termDescription, string classify);

        

        /// <summary>
        /// Takes no classify string, so the group cannot change through this call.
        /// </summary>
        bool UpdateTermClassify(int id, string termName, string termShortName, string termDescription);

        void DeleteTermClassify(int id);

        /// <summary>
        /// createNew lets a name lookup also create the entry.
        /// </summary>
        ITerm_Classify GetTermClassifyByName(string termName, string classify, bool createNew);


        int GetClassifyIdByRelationObjectId(int objId);


        IList<IView_TermClassifyWithRelationship> GetRelationshipsByObjectId(int objectId, string classify);


        /// <summary>
        /// Adds by classify id, while RemoveRelationShip removes by classify string.
        /// </summary>
        void AddRelationShip(int objId, int classifyId);


        /// <summary>
        /// Removes every relationship of the object that lies in the named group, not a single
        /// classify id.
        /// </summary>
        void RemoveRelationShip(int objId, string classify);


        int GetRelationshipCountByClassify(int classifyId);


        IList<IView_TermClassifyStat> GetClassifyStatsByClass(string classify);


        IView_TermClassifyStat GetClassifyStatByTermShortName(string shortName);


        IView_TermClassifyStat GetClassifyStatByClassifyId(int classifyId);


        /// <summary>
        /// top limits how many entries come back.
        /// </summary>
        IList<IView_TermClassifyStat> GetTagCloud(int top);

        IList<ITerm_Relationship> GetRelationShipsByClassifyId(int classifyId);


        ITerms GetTermById(int id);

        ITerms GetTermsByName(string termShortName);
    }
}
