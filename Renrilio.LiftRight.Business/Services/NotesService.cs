/*
 * Forwards add, update, remove and lookup calls for notes to the notes repository on the injected
 * unit of work and returns its results unchanged. This class adds no validation and makes no
 * commit call of its own.
 */
using System.Threading.Tasks;
using Renrilio.LiftRight.Business.Interfaces;
using Renrilio.LiftRight.Core.Models;
using Renrilio.LiftRight.Repository.Interfaces;

namespace Renrilio.LiftRight.Business.Services
{
    public class NotesService : INotesService
    {
        /// <summary>
        /// All four methods read NotesRepository from this object at call time.
        /// </summary>
        private readonly IUnitOfWork _unitOfWork;

        public NotesService(IUnitOfWork unitOfWork)
        {
            _unitOfWork = unitOfWork;
        }

        public async Task<bool> Add(Notes notes)
        {
            return await _unitOfWork.NotesRepository.Add(notes);
        }

        public async Task<bool> Update(Notes notes)
        {
            return await _unitOfWork.NotesRepository.Update(notes);
        }

        public async Task<bool> Remove(int id)
        {
            return await _unitOfWork.NotesRepository.Remove(id);
        }

        public async Task<Notes> GetById(int id)
        {
            return await _unitOfWork.NotesRepository.GetById(id);
        }


    }
}
