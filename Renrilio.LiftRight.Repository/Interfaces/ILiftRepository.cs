/*
 * Adds lift operations that load or save a lift together with its parts.
 */
using Renrilio.LiftRight.Core.Models;
using System.Threading.Tasks;

namespace Renrilio.LiftRight.Repository.Interfaces
{
    public interface ILiftRepository: IRepository<Lift>
    {
        Task<bool> RemoveLift(int id);
        Task<bool> UpdateLift(Lift entity);
        Task<Lift> GetLiftById(int id);
    }
}
