namespace Utils
{
    /// <summary>
    /// Resolves the implementation of a service for a given integer version.
    /// </summary>
    public interface IVersionSpecificService<T>
    {
        T Get(int version);
    }
}
