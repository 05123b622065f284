/*
 * A unit of work whose implementers perform their whole action in Run.
 */
namespace ObsaLor.Task
{
    public interface ITask
    {
        void Run();
    }
}
