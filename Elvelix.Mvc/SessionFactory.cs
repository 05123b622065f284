using Elvelix.Interface.Repositories;
using Elvelix.IOC;
using System.Configuration;
namespace Elvelix.Mvc
{
    public static class SessionFactory
    {
        public static ISessionRepository CreateRepository()
        {
            // The "Elvelix" app setting picks which repository implementation to resolve.
            string type = ConfigurationManager.AppSettings["Elvelix"];
            return IOCContainer.Instance.Resolve<ISessionRepository>(type, "Elvelix");
        }
    }
}
