using System;
using System.Collections.Generic;

namespace Elvelix.Interface.Model
{
    public interface ILinks : IEntity
    {
        int ID { get; set; }
        string Linkurl { get; set; }
        string Linkname { get; set; }
        string LinkImage { get; set; }
        string LinkTarget { get; set; }
        string LinkDescription { get; set; }
        int LinkOwner { get; set; }
        int LinkStatus { get; set; }
        int LinkLevel { get; set; }
        string LinkRss { get; set; }
        DateTime AddTime { get; set; }
        DateTime AddTimeGMT { get; set; }
        DateTime ModifiedTime { get; set; }
        DateTime ModifiedTimeGMT { get; set; }
    }

    /// <summary>
    /// There is no constructor, so the four times stay DateTime.MinValue until a caller sets them.
    /// </summary>
    [Serializable]
    public class LinksModel : ILinks
    {
        public int ID { get; set; }
        public string Linkurl { get; set; }
        public string Linkname { get; set; }
        public string LinkImage { get; set; }
        public string LinkTarget { get; set; }
        public string LinkDescription { get; set; }
        public int LinkOwner { get; set; }
        public int LinkStatus { get; set; }
        public int LinkLevel { get; set; }
        public string LinkRss { get; set; }
        public DateTime AddTime { get; set; }
        public DateTime AddTimeGMT { get; set; }
        public DateTime ModifiedTime { get; set; }
        public DateTime ModifiedTimeGMT { get; set; }
    }

    /// <summary>
    /// A link category with its links.
    /// </summary>
    [Serializable]
    public class LinkInfo
    {
        /// <summary>
        /// The class is Serializable with auto-properties, so renaming LinkCatetory changes the
        /// backing field name and breaks data serialized before.
        /// </summary>
        public IView_TermClassifyStat LinkCatetory { get; set; }
        /// <summary>
        /// Not created here, so it is null until assigned.
        /// </summary>
        public IList<ILinks> Links { get; set; }
    }
}
