/*
 * Declares asynchronous add, update, remove-by-id and get-by-id operations for Duration models.
 */
using System.Threading.Tasks;
using Renrilio.LiftRight.Core.Models;

namespace Renrilio.LiftRight.Business.Interfaces
{
    public interface IDurationService
    {
        Task<bool> Add(Duration duration);

        Task<bool> Update(Duration duration);

        Task<bool> Remove(int id);

        Task<Duration> GetById(int id);
    }
}
