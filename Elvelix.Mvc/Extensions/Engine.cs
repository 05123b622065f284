/*
 * Bundles a view model and an HtmlHelper for use by rendering helpers. DsEngine builds one Post,
 * Comment, Term and Links object in its constructor. Each of these shares the same model and
 * helper and holds a back-reference to the DsEngine. Extension methods written on those nested
 * types can therefore reach Model, Html and the sibling groups through Engine. The nested types
 * add no members of their own and serve as separate targets for extension methods.
 */
using System.Web;
using System.Web.Mvc;
using System.Linq.Expressions;
using System.Web.UI;

using Elvelix.Mvc.ViewModels;

namespace Elvelix.Mvc.Extensions
{
    public abstract class Engine
    {
        private ViewModel model;
        private HtmlHelper html;

        public ViewModel Model
        {
            get { return model; }
        }

        public HtmlHelper Html
        {
            get { return html; }
        }

        public Engine(ViewModel model, HtmlHelper html)
        {
            this.model = model;
            this.html = html;
        }
    }

    public class DsEngine : Engine
    {
        public DsEngine(ViewModel model, HtmlHelper html) : base(model, html)
        {
            // Every group gets the same model and helper instances the base Engine holds, plus
            // this instance as its parent.
            this.post = new _Post(model, html, this);
            this.comment = new _Comment(model, html, this);
            this.term = new _Term(model, html, this);
            this.links = new _Links(model, html, this);
        }

        private _Post post;
        private _Comment comment;
        private _Term term;
        private _Links links;

        public _Post Post
        {
            get { return post; }
        }
        public _Comment Comment
        {
            get { return comment; }
        }
        public _Term Term
        {
            get { return term; }
        }
        public _Links Links
        {
            get { return links; }
        }

        /// <summary>
        /// Derives from Engine so each group exposes Model and Html directly, and adds the parent
        /// DsEngine for reaching the other groups, as in data.Engine.Term.
        /// </summary>
        public class Base : Engine
        {
            public Base(ViewModel model, HtmlHelper html, DsEngine engine)
                : base(model, html)
            {
                this.engine = engine;
            }

            private DsEngine engine;

            public DsEngine Engine
            {
                get { return engine; }
            }
        }

        public class _Post : Base
        {
            public _Post(ViewModel model, HtmlHelper html, DsEngine engine) : base(model, html, engine) { }
        }

        public class _Comment : Base
        {
            public _Comment(ViewModel model, HtmlHelper html, DsEngine engine) : base(model, html, engine) { }
        }

        public class _Term : Base
        {
            public _Term(ViewModel model, HtmlHelper html, DsEngine engine) : base(model, html, engine) { }
        }

        public class _Links : Base
        {
            public _Links(ViewModel model, HtmlHelper html, DsEngine engine) : base(model, html, engine) { }
        }
    }
}
