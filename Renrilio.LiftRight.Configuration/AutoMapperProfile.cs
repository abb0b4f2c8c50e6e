/*
 * Registers two-way AutoMapper conversions between the DTO types and the model types. Each map
 * pairs a DTO with its model, renames the members whose names differ, and then adds the opposite
 * direction with ReverseMap. The lift map carries coupling, duration, photo and notes objects,
 * which are converted through the four simpler maps.
 */
using AutoMapper;
using Renrilio.LiftRight.Core.Dto;
using Renrilio.LiftRight.Core.Models;

namespace Renrilio.LiftRight.Configuration
{
    public class AutoMapperProfile : Profile
    {
        public AutoMapperProfile()
        {
            // With this set, a null source member stays null in the destination instead of
            // AutoMapper filling in an empty default object.
            AllowNullDestinationValues = true;

            // ReverseMap adds the model-to-DTO direction. Because each MapFrom here is a plain
            // property access, the renaming is applied in reverse too, so CouplingType is written
            // back to CouplingEntry.
            CreateMap<CouplingDto, Coupling>()
                .ForMember(dest => dest.Id, opt => opt.MapFrom(src => src.Id))
                .ForMember(p => p.CouplingType, opt => opt.MapFrom(s => s.CouplingEntry))
                .ReverseMap();
             
            CreateMap<DurationDto, Duration>()
                .ForMember(dest => dest.Id, opt => opt.MapFrom(src => src.Id))
                .ForMember(p => p.DurationType, opt => opt.MapFrom(s => s.DurationEntry))
                .ReverseMap();
             
            CreateMap<NotesDto, Notes>()
                .ForMember(dest => dest.Id, opt => opt.MapFrom(src => src.Id))
                .ForMember(p => p.Note, opt => opt.MapFrom(s => s.Notes))
                .ReverseMap();
             
            // The photo bytes are assigned across as one member under a different name.
            CreateMap<PhotoDto, Photo>()
                .ForMember(dest => dest.Id, opt => opt.MapFrom(src => src.Id))
                .ForMember(p => p.Bytes, opt => opt.MapFrom(s => s.PhotoBytes))
                .ReverseMap();
             
            // The Coupling, Duration, Photo and Notes members are nested objects, so their
            // conversion uses the four maps above in whichever direction is being mapped.
            CreateMap<LiftDto, Lift>()
                .ForMember(dest => dest.Id, opt => opt.MapFrom(src => src.Id))
                .ForMember(p => p.Name, opt => opt.MapFrom(s => s.Name))
                .ForMember(p => p.HorizontalOrigin, opt => opt.MapFrom(s => s.HorizontalOrigin))
                .ForMember(p => p.HorizontalDestination, opt => opt.MapFrom(s => s.HorizontalDestination))
                .ForMember(p => p.VerticalOrigin, opt => opt.MapFrom(s => s.VerticalOrigin))
                .ForMember(p => p.VerticalDestination, opt => opt.MapFrom(s => s.VerticalDestination))
                .ForMember(p => p.RotationOrigin, opt => opt.MapFrom(s => s.RotationOrigin))
                .ForMember(p => p.RotationDestination, opt => opt.MapFrom(s => s.RotationDestination))
                .ForMember(p => p.LiftsPerMinute, opt => opt.MapFrom(s => s.LiftsPerMinute))
                .ForMember(p => p.ObjectWeight, opt => opt.MapFrom(s => s.ObjectWeight))
                .ForMember(p => p.IsMetric, opt => opt.MapFrom(s => s.IsMetric))
                .ForMember(p => p.SavedDate, opt => opt.MapFrom(s => s.SavedDate))
                .ForMember(p => p.Coupling, opt => opt.MapFrom(s => s.Coupling))
                .ForMember(p => p.Duration, opt => opt.MapFrom(s => s.Duration))
                .ForMember(p => p.Photo, opt => opt.MapFrom(s => s.Photo))
                .ForMember(p => p.Notes, opt => opt.MapFrom(s => s.Notes))
                .ReverseMap();
        }
    }
}
