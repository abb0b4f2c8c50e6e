/*
 * Hands out one repository per entity type, each built over the single LiftRightContext passed to
 * the constructor and created only when its property is first read.
 */
using Renrilio.LiftRight.Core.Models;
using Renrilio.LiftRight.Repository.Context;
using Renrilio.LiftRight.Repository.Interfaces;
using Renrilio.LiftRight.Repository.Repositories;

namespace Renrilio.LiftRight.Repository
{
    public class UnitOfWork : IUnitOfWork
    {
        /// <summary>
        /// Every repository this class creates receives this same instance, so they all work
        /// against one context.
        /// </summary>
        private readonly LiftRightContext _context;

        /// <summary>
        /// Each backing field stays null until its property is first read, so repositories that are
        /// never used are never built.
        /// </summary>
        private IRepository<Coupling> _couplingRepository;
        private IRepository<Duration> _durationRepository;
        private ILiftRepository _liftRepository;
        private IRepository<Notes> _notesRepository;
        private IRepository<Photo> _photoRepository;

        /// <summary>
        /// The class only holds the context and never disposes it, so the caller owns its lifetime.
        /// </summary>
        public UnitOfWork(LiftRightContext context)
        {
            _context = context;
        }

        /// <summary>
        /// On the first read, ?? finds the field null, then builds and stores the repository; later
        /// reads return that stored instance.
        /// </summary>
        public IRepository<Coupling> CouplingRepository => _couplingRepository ??
                                                           (_couplingRepository =
                                                               new Repositories.Repository<Coupling>(_context));

        public IRepository<Duration> DurationRepository => _durationRepository ??
                                                           (_durationRepository =
                                                               new Repositories.Repository<Duration>(_context));

        /// <summary>
        /// Lifts use the dedicated LiftRepository type behind ILiftRepository instead of the
        /// generic Repository&lt;T&gt;.
        /// </summary>
        public ILiftRepository LiftRepository => _liftRepository ??
                                                 (_liftRepository = new LiftRepository(_context));

        public IRepository<Notes> NotesRepository => _notesRepository ??
                                                     (_notesRepository =
                                                         new Repositories.Repository<Notes>(_context));

        public IRepository<Photo> PhotoRepository => _photoRepository ??
                                                     (_photoRepository =
                                                         new Repositories.Repository<Photo>(_context));
    }
}
