using System;
using System.Collections.Concurrent;
using System.Threading;
using System.Threading.Tasks;
using Newtonsoft.Json;
using RiskApp.Models;

namespace RiskApp.Database.Cache
{
    /// <summary>
    /// Holds at most one serialized copy per runtime type, so storing a second object of the same
    /// type replaces the first.
    /// </summary>
    public class MemoryCache : IMemoryCache
    {
        private ConcurrentDictionary<Type, string> data = new ConcurrentDictionary<Type, string>();
        private SemaphoreSlim _semaphore = new SemaphoreSlim(1);

        async private Task ReplaceObject<T>(T entity) where T : BaseBindableObject
        {
            await Task.Run(() =>
            {
                if (StoresEntity<T>())
                {
                    // Keyed by the runtime type, so a subclass instance is written under its own
                    // type even when T is a base type that was checked.
                    data[entity.GetType()] = JsonConvert.SerializeObject(entity);
                }
            });
        }

        public bool StoresEntity<T>() where T : BaseBindableObject
        {
            return data.ContainsKey(typeof(T));
        }

        async public Task Store<T>(T entity) where T : BaseBindableObject
        {
            await Task.Run(() =>
            {
                // An entry already stored for this runtime type is replaced.
                data[entity.GetType()] = JsonConvert.SerializeObject(entity);
            });
        }

        public void Unstore<T>() where T : BaseBindableObject
        {
            if (StoresEntity<T>()) data.TryRemove(typeof(T), out _);
        }

        async public Task<T> GetStored<T>() where T : BaseBindableObject
        {
            if (StoresEntity<T>())
            {
                // Each call deserializes a fresh copy, so changes to the returned object do not
                // reach the cache until it is stored again.
                return await Task.Run(() => JsonConvert.DeserializeObject<T>(data[typeof(T)]));
            }else
            {
                // Returns null when nothing is stored for T, so callers must check for it.
                return null;
            }
        }
    }
}
