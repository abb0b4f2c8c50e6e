/*
 * Manages lifts as whole graphs on top of the generic repository, loading and saving each lift
 * together with its coupling, duration, notes and photo. It works on the same shared context as
 * the other repositories. Before removing or updating, it detaches every tracked entry so that
 * leftovers from earlier calls cannot clash with the graph.
 */
using System;
using System.Threading.Tasks;
using Renrilio.LiftRight.Core.Models;
using Renrilio.LiftRight.Repository.Interfaces;
using Renrilio.LiftRight.Repository.Context;
using System.Collections.Generic;
using Microsoft.EntityFrameworkCore;
using System.Linq;

namespace Renrilio.LiftRight.Repository.Repositories
{
    public class LiftRepository : Repository<Lift>, ILiftRepository
    {
        /// <summary>
        /// The base class keeps its set and context private, so these copies are needed here.
        /// </summary>
        private readonly DbSet<Lift> _entities;
        private readonly LiftRightContext _context;

        public LiftRepository(LiftRightContext context) : base(context)
        {
            _entities = context.Set<Lift>();
            _context = context;
            // The base constructor already set this. Queries here return untracked graphs.
            _context.ChangeTracker.QueryTrackingBehavior = QueryTrackingBehavior.NoTracking;
        }
        /// <summary>
        /// Any failure, including a missing id, is caught and reported as false.
        /// </summary>
        public async Task<bool> RemoveLift(int id)
        {
            try
            {
                var lift = await _entities.Include(c => c.Coupling).Include(n => n.Notes).Include(p => p.Photo).Include(d => d.Duration).SingleOrDefaultAsync(x => x.Id == id);
                // As in the base Remove, a missing id throws and ends in the catch.
                if (lift == null)
                {
                    throw new Exception();
                }

                // Entries left tracked by earlier adds and updates on this shared context would
                // collide with the loaded lift.
                DetachAllEntities();
                _entities.Remove(lift);
                return await _context.SaveChangesAsync() > 0;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Null input and save errors both give false.
        /// </summary>
        public async Task<bool> UpdateLift(Lift entity)
        {
            try
            {
                if (entity == null)
                {
                    throw new ArgumentNullException(nameof(entity));
                }

                DetachAllEntities();
                // Update starts tracking the lift and the parts it can reach, so one save writes
                // the whole graph.
                _entities.Update(entity);
                return await _context.SaveChangesAsync() > 0;
            }
            catch (Exception)
            {
                return false;
            }
        }
        /// <summary>
        /// A missing id gives null. This method has no try/catch, so query errors reach the caller.
        /// </summary>
        public async Task<Lift> GetLiftById(int id)
        {
             return await _entities.Include(c => c.Coupling).Include(n => n.Notes).Include(p => p.Photo).Include(d => d.Duration).SingleOrDefaultAsync(x => x.Id == id);
        }

        private void DetachAllEntities()
        {
            // ToList takes a snapshot first, because changing states while walking the live
            // Entries would alter the sequence being enumerated.
            foreach (var entry in _context.ChangeTracker.Entries().ToList())
            {
                if (entry != null)
                {
                    entry.State = EntityState.Detached;
                }
            }
        }
    }
}
