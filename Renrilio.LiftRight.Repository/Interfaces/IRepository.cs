/*
 * Sets the generic async CRUD contract, where failures come back as false or null.
 */
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Renrilio.LiftRight.Repository.Interfaces
{
    public interface IRepository<T> where T : class
    {
        Task<IEnumerable<T>> GetAll();
        Task<T> GetById(int id);
        Task<bool> Add(T item);
        Task<bool> Update(T item);
        Task<bool> Remove(int id);
    }
}
