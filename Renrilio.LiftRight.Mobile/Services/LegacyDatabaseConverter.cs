/*
 * Imports lifts from an older SQLite database on Android into the current lift model. Convert
 * finds the old database file and BeginConversion reads its rows. CreateDatabaseEntry maps each
 * row into a LiftDto, pulling photo bytes through a content loader and turning the stored epoch
 * time into a short date string. Each lift is handed to the injected saver as soon as it is read,
 * so an exception stops the loop after the earlier lifts have already been passed on.
 */
using System;
using System.IO;
using Renrilio.LiftRight.Business.Interfaces;
using Renrilio.LiftRight.Business.Utility;
using Renrilio.LiftRight.Core.Dto;
using Renrilio.LiftRight.Core.Models;
using Xamarin.Essentials;
using Xamarin.Forms;
using CouplingOption = Renrilio.LiftRight.Core.Enums.Coupling.CouplingOption;
using DurationOption = Renrilio.LiftRight.Core.Enums.Duration.DurationOption;

namespace Renrilio.LiftRight.Mobile.Services
{
    public class LegacyDatabaseConverter
    {
        private readonly ILiftSaver _liftSaver;
        public LegacyDatabaseConverter(LiftSaver liftSaver)
        {
            _liftSaver = liftSaver;
        }

        /// <summary>
        /// Converts the legacy database
        /// </summary>
        /// <returns>true when the platform supports conversion</returns>
        public bool Convert()
        {
            // Android returns true whether or not an old database was found, so true means the
            // platform was checked, not that lifts were imported; every other platform returns
            // false without touching any files.
            if (Device.RuntimePlatform == Device.Android)
            {
                // The path is built by swapping the text "files" in the app data directory for
                // "databases/liftList", so ".../files" becomes ".../databases/liftList";
                // String.Replace changes every occurrence of "files" in the path.
                string databasePath = FileSystem.AppDataDirectory.Replace("files", "databases/liftList" );

                if (DatabaseFileExists(databasePath))
                {
                    BeginConversion(databasePath);
                }

                return true;
            }

            if (Device.RuntimePlatform == Device.iOS)
            {
                return false;
            }

            return false;
        }

        private bool DatabaseFileExists(string databasePath)
        {
            return File.Exists(databasePath);
        }

        private void BeginConversion(string databasePath)
        {
            using var database = new SQLite.SQLiteConnection(databasePath);

            // Creating the table first lets the query below run on a file that lacks the table,
            // giving zero rows instead of failing.
            database.CreateTable<LegacyLift>();
            var lifts = database.Table<LegacyLift>();
            
            foreach (var lift in lifts)
            {
                CreateDatabaseEntry(lift);
            }
        }

        private void CreateDatabaseEntry(LegacyLift oldLift)
        {
            var lift = new LiftDto();

            lift.Name = oldLift.LiftId;

            var durationDto = new DurationDto();
            // A duration code outside these three, including null, leaves DurationEntry at its
            // default value.
            switch (oldLift.Duration)
            {
                case "shortD":
                    durationDto.DurationEntry = DurationOption.Short;
                    break;
                case "modD":
                    durationDto.DurationEntry = DurationOption.Medium;
                    break;
                case "longD":
                    durationDto.DurationEntry = DurationOption.Long;
                    break;
            }
            lift.Duration = durationDto;

            var couplingDto = new CouplingDto();
            // As with duration, an unknown or null coupling code leaves CouplingEntry at its
            // default.
            switch (oldLift.Coupling)
            {
                case "good":
                    couplingDto.CouplingEntry = CouplingOption.Good;
                    break;
                case "fair":
                    couplingDto.CouplingEntry = CouplingOption.Fair;
                    break;
                case "poor":
                    couplingDto.CouplingEntry = CouplingOption.Poor;
                    break;
            }
            lift.Coupling = couplingDto;

            // Legacy rows hold English-unit values, and IsMetric is set to false below instead of
            // converting them.
            lift.HorizontalOrigin = oldLift.HorizontalOriginEnglish;
            lift.HorizontalDestination = oldLift.HorizontalDestinationEnglish;
            lift.VerticalOrigin = oldLift.VerticalOriginEnglish;
            lift.VerticalDestination = oldLift.VerticalDestinationEnglish;
            lift.RotationOrigin = oldLift.RotationOrigin;
            lift.RotationDestination = oldLift.RotationDestination;
            lift.LiftsPerMinute = oldLift.LiftsPerMinute;
            lift.ObjectWeight = oldLift.ObjectWeightEnglish;
            lift.IsMetric = false;
            lift.Notes = new NotesDto { Notes = oldLift.Note };

            // Any lift with a photo path gets a PhotoDto; if loading fails, its bytes are an empty
            // array rather than null.
            if (oldLift.PhotoURL != null)
            {
                var photo = new PhotoDto();
                photo.PhotoBytes = RetrievePhoto(oldLift.PhotoURL);
                lift.Photo = photo;
            }
            // This is null when the legacy date is missing or not numeric.
            lift.SavedDate = ConvertDate(oldLift.Date);

            _liftSaver.Save(lift);
        }

        private byte[] RetrievePhoto(string photoUrl)
        {
            try
            {
                // The loader is resolved from the service locator on every call; any exception,
                // including a failed lookup, gives an empty array.
                var stream = CommonServiceLocator.ServiceLocator.Current.GetInstance<Core.Interfaces.IContentUriLoader>().GetImageStream(photoUrl);
                if (stream != null)
                {
                    // Only the reader's base stream is copied, and disposing the reader also
                    // closes the loader's stream.
                    using (var streamReader = new StreamReader(stream))
                    {
                        using (var memoryStream = new MemoryStream())
                        {
                            streamReader.BaseStream.CopyTo(memoryStream);
                            return memoryStream.ToArray();
                        }
                    }
                }
            }
            catch (Exception)
            {
                return new byte[0];
            }

            return new byte[0];
        }

        private string ConvertDate(string currentDate)
        {
            // The legacy date is epoch milliseconds as text, read in the current culture. Null or
            // non-numeric text gives no date, which the lift's next save fills in.
            if (!double.TryParse(currentDate, out double milliseconds)) return null;
            TimeSpan time = TimeSpan.FromMilliseconds(milliseconds);
            DateTime epoch = DateTime.UnixEpoch;
            // Example: "86400000" is one day after the epoch, giving 2 January 1970; dividing
            // ticks by TicksPerMillisecond converts them to milliseconds and back without changing
            // the date.
            long finalTime = (epoch.Ticks + time.Ticks) / TimeSpan.TicksPerMillisecond;
            DateTime result = new DateTime(TimeSpan.FromMilliseconds(finalTime).Ticks);
            // The value counts from the UTC epoch with no local-time shift and is formatted with
            // the current culture's short pattern, so the text varies by device locale.
            return result.ToShortDateString();
        }
    }
}
