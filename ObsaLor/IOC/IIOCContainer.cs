/*
 * Dependency container contract: bind a type to an implementation and resolve class instances,
 * optionally by key.
 */
namespace ObsaLor.IOC
{
    public interface IIOCContainer
    {
        void RegisterAssembly();

        void InjectObject<TType, TImp>(params object[] args);

        T Resolve<T>(params object[] args) where T : class;

        T Resolve<T>(string key, params object[] args) where T : class;
    }
}
