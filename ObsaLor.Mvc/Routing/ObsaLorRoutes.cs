/*
 * Builds the site's URL routing table. RegisterRoutes clears the collection and adds ignore routes
 * for .axd, .gif and .ico paths. It then registers admin, home, user, archive, tag and sitemap
 * routes, and last the routes from the RouteConfiguration section. AddRoute and the XML mapping
 * both put the page prefix in front of each URL. Routes match in order of addition, so the
 * built-in routes win over configured ones where URLs overlap. Each step is virtual so a subclass
 * can replace it.
 */
using System;
using System.Web;
using System.Web.Routing;
using System.Web.Mvc;
using Elvelix.Mvc.Routing;
using ObsaLor.Mvc.MvcXmlRouting;
using System.Configuration;
using System.IO;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace ObsaLor.Mvc.Routing {
    public class ObsaLorRoutes {

        /// <summary>
        /// RouteCollection Initialize
        /// </summary>
        private readonly RouteCollection routes;
        /// <summary>
        /// Either empty or the prefix plus a slash. For example, "blog" turns "page/{pageNumber}"
        /// into "blog/page/{pageNumber}".
        /// </summary>
        private string pagePrefix;

        public ObsaLorRoutes(RouteCollection routes, string pagePrefix) {
            this.pagePrefix = string.IsNullOrEmpty(pagePrefix) ? "" : pagePrefix + "/";
            this.routes = routes;
        }

        public static ObsaLorRoutes CreateInstance(RouteCollection routes, string pagePrefix) {
            return new ObsaLorRoutes(routes, pagePrefix);
        }

        // 注册默认路由
        public virtual void RegisterRoutes() {
            // Clearing first lets the table be rebuilt by a second call. Otherwise the named Add
            // calls would hit names already present, which RouteCollection rejects.
            routes.Clear();
            // StopRoutingHandler makes matching requests skip MVC, so .axd handlers and .gif and
            // .ico files are served outside the controllers. These three routes get no page
            // prefix.
            routes.Add(new Route( "{resource}.axd/{*pathInfo}", 
                new StopRoutingHandler( ) ) );
            routes.Add( new Route( "{resource}.gif/{*pathInfo}", 
                new StopRoutingHandler( ) ) );
            routes.Add( new Route( "{resource}.ico/{*pathInfo}", 
                new StopRoutingHandler( ) ) );

            // The overload is handed the same collection, but it does not read existingRoutes;
            // every step writes to the routes field.
            this.RegisterRoutes(routes);
        }

        protected virtual void RegisterRoutes(RouteCollection existingRoutes) {
            // The order decides which route matches first. Install and admin URLs are checked
            // before home and tag patterns, and every built-in route comes before the configured
            // ones.
            RegisterAdminRoutes();
            RegisterHomeRoutes();
            RegisterUserRoutes();
            RegisterTagRoutes();
            RegisterArchiveRoutes();
            RegisterSitemapRoutes();
            RegisterFromConfig();
        }

        protected virtual void RegisterAdminRoutes() {
            AddRoute( "Setup",
                "install",
                new { controller = "Admin", action = "Setup" },
                null,
                new { } );

            AddRoute( "SetupComplete",
                "install-complete",
                new { controller = "Admin", action = "SetupComplete" },
                null,
                new { } );

            AddRoute("SetupConfig",
                "install-config",
                new { controller = "Admin", action = "SetupConfig" },
                null,
                new { });

            // Everything under xp-admin goes to the Admin controller. The action defaults to Home,
            // and the catch-all dataParams takes the rest of the path.
            AddRoute( "Admin",
                "xp-admin/{action}/{*dataParams}",
                new { controller = "Admin", action = "Home" },
                null,
                new { } );
        }

        protected virtual void RegisterHomeRoutes() {
            AddRoute("PageOfPosts",
                    "page/{pageNumber}",
                    new { controller = "Post", action = "List" },
                     new { pageNumber = new IsInt() },
                    new { });
            AddRoute("FormatedComments",
                    "comments/{dataFormat}",
                    new { controller = "Comment", action = "List" },
                     new { dataFormat = "(RSS|ATOM)" },
                    new { });
            AddRoute("PageOfPostsBySearch",
                    "search/{pageNumber}",
                    new { controller = "Post", action = "ListBySearch", parse = 1 },
                     new { pageNumber = new IsInt() },
                    new { });

            AddRoute("category",
                "category/{*categoryData}",
                new { controller = "Post", action = "ListByCategory" },
                new { categoryData = new IsCategoryData() },
                new { });
            AddRoute("AddComment",
                "AddComment",
                new { controller = "Comment", action = "Add" },
                new { },
                new { });

            AddRoute("Info",
                "Info",
                new { controller = "Post", action = "Info"},
                new { },
                new { });
            // PageController redirects to this route name when a page is not found.
            AddRoute("404",
                "404",
                new { controller = "Post", action = "NotFound" },
                new { },
                new { });
        }

        protected virtual void RegisterUserRoutes() {
            AddRoute("SignIn",
                    "SignIn",
                    new { controller = "User", action = "SignIn" },
                    null,
                    new { });
            AddRoute("SignOut",
                    "SignOut",
                    new { controller = "User", action = "SignOut" },
                    null,
                    new { }); 
        }

        protected virtual void RegisterTagRoutes() {
            AddRoute("PageOfPostsByTag",
                "tags/{*tagData}",
                new { controller = "Post", action = "ListByTag" },
                new { tagData = new IsTagData() },
                new { });
        }

        protected virtual void RegisterSitemapRoutes() {
            AddRoute("RobotsTxt",
                "robots.txt",
                new { controller = "Sitemap", action = "Robots" },
                null,
                new { });
            AddRoute("SiteMapXML",
                "sitemap.xml",
                new { controller = "Sitemap", action = "SiteMapXml" },
                null,
                new { });
            // The year and month constraints get DateTime's limits, 1 to 9999 for year and 1 to 12
            // for month.
            AddRoute("SiteMap",
                "SiteMap/{year}/{month}",
                new { controller = "Sitemap", action = "SiteMap" },
                new {
                    year = new IsInt(DateTime.MinValue.Year, DateTime.MaxValue.Year),
                    month = new IsInt(DateTime.MinValue.Month, DateTime.MaxValue.Month)
                },
                new { });
        }

        protected virtual void RegisterArchiveRoutes() {
            AddRoute("PostsByArchive",
                "date/{*archiveData}",
                new { controller = "Post", action = "ListByArchive" },
                new { archiveData = new IsArchiveData() },
                new { });
        }

        /// <summary>
        /// Needs HttpContext.Current, so it must run while a request context exists. On first run
        /// it writes App_Data/PostRouting.xml from the site settings. A missing
        /// "RouteConfiguration" section adds no routes.
        /// </summary>
        protected virtual void RegisterFromConfig() {
            //create config
            if(!System.IO.File.Exists(HttpContext.Current.Server.MapPath("/App_Data/PostRouting.xml"))) {
                // On first run the route file is built from the default URL pattern and the site's
                // setting for using a page as the index.
                var site = SF.SysConfigService.GetSite();
                RoutingConfiguartionBuilder.CreateRouteConfig(RoutingConfiguartionBuilder.defaultUrl,
                    site.PageAsIndex,site.PageNameForIndex);
            }

            // GetSection returns null when the section is not declared, and in that case no
            // configured routes are added.
            var mvcXmlSection = (MvcRouteConfigurationSection)ConfigurationManager.GetSection( "RouteConfiguration" );
            if ( mvcXmlSection != null ) {
                // The configured routes receive the same page prefix as the built-in ones.
                routes.MapRouteFromXml( mvcXmlSection, pagePrefix );
            }
        }

        protected virtual void AddRoute(string name, string url, object defaults,
            object constraints, object dataTokens) {
            // Example: prefix "blog/" and url "SignIn" give "blog/SignIn".
            url = string.Format("{0}{1}", pagePrefix, url);
            // A null defaults, constraints or dataTokens argument gives an empty dictionary.
            // Adding a name that is already present throws.
            routes.Add(name, new Route(url, new MvcRouteHandler()) {
            Defaults = new RouteValueDictionary(defaults),
            Constraints = new RouteValueDictionary(constraints),
            DataTokens = new RouteValueDictionary(dataTokens)
            });
        }
    }
}
