using System;
using System.Threading.Tasks;
using AutoMapper;
using Renrilio.LiftRight.Business.Interfaces;
using Renrilio.LiftRight.Core.Dto;

namespace Renrilio.LiftRight.Business.Utility
{
    /// <summary>
    /// Saves a lift DTO, adding it when its Id is 0 and updating it otherwise, then copies the
    /// resulting Id back onto the DTO.
    /// </summary>
    public class LiftSaver : ILiftSaver
    {
        private readonly ILiftService _liftService;
        private readonly IMapper _mapper;

        public LiftSaver(ILiftService liftService, IMapper mapper)
        {
            _liftService = liftService;
            _mapper = mapper;
        }

        public async Task Save(LiftDto liftItem)
        {
            var coreLift = _mapper.Map<Core.Models.Lift>(liftItem);

            // An Id of 0 marks a lift that has never been stored.
            if (liftItem.Id == 0)
            {
                // add
                await _liftService.Add(coreLift);
            }
            else
            {
                // update
                await Update(liftItem);
            }

            // On add, coreLift.Id comes from whatever Add sets on the model. On update coreLift is
            // never stored, so this just writes back the Id the DTO already had.
            liftItem.Id = coreLift.Id;
        }

        private async Task Update(LiftDto liftItem)
        {
            // This exists to update all of the previously created children Id's
            // to have the proper id

            var originalLift = await _liftService.GetById(liftItem.Id);
            // Updating a lift that is no longer stored is an error, not an implicit add.
            if (originalLift == null)
            {
                throw new ArgumentNullException(nameof(originalLift));
            }

            var notesStored = originalLift.Notes != null;
            var photoStored = originalLift.Photo != null;
            // Mapping onto the stored entity keeps any fields the DTO does not carry.
            originalLift = _mapper.Map(liftItem, originalLift);
            // Coupling, Duration and stored Notes and Photo share the lift's Id. The mapping may
            // overwrite them, so they are reset here before saving.
            originalLift.Coupling.Id = liftItem.Id;
            originalLift.Duration.Id = liftItem.Id;
            if (notesStored && originalLift.Notes != null) originalLift.Notes.Id = liftItem.Id;
            if (photoStored && originalLift.Photo != null) originalLift.Photo.Id = liftItem.Id;
            await _liftService.Update(originalLift);
        }
    }
}
