namespace Utils
{
    /// <summary>
    /// Resolves the implementation of a service for a given platform.
    /// </summary>
    public interface IPlatformSpecificService<T>
    {
        T Get(Platform platform);
    }
}
