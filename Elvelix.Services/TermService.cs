/*
 * Wraps a term repository in which a term has a classify row under a class string ("post" for
 * categories, "tags" or "links") and is tied to posts or links through relationship rows. Most
 * methods forward with that class string filled in. GetClassifyStatListByClass fills gaps in the
 * stats view. GetTagCloud turns tag counts into font sizes through GetKeyFontSize. AddOrUpdateTag
 * resolves a tag by name with the same call that GetOrAddPostCategory uses before linking it.
 */
using System.Collections.Generic;
using Elvelix.Interface.Model;
using Elvelix.Interface.Repositories;
using Elvelix.Interface.Services;

namespace Elvelix.Services
{
	/// <summary>
	/// 词条服务
	/// </summary>
	public class TermService : ITermService
	{
		#region 属性和构造器

		private ITermRepository term_repository;

		public TermService(ITermRepository termRepository)
		{ 
			this.term_repository = termRepository;
		}

		#endregion

		#region 公开方法

		/// <summary>
		/// 获取文章的栏目列表
		/// </summary>
		/// <param name="postId">文章ID</param>
		public IList<IView_TermClassifyWithRelationship> GetCategoryListByPost(int postId)
		{ 
			// The class string picks the relationship kind: "post" gives the post's categories,
			// while GetTagListByPost uses "tags" for the same post ID.
			return this.term_repository.GetRelationshipsByObjectId(postId, "post");
		}

        /// <summary>
        /// 获取文章的标签列表
        /// </summary>
        /// <param name="postId">文章ID</param>
		public IList<IView_TermClassifyWithRelationship> GetTagListByPost(int postId)
		{ 
			return this.term_repository.GetRelationshipsByObjectId(postId, "tags");
		}

		/// <summary>
		/// 获取友情链接的栏目列表
		/// </summary>
		/// <param name="linkId">友情链接ID</param>
		public IList<IView_TermClassifyWithRelationship> GetLinkListByLinkId(int linkId)
		{ 
			return this.term_repository.GetRelationshipsByObjectId(linkId, "links");
		}

		/// <summary>
		/// 获取词条数据列表
		/// </summary>
		/// <param name="classify">词条类别</param>
		public IList<IView_TermClassifyStat> GetClassifyStatListByClass(string classify, int pageSize, int pageIndex)
		{
			// For each classify row on the requested page, the stats view is tried first. A row
			// with no stats record gets a model built from the classify row and its term, with
			// ObjectCount 0. The result therefore has one entry per classify row, in the same
			// order. If GetTermById returns null in that fallback, reading term.TermName throws.
			IList<ITerm_Classify> classifyList = this.term_repository.GetClassifyListByClass(classify, pageSize, pageIndex);
			List<IView_TermClassifyStat> statList = new List<IView_TermClassifyStat>();
			foreach (var m in classifyList)
			{
				IView_TermClassifyStat model = this.term_repository.GetClassifyStatByClassifyId(m.ID);

				if (model == null)
				{
					ITerms term = this.term_repository.GetTermById(m.TermID);
					model = new View_TermClassifyStatModel
					{
						AddTime = m.AddTime,
						AddTimeGMT = m.AddTimeGMT,
						Classify = m.Classify,
						ID = m.ID,
						ModifiedTime = m.ModifiedTime,
						ModifiedTimeGMT = m.ModifiedTimeGMT,
						ObjectCount = 0,
						TermID = m.TermID,
						TermName = term.TermName,
						TermShortName = term.TermShortName,
						TermDescription = term.TermDescription
					};					
				}
				statList.Add(model);
			}
			return statList;
		}

		/// <summary>
		/// 获取文章栏目的统计数据列表
		/// </summary>
		public IList<IView_TermClassifyStat> GetCategoryStatList()
		{ 
			return this.term_repository.GetClassifyStatsByClass("post");
		}

		/// <summary>
		/// 获取文章标签的统计数据列表
		/// </summary>
		public IList<IView_TermClassifyStat> GetTagStatList()
		{ 
			return this.term_repository.GetClassifyStatsByClass("tags");
		}

		/// <summary>
		/// 获取友情链接栏目的统计数据列表
		/// </summary>
		public IList<IView_TermClassifyStat> GetLinkStatList()
		{ 
			return this.term_repository.GetClassifyStatsByClass("links");
		}

		/// <summary>
		/// 获取标签云
		/// </summary>
		public IList<TagCloud> GetTagCloud()
		{
			List<TagCloud> cloudList = new List<TagCloud>();

			var tagList = _GetTagCloud();
			// Sum over all tags, with a null ObjectCount counted as 0.
			double totalCount = 0;

			foreach (var t in tagList)
				totalCount += t.ObjectCount ?? 0;

			// Each size depends on how much of the total remains from this tag onward in list
			// order, not on the tag's own share. For counts 5, 3 and 2 (total 10), the percentages
			// are 100, 50 and 20, giving sizes 22, 18 and 12. When the total is above zero, the
			// first tag always gets 100.
			double remainCount = totalCount;
			foreach (var t in tagList)
			{
				// With a total of 0 the percentage is 0/0, which is NaN for doubles; every
				// comparison in GetKeyFontSize then fails and 12 is returned.
				TagCloud cloud = new TagCloud
				{
					FontSize = this.GetKeyFontSize(remainCount * 1 / totalCount * 100),
					Tag = t
				};
				cloudList.Add(cloud);

				remainCount -= t.ObjectCount ?? 0;
			}

			return cloudList;
		}

		public IList<ITerm_Classify> GetClassifyListByClass(string classify)
		{
			return this.term_repository.GetClassifyListByClass(classify);
		}

		public ITerm_Classify GetClassifyByTermId(int termId)
		{
			return this.term_repository.GetClassifyByTermId(termId);
		}

		/// <summary>
		/// 获取或添加到数据库
		/// </summary>
		public ITerm_Classify GetOrAddPostCategory(string termName)
		{
			return this.term_repository.GetTermClassifyByName(termName, "post", true);
		}

		/// <summary>
		/// 获取或添加到数据库
		/// </summary>
		public ITerm_Classify GetOrAddLinkCategory(string term_name)
		{
			return this.term_repository.GetTermClassifyByName(term_name, "links", true);
		}

		/// <summary>
		/// 根据词条名称查找词条
		/// </summary>
		public ITerms GetTermsByName(string termShortName)
		{
			return this.term_repository.GetTermsByName(termShortName);
		}

		/// <summary>
		/// 根据词条ID查找词条
		/// </summary>
		public ITerms GetTermsById(int id)
		{
			return this.term_repository.GetTermById(id);
		}

		/// <summary>
		/// 根据词条类别查询词条数
		/// </summary>
		/// <param name="classify">词条类别</param>
		public int GetClassifyCountByClass(string classify)
		{
			return this.term_repository.GetClassifyCountByClass(classify);
		}

		/// <summary>
		/// 根据关系对象ID获取词条ID
		/// </summary>
		/// <param name="objId">关系对象ID</param>
		public int GetClassifyIdByRelationObjectId(int objId)
		{ 
			return this.term_repository.GetClassifyIdByRelationObjectId(objId);
		}

		public bool AddTermClassify(string termName, string termShortName, string termDescription, string classify)
		{
			return this.term_repository.AddTermClassify(termName, termShortName, termDescription, classify);
		}

		public bool UpdateTermClassify(int id, string termName, string termShortName, string termDescription)
		{
			return this.term_repository.UpdateTermClassify(id, termName, termShortName, termDescription);
		}

		/// <summary>
		/// 删除词条及其分类，但保留关系记录
		/// </summary>
		/// <param name="id">词条ID</param>
		public void DeleteTermClassify(int id)
		{
			this.term_repository.DeleteTermClassify(id);
		}

		/// <summary>
		/// 添加或修改文章标签
		/// </summary>
		/// <param name="postId">文章Id</param>
		/// <param name="tag">标签名称</param>
		public void AddOrUpdateTag(int postId, string tag)
		{
			var _tag = this.term_repository.GetTermClassifyByName(tag, "tags", true);
			// The relationship uses the classify row's ID returned by the lookup, not a term ID;
			// if that call returns null, reading _tag.ID throws.
			this.term_repository.AddRelationShip(postId, _tag.ID);
		}

		/// <summary>
		/// 添加或修改文章栏目
		/// </summary>
		/// <param name="postId">文章Id</param>
		/// <param name="categoryId">栏目Id</param>
		public void AddOrUpdateCategory(int postId, int categoryId)
		{
			// categoryId is used as given, with no lookup, unlike AddOrUpdateTag.
			this.term_repository.AddRelationShip(postId, categoryId);
		}

		/// <summary>
		/// 删除与对象的关系
		/// </summary>
		public void RemoveRelationShip(int objId, string classify)
		{ 
			this.term_repository.RemoveRelationShip(objId, classify);
		}

		#endregion

		#region 私有方法

		/// <summary>
		/// 根据百分比获取关键词字体大小
		/// </summary>
		private int GetKeyFontSize(double pPercent)
		{
			// The bands are: above 80 gives 22, above 60 up to 80 gives 20, above 40 up to 60
			// gives 18, above 20 up to 40 gives 16, and 20 or less gives 12.
			if (pPercent > 80)
				return 22;
			else if (pPercent > 60 && pPercent <= 80)
				return 20;
			else if (pPercent > 40 && pPercent <= 60)
				return 18;
			else if (pPercent > 20 && pPercent <= 40)
				return 16;
			else if (pPercent <= 20)
				return 12;

			// Reached only when pPercent is NaN, since every real value falls into one of the
			// bands above.
			return 12;
		}

		/// <summary>
		/// 获取标签云的文章标签统计数据
		/// </summary>
		private IList<IView_TermClassifyStat> _GetTagCloud()
		{
			return this.term_repository.GetTagCloud(50);
		}

		#endregion
	}
}
