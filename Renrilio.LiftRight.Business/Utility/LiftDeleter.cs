/*
 * Removes a lift, its notes or its photo through the matching services. The three methods are
 * independent, and Delete removes only the lift record, so a caller that wants the children gone
 * also calls DeleteNotes and DeletePhoto. Each method returns the service's success flag.
 */
using System.Threading.Tasks;
using AutoMapper;
using Renrilio.LiftRight.Business.Interfaces;
using Renrilio.LiftRight.Core.Dto;

namespace Renrilio.LiftRight.Business.Utility
{
    public class LiftDeleter : ILiftDeleter
    {
        private readonly ILiftService _liftService;
        private readonly IPhotoService _photoService;
        private readonly INotesService _notesService;
        private readonly IMapper _mapper;

        public LiftDeleter(ILiftService liftService, IPhotoService photoService, INotesService notesService, IMapper mapper)
        {
            _liftService = liftService;
            _photoService = photoService;
            _notesService = notesService;
            _mapper = mapper;
        }

        public async Task<bool> Delete(LiftDto liftItem)
        {
            // The whole DTO is mapped to the model only to read its Id, which is then the only
            // value passed to the service.
            var coreLift = _mapper.Map<Core.Models.Lift>(liftItem);
            return await _liftService.Remove(coreLift.Id);
        }

        public async Task<bool> DeleteNotes(NotesDto notesItem)
        {
            // A null item counts as success. Because of the short-circuit the service is not
            // called, so a lift without notes passes straight through.
            return notesItem == null || await _notesService.Remove(notesItem.Id);
        }

        public async Task<bool> DeletePhoto(PhotoDto photoItem)
        {
            return photoItem == null || await _photoService.Remove(photoItem.Id);
        }
    }
}
