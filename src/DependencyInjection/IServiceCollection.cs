namespace MovieMaker.DependencyInjection
{
    /// <summary>
    /// The program's service registry; the caller hands in its own implementation.
    /// </summary>
    public interface IServiceCollection
    {
        void AddSingleton<TService>(TService instance);
    }
}
