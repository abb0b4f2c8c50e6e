/*
 * Declares asynchronous add, update, remove-by-id and get-by-id operations for Photo models.
 */
using System.Threading.Tasks;
using Renrilio.LiftRight.Core.Models;

namespace Renrilio.LiftRight.Business.Interfaces
{
    public interface IPhotoService
    {
        Task<bool> Add(Photo photo);

        Task<bool> Update(Photo photo);

        Task<bool> Remove(int id);

        Task<Photo> GetById(int id);
    }
}
