/*
 * Declares asynchronous add, update, remove-by-id and get-by-id operations for Notes models.
 */
using System.Threading.Tasks;
using Renrilio.LiftRight.Core.Models;

namespace Renrilio.LiftRight.Business.Interfaces
{
    public interface INotesService
    {
        Task<bool> Add(Notes notes);

        Task<bool> Update(Notes notes);

        Task<bool> Remove(int id);

        Task<Notes> GetById(int id);
    }
}
