/*
 * Gives generic async CRUD over one entity set of the shared context. Each method catches any
 * exception and turns it into null or false, so callers see no errors. Writes save at once, with
 * one SaveChangesAsync per call.
 */
using Renrilio.LiftRight.Repository.Context;
using Renrilio.LiftRight.Repository.Interfaces;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Microsoft.EntityFrameworkCore;

namespace Renrilio.LiftRight.Repository.Repositories
{
    public class Repository<T> : IRepository<T> where T : class
    {
        private readonly LiftRightContext _context;
        private readonly DbSet<T> _entities;

        public Repository(LiftRightContext context)
        {
            _entities = context.Set<T>();
            _context = context;
            // Queries return detached objects, so entries are tracked only by Add, Update and
            // Remove.
            _context.ChangeTracker.QueryTrackingBehavior = QueryTrackingBehavior.NoTracking;
        }

        public async Task<IEnumerable<T>> GetAll()
        {
            try
            {
                return await _entities.AsQueryable().ToListAsync();
            }
            catch (Exception)
            {
                // The caller gets null here, not an empty list.
                return null;
            }
        }

        public async Task<T> GetById(int id)
        {
            try
            {
                // FindAsync returns null for an unknown id.
                return await _entities.FindAsync(id);
            }
            catch (Exception)
            {
                return null;
            }
        }

        public async Task<bool> Add(T entity)
        {
            try
            {
                if (entity == null)
                {
                    throw new ArgumentNullException(nameof(entity));
                }

                await _entities.AddAsync(entity);
                // Any positive count of written rows counts as success.
                return await _context.SaveChangesAsync() > 0;
            }
            catch (Exception)
            {
                return false;
            }
        }

        public async Task<bool> Update(T entity)
        {
            try
            {
                if (entity == null)
                {
                    throw new ArgumentNullException(nameof(entity));
                }

                // Entries left tracked by earlier saves on this shared context would collide with
                // an entity of the same key.
                _context.ChangeTracker.Clear();
                _entities.Update(entity);
                return await _context.SaveChangesAsync() > 0;
            }
            catch (Exception)
            {
                return false;
            }
        }

        public async Task<bool> Remove(int id)
        {
            try
            {
                // An unknown id leads to the throw below, and the catch turns it into false.
                var entity = await _entities.FindAsync(id);
                if (entity == null)
                {
                    throw new ArgumentNullException(nameof(entity));
                }

                var deletedEntity = _entities.Remove(entity);
                // The result comes from the state that Remove set, not from how many rows the save
                // wrote. If the save throws, the catch still returns false.
                var result = deletedEntity.State == EntityState.Deleted;

                await _context.SaveChangesAsync();

                return result;
            }
            catch (Exception)
            {
                return false;
            }
        }
    }
}
