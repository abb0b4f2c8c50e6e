/*
 * Forwards Lift persistence calls to the lift repository of the injected unit of work and returns
 * the awaited results unchanged. Update, Remove and GetById call the repository's lift-specific
 * UpdateLift, RemoveLift and GetLiftById methods. Add and GetAll call the plain Add and GetAll
 * methods.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using Renrilio.LiftRight.Business.Interfaces;
using Renrilio.LiftRight.Core.Models;
using Renrilio.LiftRight.Repository.Interfaces;

namespace Renrilio.LiftRight.Business.Services
{
    public class LiftService : ILiftService
    {
        /// <summary>
        /// Set once in the constructor. Each method fetches LiftRepository from it on every call.
        /// </summary>
        private readonly IUnitOfWork _unitOfWork;

        public LiftService(IUnitOfWork unitOfWork)
        {
            _unitOfWork = unitOfWork;
        }

        public async Task<bool> Add(Lift lift)
        {
            return await _unitOfWork.LiftRepository.Add(lift);
        }

        public async Task<bool> Update(Lift lift)
        {
            return await _unitOfWork.LiftRepository.UpdateLift(lift);
        }

        public async Task<bool> Remove(int id)
        {
            return await _unitOfWork.LiftRepository.RemoveLift(id);
        }

        public async Task<Lift> GetById(int id)
        {
            return await _unitOfWork.LiftRepository.GetLiftById(id);
        }

        public async Task<IEnumerable<Lift>> GetAll()
        {
            return await _unitOfWork.LiftRepository.GetAll();
        }
    }
}
