/*
 * Declares asynchronous deletion of a lift, its notes or its photo, each identified by a DTO.
 */
using System.Threading.Tasks;
using Renrilio.LiftRight.Core.Dto;

namespace Renrilio.LiftRight.Business.Interfaces
{
    public interface ILiftDeleter
    {
        Task<bool> Delete(LiftDto liftItem);
        Task<bool> DeleteNotes(NotesDto notesItem);
        Task<bool> DeletePhoto(PhotoDto photoItem);
    }
}
