/*
 * Passes Duration add, update, remove and lookup calls directly to the duration repository of the
 * injected unit of work. Each call is awaited and its result returned unchanged, with no
 * validation or mapping here.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using Renrilio.LiftRight.Business.Interfaces;
using Renrilio.LiftRight.Core.Models;
using Renrilio.LiftRight.Repository.Interfaces;

namespace Renrilio.LiftRight.Business.Services
{
    public class DurationService : IDurationService
    {
        /// <summary>
        /// Set once by the constructor. Each method fetches DurationRepository from it on every
        /// call.
        /// </summary>
        private readonly IUnitOfWork _unitOfWork;

        public DurationService(IUnitOfWork unitOfWork)
        {
            _unitOfWork = unitOfWork;
        }

        public async Task<bool> Add(Duration duration)
        {
            return await _unitOfWork.DurationRepository.Add(duration);
        }

        public async Task<bool> Update(Duration duration)
        {
            return await _unitOfWork.DurationRepository.Update(duration);
        }

        public async Task<bool> Remove(int id)
        {
            return await _unitOfWork.DurationRepository.Remove(id);
        }

        public async Task<Duration> GetById(int id)
        {
            return await _unitOfWork.DurationRepository.GetById(id);
        }
    }
}
