/*
 * Starts and stops the web application: it fills the container, routes, model binders, controller
 * factory, view engine and background jobs at start-up, and it stops the jobs and disposes caches
 * at shutdown. The background job runner is kept in application state under "BackgroundTasks", and
 * this is how RegisterTasks and StopTasks share it. The page and post-list caches disposed at
 * shutdown are the aliased Elvelix.Mvc.CacheServices types, resolved from the container.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.SessionState;
using System.Configuration;
using System.Web.Routing;
using System.Web.Mvc;
using Elvelix.Interface.Model;
using Elvelix.IOC;
using Elvelix.Mvc;
using ObsaLor.Mvc.BackgroundServices;
using ObsaLor.Mvc.CacheServices;
using Elvelix.Mvc.ModelBinders;
using PageViewModelCache = Elvelix.Mvc.CacheServices.PageViewModelCache;
using PostViewListModelCache = Elvelix.Mvc.CacheServices.PostViewListModelCache;
using ObsaLor.Mvc.Routing;
using ObsaLor.Task;

namespace ObsaLor.Mvc
{
    /// <summary>
    ///  本站核心类
    /// </summary>
    public class ObsaLorApplication : System.Web.HttpApplication
    {
        /// <summary>
        ///  在应用程序启动时调用
        /// </summary>
        protected void Application_Start()
        {
            //初始化ioc容器
            RegisterObject();

            //配置路由
            RegisterRoutes(RouteTable.Routes);
            // Binders are registered before any request is served, so actions that take these
            // model types are bound by the custom binders.
            RegisterModelBinders();
            // Controllers take their services in the constructor, so the container builds them.
            ControllerBuilder.Current.SetControllerFactory(new ElvelixControllerFactory());
            // Clearing the built-in engines leaves the theme engine as the only one used to find
            // views.
            ViewEngines.Engines.Clear();
            // The theme is read through a delegate rather than once here, so the engine can use
            // the current site theme on each call.
            ViewEngines.Engines.Add(new ElvelixViewEngine(() => SF.SysConfigService.GetSite().Themes));
            // Jobs start last, after the container and the rest of the set-up are in place.
            RegisterTasks();
        }

        /// <summary>
        ///  在应用程序停止的时候执行
        /// </summary>
        protected void Application_End()
        {
            // Jobs are stopped first, so none is still running while the caches below are
            // disposed.
            StopTasks();
            // Before install the caches cannot be built (they read the site settings).
            if (!SessionFactory.CreateRepository().CheckDbConfigExist())
            {
                // Returning here also skips every cache disposal below.
                return;
            }
            //菜单缓存
            CommonCache.Instance.Cache.Dispose();
            //页面缓存
            IOCContainer.Instance.Resolve<PageViewModelCache>().GroupByPostId.Dispose();
            // Each Resolve call asks the container again; the ID cache and the short-name cache
            // are disposed separately.
            IOCContainer.Instance.Resolve<PageViewModelCache>().GroupByPostShortName.Dispose();
            // 文章列表缓存
            IOCContainer.Instance.Resolve<PostViewListModelCache>().PostListByArchiveCache.Dispose();
            // The four post-list caches, by archive, category, tag and the plain list, are each
            // disposed in turn.
            IOCContainer.Instance.Resolve<PostViewListModelCache>().PostListByCategoryCache.Dispose();
            IOCContainer.Instance.Resolve<PostViewListModelCache>().PostListByTagCache.Dispose();
            IOCContainer.Instance.Resolve<PostViewListModelCache>().PostListCache.Dispose();
        }

        /// <summary>
        /// 注册自定义路由
        /// </summary>
        /// <param name="routes"></param>
        public static void RegisterRoutes(RouteCollection routes)
        {
            // The route prefix comes from the "pagePrefix" app setting and is passed unchanged to
            // the route builder.
            string prefix = ConfigurationSettings.AppSettings["pagePrefix"]; 
            ObsaLorRoutes.CreateInstance(routes, prefix).RegisterRoutes();
        }

        /// <summary>
        /// 注册mvc中Model的绑定对应关系
        /// </summary>
        protected static void RegisterModelBinders()
        {
            // Assigning by indexer replaces any binder already set for a type, so running this
            // twice does not fail on duplicate keys.
            ModelBinderDictionary binders = System.Web.Mvc.ModelBinders.Binders;
            binders[typeof(ArchiveData)] = new ArchiveDataModelBinder();
            binders[typeof(PostData)] = new PostDataModelBinder();
            binders[typeof(CategoryData)] = new CategoryDataModelBinder();
            binders[typeof(TagData)] = new TagDataModelBinder();
            // Comments are bound by the IComments interface type, not by a concrete class.
            binders[typeof(IComments)] = new CommentsModelBinder();
            binders[typeof(PageData)] = new PageDataModelBinder();
        }

        /// <summary>
        ///  注册对象关系
        /// </summary>
        protected void RegisterObject()
        {
            // Must run first in Application_Start, because the controller factory and the shutdown
            // code resolve objects from this container.
            IOCContainer.Instance.RegisterAssembly();
        }

        /// <summary>
        ///  注册一些后台服务
        /// </summary>
        protected void RegisterTasks()
        {
            //获取后台执行任务对象
            TaskRunner backgroundTasks = Application.Get("BackgroundTasks") as TaskRunner;

            //如果BackgroundTasks为空，则重新生成
            if (backgroundTasks == null)
            {
                // A runner is created only when application state has none, and an existing one is
                // reused.
                backgroundTasks = new TaskRunner();
                // Storing the runner in application state lets StopTasks find it at shutdown.
                Application.Add("BackgroundTasks", backgroundTasks);
            }


            //创建任务列表
            //“监视任务动态变化”任务
            Job jobMonitor = new Job
            {
                Name = "Job Monitor",
                AssemblyName = "Elvelix.Mvc",
                ClassName = "Elvelix.Mvc.BackgroundServices.JobMonitorService",
                BeginDate = DateTime.Parse("1800-1-1"),
                EndDate = DateTime.Parse("2800-1-1"),
                BeginTime = "1:00",
                EndTime = "23:00",
                Interval = 60000
            };
            //将任务加入调度器
            backgroundTasks.AddJob(jobMonitor);

            //TrackBack发送任务
            Job jobTrackBack = new Job
            {
                Name = "Trackback Sender",
                AssemblyName = "Elvelix.Mvc",
                ClassName = "Elvelix.Mvc.BackgroundServices.TrackbackService",
                BeginDate = DateTime.Parse("1800-1-1"),
                EndDate = DateTime.Parse("2800-1-1"),
                BeginTime = "1:00",
                EndTime = "23:00",
                Interval = 60000
            };
            //将任务加入调度器
            backgroundTasks.AddJob(jobTrackBack);

            // 邮件发送任务
            Job jobMail = new Job
            {
                Name = "Mail Sender",
                AssemblyName = "Elvelix.Mvc",
                ClassName = "ObsaLor.Mvc.BackgroundServices.MailService",
                BeginDate = DateTime.Parse("1800-1-1"),
                EndDate = DateTime.Parse("2800-1-1"),
                BeginTime = "1:00",
                EndTime = "23:00",
                Interval = 60000
            };
            //将任务加入调度器
            backgroundTasks.AddJob(jobMail);

            //执行计划任务
            backgroundTasks.RunSchemeTask();
        }

        /// <summary>
        /// Stops all jobs on the runner kept in application state; if RegisterTasks never stored
        /// one, the lookup gives null and nothing happens.
        /// </summary>
        protected void StopTasks()
        {
            //获取后台执行任务对象
            TaskRunner backgroundTasks = Application.Get("BackgroundTasks") as TaskRunner;

            //如果BackgroundTasks不为空，则停止所有任务
            if (backgroundTasks != null)
            {
                // Stopping is left to the runner itself; this method only finds it and calls
                // StopAll.
                backgroundTasks.StopAll();
            }
        }
    }
}
