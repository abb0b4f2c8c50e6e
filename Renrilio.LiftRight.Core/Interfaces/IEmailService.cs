/*
 * Sends one lift's inputs and results, plus two index messages, as an email task the caller can
 * await.
 */
using System.Threading.Tasks;
using Renrilio.LiftRight.Core.Dto;

namespace Renrilio.LiftRight.Core.Interfaces
{
    public interface IEmailService
    {
        Task SendEmail(LiftDto lift, LiftResultsDto results, string indexOriginMessage, string indexDestinationMessage);
    }
}
