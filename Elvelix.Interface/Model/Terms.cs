using System;

namespace Elvelix.Interface.Model
{
    public interface ITerms : IEntity
    {
        int ID { get; set; }
        string TermName { get; set; }
        string TermShortName { get; set; }
        string TermDescription { get; set; }
        DateTime AddTime { get; set; }
        DateTime AddTimeGMT { get; set; }
        DateTime ModifiedTime { get; set; }
        DateTime ModifiedTimeGMT { get; set; }
    }

    /// <summary>
    /// There is no constructor, so the add and modified times stay DateTime.MinValue until set. The
    /// same holds for the other models in this file.
    /// </summary>
    [Serializable]
    public class TermsModel : ITerms
    {
        public int ID { get; set; }
        public string TermName { get; set; }
        public string TermShortName { get; set; }
        public string TermDescription { get; set; }
        public DateTime AddTime { get; set; }
        public DateTime AddTimeGMT { get; set; }
        public DateTime ModifiedTime { get; set; }
        public DateTime ModifiedTimeGMT { get; set; }
    }

    /// <summary>
    /// TermID is an ITerms ID. Term_Relationship and the views refer to this ID, not to TermID.
    /// </summary>
    public interface ITerm_Classify : IEntity
    {
        int ID { get; set; }
        int TermID { get; set; }
        string Classify { get; set; }
        DateTime AddTime { get; set; }
        DateTime AddTimeGMT { get; set; }
        DateTime ModifiedTime { get; set; }
        DateTime ModifiedTimeGMT { get; set; }
    }

    [Serializable]
    public class Term_ClassifyModel : ITerm_Classify
    {
        public int ID { get; set; }
        public int TermID { get; set; }
        public string Classify { get; set; }
        public DateTime AddTime { get; set; }
        public DateTime AddTimeGMT { get; set; }
        public DateTime ModifiedTime { get; set; }
        public DateTime ModifiedTimeGMT { get; set; }
    }

    /// <summary>
    /// This type has no ID of its own. The pair of ObjectID and Term_Classify_ID is the only thing
    /// that tells rows apart.
    /// </summary>
    public interface ITerm_Relationship : IEntity
    {
        int ObjectID { get; set; }
        /// <summary>
        /// This is a Term_Classify ID, not a Terms ID.
        /// </summary>
        int Term_Classify_ID { get; set; }
    }

    [Serializable]
    public class Term_RelationshipModel : ITerm_Relationship
    {
        public int ObjectID { get; set; }
        public int Term_Classify_ID { get; set; }
    }

    /// <summary>
    /// A term classify with its object count; ID is the Term_Classify ID and TermID the Terms ID.
    /// </summary>
    public interface IView_TermClassifyStat : IEntity
    {
        int ID { get; set; }
        /// <summary>
        /// The count is nullable, so readers must handle null as well as 0. For example,
        /// GetValueOrDefault() gives 0 for null.
        /// </summary>
        long? ObjectCount { get; set; }
        string TermName { get; set; }
        string TermShortName { get; set; }
        string Classify { get; set; }
        int TermID { get; set; }
        DateTime AddTime { get; set; }
        DateTime AddTimeGMT { get; set; }
        DateTime ModifiedTime { get; set; }
        DateTime ModifiedTimeGMT { get; set; }
        string TermDescription { get; set; }
    }

    [Serializable]
    public class View_TermClassifyStatModel : IView_TermClassifyStat
    {
        public int ID { get; set; }
        public long? ObjectCount { get; set; }
        public string TermName { get; set; }
        public string TermShortName { get; set; }
        public string Classify { get; set; }
        public int TermID { get; set; }
        public DateTime AddTime { get; set; }
        public DateTime AddTimeGMT { get; set; }
        public DateTime ModifiedTime { get; set; }
        public DateTime ModifiedTimeGMT { get; set; }
        public string TermDescription { get; set; }
    }

    /// <summary>
    /// A term classify joined to one object; ID is the Term_Classify ID.
    /// </summary>
    public interface IView_TermClassifyWithRelationship : IEntity
    {
        /// <summary>
        /// ID repeats across rows here: a classify joined to three objects gives three rows with
        /// the same ID.
        /// </summary>
        int ObjectID { get; set; }
        int ID { get; set; }
        int TermID { get; set; }
        string Classify { get; set; }
        string TermName { get; set; }
        string TermShortName { get; set; }
        string TermDescription { get; set; }
        DateTime AddTime { get; set; }
        DateTime AddTimeGMT { get; set; }
        DateTime ModifiedTime { get; set; }
        DateTime ModifiedTimeGMT { get; set; }
    }

    [Serializable]
    public class View_TermClassifyWithRelationshipModel : IView_TermClassifyWithRelationship
    {
        public int ObjectID { get; set; }
        public int ID { get; set; }
        public int TermID { get; set; }
        public string Classify { get; set; }
        public string TermName { get; set; }
        public string TermShortName { get; set; }
        public string TermDescription { get; set; }
        public DateTime AddTime { get; set; }
        public DateTime AddTimeGMT { get; set; }
        public DateTime ModifiedTime { get; set; }
        public DateTime ModifiedTimeGMT { get; set; }
    }

    [Serializable]
    public class TagCloud
    {
        /// <summary>
        /// Its unit and range are set by whoever fills it, and nothing here bounds it.
        /// </summary>
        public int FontSize { get; set; }
        public IView_TermClassifyStat Tag { get; set; }
    }
}
