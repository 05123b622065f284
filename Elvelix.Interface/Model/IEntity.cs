namespace Elvelix.Interface.Model
{
    /// <summary>
    /// Marks the data interfaces the repositories convert to and from their entities.
    /// </summary>
    public interface IEntity
    {
    }
}
