/*
 * Passes Coupling add, update, remove and lookup calls directly to the coupling repository of the
 * injected unit of work. Each call is awaited and its result returned unchanged, with no checks or
 * mapping here.
 */
using System.Threading.Tasks;
using Renrilio.LiftRight.Business.Interfaces;
using Renrilio.LiftRight.Core.Models;
using Renrilio.LiftRight.Repository.Interfaces;

namespace Renrilio.LiftRight.Business.Services
{                                           
    public class CouplingService : ICouplingService
    {
        /// <summary>
        /// Set once by the constructor. Every method reads CouplingRepository from it at call time,
        /// so the unit of work decides which repository instance is used.
        /// </summary>
        private readonly IUnitOfWork _unitOfWork;

        public CouplingService(IUnitOfWork unitOfWork)
        {
            _unitOfWork = unitOfWork;                                       
        }

        public async Task<bool> Add(Coupling coupling)
        {
            return await _unitOfWork.CouplingRepository.Add(coupling);
        }

        public async Task<bool> Update(Coupling coupling)
        {
            return await _unitOfWork.CouplingRepository.Update(coupling);
        }

        public async Task<bool> Remove(int id)
        {
            return await _unitOfWork.CouplingRepository.Remove(id);
        }

        public async Task<Coupling> GetById(int id)
        {
            return await _unitOfWork.CouplingRepository.GetById(id);
        }
    }
}
