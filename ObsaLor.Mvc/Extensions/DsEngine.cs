/*
 * Root object that views use to reach rendering helpers, split into four sections: posts,
 * comments, terms and links. The constructor builds each section with the same view model and
 * HtmlHelper, plus a reference back to this engine. Extension methods declared on a section can
 * therefore reach engine-level helpers or other sections through Engine. The section classes
 * declare nothing of their own; in this document their behaviour comes from the matching
 * _*Extensions static classes.
 */
using System.Web.Mvc;
using ObsaLor.Mvc.ViewModels;

namespace ObsaLor.Mvc.Extensions
{
    public class DsEngine:Engine
    {

        public DsEngine(ViewModel model, HtmlHelper html)
            : base(model, html)
        {
            // The base constructor has already run, so this already has Model and Html set when it
            // is handed to each section.
            this.post = new _Post(model, html,this);
            this.comment = new _Comment(model, html,this);
            this.term = new _Term(model, html,this);
            this.links = new _Links(model, html,this);
        }

        private _Post post;
        public _Post Post
        {
            get { return post; }
        }


        private _Comment comment;
        public _Comment Comment
        {
            get { return comment; }
        }

        private _Term term;
        public _Term Term
        {
            get { return term; }
        }


        private _Links links;
        public _Links Links
        {
            get { return links; }
        }

        
        public class Base:Engine
        {
            private DsEngine engine;
            public Base(ViewModel model, HtmlHelper html,DsEngine engine)
                : base(model, html)
            {
                this.engine = engine;
            }

            public DsEngine Engine
            {
                get { return engine; }
            }

        }

        public class _Post : Base
        {
            public _Post(ViewModel model, HtmlHelper html,DsEngine engine)
                : base(model, html,engine)
            {

            }



        }

        public class _Comment : Base
        {
            public _Comment(ViewModel model, HtmlHelper html, DsEngine engine)
                : base(model, html,engine)
            {

            }


        }

        public class _Term : Base
        {
            public _Term(ViewModel model, HtmlHelper html, DsEngine engine)
                : base(model, html,engine)
            {

            }


        }

        public class _Links : Base
        {
            public _Links(ViewModel model, HtmlHelper html, DsEngine engine)
                : base(model, html, engine)
            {

            }


        }

    }
}
