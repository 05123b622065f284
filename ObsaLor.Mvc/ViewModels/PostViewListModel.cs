/*
 * Groups one post with its category and tag relationships, its author and a term, so that a list
 * view can take each entry as a whole.
 */
using System.Collections.Generic;
using ObsaLor.Interface.Model;
using ObsaLor.Mvc.ViewModels;

namespace ObsaLor.Mvc.ViewModels {
    public class PostViewListModel {
        public IPosts Post { get; set; }
        public IList<IView_TermClassifyWithRelationship> Categories { get; set; }
        public IList<IView_TermClassifyWithRelationship> Tags { get; set; }
        public IUsers Author { get; set; }
        public ITerms Term { get; set; }
    }
}
