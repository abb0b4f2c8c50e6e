/*
 * Forwards add, update, remove and lookup calls for photos to the photo repository on the injected
 * unit of work and returns its results unchanged. This class adds no validation and makes no
 * commit call of its own.
 */
using System.Threading.Tasks;
using Renrilio.LiftRight.Business.Interfaces;
using Renrilio.LiftRight.Core.Models;
using Renrilio.LiftRight.Repository.Interfaces;

namespace Renrilio.LiftRight.Business.Services
{
    public class PhotoService : IPhotoService
    {
        /// <summary>
        /// All four methods read PhotoRepository from this object at call time.
        /// </summary>
        private readonly IUnitOfWork _unitOfWork;

        public PhotoService(IUnitOfWork unitOfWork)
        {
            _unitOfWork = unitOfWork;
        }

        public async Task<bool> Add(Photo photo)
        {
            return await _unitOfWork.PhotoRepository.Add(photo);
        }

        public async Task<bool> Update(Photo photo)
        {
            return await _unitOfWork.PhotoRepository.Update(photo);
        }

        public async Task<bool> Remove(int id)
        {
            return await _unitOfWork.PhotoRepository.Remove(id);
        }

        public async Task<Photo> GetById(int id)
        {
            return await _unitOfWork.PhotoRepository.GetById(id);
        }


    }
}
