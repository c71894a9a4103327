namespace Galvavio.Common.Interfaces
{
    using System.Threading.Tasks;

    /// <summary>
    /// Interface for lookups
    /// </summary>
    /// <typeparam name="T">The value type returned by implementations of this interface</typeparam>
    public interface ILookup<T>
    {
        /// <summary>
        /// Asynchronous, so callers await the value rather than reading it directly.
        /// </summary>
        Task<T> GetValue();
    }
}
