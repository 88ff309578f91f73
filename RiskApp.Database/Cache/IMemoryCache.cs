/*
 * Holds at most one cached entity per model type, since every member is keyed only by the type
 * argument T.
 */
using System.Threading.Tasks;
using RiskApp.Models;

namespace RiskApp.Database.Cache
{
    public interface IMemoryCache
    {
        bool StoresEntity<T> () where T : BaseBindableObject;

        Task Store<T> (T entity) where T : BaseBindableObject;

        void Unstore<T> () where T : BaseBindableObject;

        Task<T> GetStored<T> () where T : BaseBindableObject;
    }
}
