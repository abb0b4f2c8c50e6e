/*
 * Declares asynchronous add, update, remove-by-id and get-by-id operations for Coupling models.
 */
using System.Threading.Tasks;
using Renrilio.LiftRight.Core.Models;

namespace Renrilio.LiftRight.Business.Interfaces
{
    public interface ICouplingService
    {
        Task<bool> Add(Coupling coupling);

        Task<bool> Update(Coupling coupling);

        Task<bool> Remove(int id);

        Task<Coupling> GetById(int id);
    }
}
