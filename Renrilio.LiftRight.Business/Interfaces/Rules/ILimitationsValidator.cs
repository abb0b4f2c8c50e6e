/*
 * Produces a warning message string for a lift DTO.
 */
using Renrilio.LiftRight.Core.Dto;

namespace Renrilio.LiftRight.Business.Interfaces.Rules
{
    public interface ILimitationsValidator
    {
        string GetWarningMessage(LiftDto lift);
    }
}
