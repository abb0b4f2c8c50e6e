/*
 * Exposes one repository per entity type, and lifts get the specialised repository.
 */
using Renrilio.LiftRight.Core.Models;

namespace Renrilio.LiftRight.Repository.Interfaces
{
    public interface IUnitOfWork
    {
        IRepository<Coupling> CouplingRepository { get; }
        IRepository<Duration> DurationRepository { get; }
        ILiftRepository LiftRepository { get; }
        IRepository<Notes> NotesRepository { get; }
        IRepository<Photo> PhotoRepository { get; }
    }
}
