/*
 * Each property asks the container on every read, so services that are not among its single
 * instances come back as new objects each time; keep the result in a local when one object is
 * needed across calls.
 */
using Elvelix.Interface.Services;
using Elvelix.IOC;

namespace ObsaLor.Mvc
{
    /// <summary>
    /// Static way in to the services for the ObsaLor-named code; each property asks the container.
    /// </summary>
    public static class SF
    {
        /// <summary>
        /// RegisterAssembly must have run first: an unregistered interface is built as itself, and
        /// because it has no constructors, First() in Create throws.
        /// </summary>
        public static ISysConfigService SysConfigService { get { return IOCContainer.Instance.Resolve<ISysConfigService>(); } }
        public static IPostService PostService { get { return IOCContainer.Instance.Resolve<IPostService>(); } }
        public static ICommentService CommentService { get { return IOCContainer.Instance.Resolve<ICommentService>(); } }
        public static ITermService TermService { get { return IOCContainer.Instance.Resolve<ITermService>(); } }
        public static IUserService UserService { get { return IOCContainer.Instance.Resolve<IUserService>(); } }
        public static ILinkService LinkService { get { return IOCContainer.Instance.Resolve<ILinkService>(); } }
        public static IMailOutbondService MailOutbondService { get { return IOCContainer.Instance.Resolve<IMailOutbondService>(); } }
        public static ITrackbackOutbondService TrackbackOutbondService { get { return IOCContainer.Instance.Resolve<ITrackbackOutbondService>(); } }
    }
}
