/*
 * Builds a lift report and opens the device mail composer with it. SendEmail takes the subject
 * from the lift name and formats the HTML report from two templates embedded in this assembly. It
 * then picks the delivery by platform: iOS gets the HTML as the message body, while Android gets a
 * plain-text note and the HTML written to a cache file and attached. After either branch the lift
 * photo, if present, is written to the cache and attached, and Email.ComposeAsync hands the
 * message to the user. Both cache files use fixed names, so each send overwrites the last one.
 */
using System;
using System.IO;
using System.Reflection;
using System.Threading.Tasks;
using Renrilio.LiftRight.Core.Dto;
using Renrilio.LiftRight.Core.Interfaces;
using Xamarin.Essentials;
using Xamarin.Forms;

namespace Renrilio.LiftRight.Business.Services
{
    /// <summary>
    /// https://docs.microsoft.com/en-us/xamarin/essentials/email?context=xamarin%2Fxamarin-forms&tabs=android
    /// </summary>
    public class EmailService : IEmailService
    {
        /// <summary>
        /// The two message strings are not interpreted here; they are placed as-is into the report
        /// beside the origin and destination lift indexes.
        /// </summary>
        public async Task SendEmail(LiftDto lift, LiftResultsDto results,
                            string indexOriginMessage, string indexDestinationMessage)
        {
            var message = new EmailMessage
            {
                Subject = BuildEmailSubject(lift),
            };

            var contentToSend = BuildEmailHtml(lift, results, indexOriginMessage, indexDestinationMessage);

            // The switch has no default branch. On any other platform the body and format stay
            // unset, and the message carries only the subject and any photo.
            switch (Device.RuntimePlatform)
            {
                case Device.iOS:
                {
                    message.Body = contentToSend;
                    message.BodyFormat = EmailBodyFormat.Html;
                    break;
                }
                case Device.Android:
                {
                    // attaching a .html file is the work around to how Xamarin.Essentials handles android email emails
                    // In android, only plain text is supported by Xamarin.Essentials, but it will support attachments,
                    // like a .html file
                    message.Body = "Attached to this email is a HTML file that contains the generated Lift report. You may " +
                                        "view it using any browser.";
                    message.BodyFormat = EmailBodyFormat.PlainText;

                    // Fixed name in the cache directory, so a later Android send replaces this
                    // file before attaching it again.
                    var htmlFilePath = Path.Combine(FileSystem.CacheDirectory, "LiftEmail.html");
                    File.WriteAllText(htmlFilePath, contentToSend);
                    message.Attachments.Add(new EmailAttachment(htmlFilePath));
                    
                    break;
                }
            }
            
            // Called after the switch so the photo is attached on every platform, not only
            // Android.
            AttachImage(message, lift);

            await Email.ComposeAsync(message);
        }

        private string BuildEmailSubject(LiftDto lift)
        {
            // An empty name gives the generic subject; any other name is appended. Name must be
            // non-null, because Equals is called on it.
            return lift.Name.Equals("") ? "Niosh Lift - Lift Data" : "Niosh Lift - " + lift.Name;
        }

        private string BuildEmailHtml(LiftDto liftToEmail, LiftResultsDto results, 
            string indexOriginMessage, string indexDestinationMessage)
        {
            // avoid null reference
            if (liftToEmail.Notes == null)
            {
                // This replaces Notes on the caller's own LiftDto, so after emailing, the passed
                // lift holds an empty NotesDto instead of null.
                liftToEmail.Notes = new NotesDto
                {
                    Notes = ""
                };
            }

            string weightUnit = GetWeightUnit(liftToEmail);
            string distanceUnit = GetDistanceUnit(liftToEmail);

            string header = RetrieveTextFile("EmailHeader.html");
            
            // Thirty arguments fill placeholders {0} to {29} in EmailBody.html, so the template
            // and this list must change together. The distance unit appears twice, at {1} and {4}.
            // "##.00" always prints two decimals but may drop the leading zero: 1.5 becomes "1.50"
            // and 0.85 becomes ".85". Only the body goes through string.Format, so any literal
            // braces in it must be doubled; the header is added as-is.
            string body = string.Format(RetrieveTextFile("EmailBody.html"), 
                liftToEmail.Name, distanceUnit, liftToEmail.HorizontalOrigin,
                liftToEmail.HorizontalDestination, distanceUnit, liftToEmail.VerticalOrigin,
                liftToEmail.VerticalDestination, liftToEmail.RotationOrigin,
                liftToEmail.RotationDestination, liftToEmail.LiftsPerMinute,
                liftToEmail.Duration.DurationEntry, liftToEmail.Coupling.CouplingEntry,
                weightUnit, liftToEmail.ObjectWeight, results.HorizontalOrigin.ToString("##.00"),
                results.HorizontalDestination.ToString("##.00"), results.VerticalOrigin.ToString("##.00"),
                results.VerticalDestination.ToString("##.00"), results.RotationOrigin.ToString("##.00"),
                results.RotationDestination.ToString("##.00"), results.Distance.ToString("##.00"),
                results.Frequency.ToString("##.00"), results.Coupling.ToString("##.00"),
                results.WeightOrigin.ToString("##.00"), results.WeightDestination.ToString("##.00"),
                indexOriginMessage, results.LiftIndexOrigin.ToString("##.00"), 
                results.LiftIndexDestination.ToString("##.00"), indexDestinationMessage,
                liftToEmail.Notes.Notes);

            return header + body;
        }

        private string GetWeightUnit(LiftDto lift)
        {
            return lift.IsMetric ? "kg" : "lb";
        }

        private string GetDistanceUnit(LiftDto lift)
        {
            return lift.IsMetric ? "cm" : "in";
        }

        /// <summary>
        /// Attempting to retrieve the HTML files through File.ReadAllText just gave a file not
        /// found exception. After a lot of digging through StackOverflow questions, I made
        /// a call to the method below to grab a StreamReader that contains the content of
        /// the HTML file.
        ///
        /// Reference the following to fix the issue of Android and Xamarin.Essentials
        /// https://docs.microsoft.com/en-us/xamarin/essentials/email?context=xamarin%2Fxamarin-forms&tabs=android
        /// </summary>
        private string RetrieveTextFile(string fileName)
        {
            // The name is the fixed namespace prefix plus the file name, so templates must be
            // embedded resources in the EmailTemplates folder. A wrong name makes
            // GetManifestResourceStream return null, which turns into an
            // InvalidOperationException.
            var assembly = Assembly.GetExecutingAssembly();
            const string resourceFolderPath = "Renrilio.LiftRight.Business.Services.EmailTemplates.";
            var resourceName = resourceFolderPath + fileName;

            string bodyText;
            using (var stream = new StreamReader(assembly.GetManifestResourceStream(resourceName) ?? throw new InvalidOperationException()))
            {
                bodyText = stream.ReadToEnd();
            }

            return bodyText;
        }
        
        private void AttachImage(EmailMessage message, LiftDto lift)
        {
            // Null bytes mean no photo, and nothing is attached. The Photo object itself must
            // exist, because PhotoBytes is read from it.
            if (lift.Photo.PhotoBytes == null)
            {
                return;
            }
            var photoFilePath = Path.Combine(FileSystem.CacheDirectory, "EmailPhoto.png");
            File.WriteAllBytes(photoFilePath, lift.Photo.PhotoBytes);

            message.Attachments.Add(new EmailAttachment(photoFilePath));
        }
    }
}
