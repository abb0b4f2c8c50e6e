/*
 * Tests that the AutoMapper profile converts lifts between DTO and model in both directions, and
 * that a lift can be saved, updated, read, listed and deleted in a SQLite file. The second test
 * builds LiftService, LiftSaver and LiftDeleter over one UnitOfWork, so each later assertion sees
 * what the earlier calls wrote.
 */
using System;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using AutoMapper;
using Microsoft.EntityFrameworkCore;
using Renrilio.LiftRight.Business.Services;
using Renrilio.LiftRight.Business.Utility;
using Renrilio.LiftRight.Configuration;
using Renrilio.LiftRight.Core.Dto;
using Renrilio.LiftRight.Core.Models;
using Renrilio.LiftRight.Repository;
using Renrilio.LiftRight.Repository.Context;
using Xunit;
using static Renrilio.LiftRight.Core.Enums.Coupling;
using static Renrilio.LiftRight.Core.Enums.Duration;

namespace Renrilio.LiftRight.Tests
{
    public class StorageTests
    {
        /// <summary>
        /// Built once from AutoMapperProfile and shared by both tests and by the saver and deleter.
        /// </summary>
        private static readonly IMapper Mapper = new MapperConfiguration(cfg => cfg.AddProfile<AutoMapperProfile>()).CreateMapper();

        [Fact]
        public void ProfileMapsLiftsBothWays()
        {
            // The fourth positional value, 50, is the one the model carries as
            // VerticalDestination.
            var lift = EquationTests.Lift(10, 20, 30, 50, 30, duration: DurationOption.Long, coupling: CouplingOption.Poor);
            lift.Notes = new NotesDto { Id = 3, Notes = "heavy" };
            var model = Mapper.Map<Lift>(lift);
            // Enum options map to their names as strings, and with no photo set the model's Photo
            // stays null.
            Assert.Equal(("Long", "Poor", "heavy", 50d, (Photo)null), (model.Duration.DurationType, model.Coupling.CouplingType, model.Notes.Note, model.VerticalDestination, model.Photo));
            var back = Mapper.Map<LiftDto>(model);
            // The round trip turns the strings back into enum entries and keeps the notes Id of 3.
            Assert.Equal((DurationOption.Long, CouplingOption.Poor, "heavy", 3), (back.Duration.DurationEntry, back.Coupling.CouplingEntry, back.Notes.Notes, back.Notes.Id));
        }

        [Fact]
        public async Task LiftsAreSavedUpdatedListedAndDeletedInSqlite()
        {
            // A new temporary root for each run means the database starts empty; the check below
            // expects it under root, then files, then test.db3.
            Android.DeviceStandIn.Root = Path.Combine(Path.GetTempPath(), "liftright-" + Guid.NewGuid());
            var unitOfWork = new UnitOfWork(new LiftRightContext(new DbContextOptions<LiftRightContext>(), "test.db3"));
            var liftService = new LiftService(unitOfWork);
            var saver = new LiftSaver(liftService, Mapper);
            var lift = EquationTests.Lift(10, 20, 30, 50, 30);
            lift.Name = "Boxes";
            lift.Notes = new NotesDto { Notes = "first" };
            lift.Photo = new PhotoDto { PhotoBytes = new byte[] { 1, 2, 3 } };

            await saver.Save(lift);
            // The first save must assign the DTO an Id greater than zero.
            Assert.True(lift.Id > 0);
            Assert.True(File.Exists(Path.Combine(Android.DeviceStandIn.Root, "files", "test.db3")));

            lift.Notes.Notes = "second";
            lift.Duration.DurationEntry = DurationOption.Medium;
            lift.ObjectWeight = 40;
            // Saving the same DTO again, now with an Id, updates the stored lift rather than
            // adding one, as the single name listed below shows.
            await saver.Save(lift);

            var stored = await unitOfWork.LiftRepository.GetLiftById(lift.Id);
            // Coupling was never set, so it is stored as Fair, and all 3 photo bytes survive.
            Assert.Equal(("Boxes", 40d, "Medium", "Fair", "second", 3), (stored.Name, stored.ObjectWeight, stored.Duration.DurationType, stored.Coupling.CouplingType, stored.Notes.Note, stored.Photo.Bytes.Length));
            Assert.Equal(new[] { "Boxes" }, (await liftService.GetAll()).Select(l => l.Name));

            var deleter = new LiftDeleter(liftService, new PhotoService(unitOfWork), new NotesService(unitOfWork), Mapper);
            // Deleting also removes the notes and photo found by the lift's Id, and a second
            // delete of the same lift returns false.
            Assert.True(await deleter.Delete(lift));
            Assert.Empty(await liftService.GetAll());
            Assert.Null(await new NotesService(unitOfWork).GetById(lift.Id));
            Assert.Null(await new PhotoService(unitOfWork).GetById(lift.Id));
            Assert.False(await deleter.Delete(lift));
        }
    }
}
