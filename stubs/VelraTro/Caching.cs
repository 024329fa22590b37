// Stand-in of the host SDK (Microsoft.Extensions.Caching.ICache), and the host's cache over MemoryCache.
using Microsoft.Extensions.Caching.Memory;
using System.Threading.Tasks;

namespace Microsoft.Extensions.Caching
{
    public interface ICache
    {
        /// <summary>
        /// Returns default when nothing is stored under the key.
        /// </summary>
        Task<T> RetrieveAsync<T>(string key);

        Task StoreAsync<T>(string key, T value);
    }

    public class MemoryCacheStore : ICache
    {
        private readonly MemoryCache _cache = new MemoryCache(new MemoryCacheOptions());

        public Task<T> RetrieveAsync<T>(string key)
        {
            return Task.FromResult(_cache.Get<T>(key));
        }

        public Task StoreAsync<T>(string key, T value)
        {
            _cache.Set(key, value);
            return Task.CompletedTask;
        }
    }
}
