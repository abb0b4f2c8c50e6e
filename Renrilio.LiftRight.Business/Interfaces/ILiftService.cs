/*
 * Declares asynchronous add, update, remove-by-id, get-by-id and get-all operations for Lift
 * models, the last returning a sequence.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using Renrilio.LiftRight.Core.Models;

namespace Renrilio.LiftRight.Business.Interfaces
{
    public interface ILiftService
    {
        Task<bool> Add(Lift lift);

        Task<bool> Update(Lift lift);

        Task<bool> Remove(int id);

        Task<Lift> GetById(int id);

        Task<IEnumerable<Lift>> GetAll();
    }
}
