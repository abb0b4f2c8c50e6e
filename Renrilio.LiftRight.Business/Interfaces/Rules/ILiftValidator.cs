/*
 * Reports as a boolean whether a lift DTO is valid.
 */
using Renrilio.LiftRight.Core.Dto;

namespace Renrilio.LiftRight.Business.Interfaces.Rules
{
    public interface ILiftValidator
    {
        bool IsItValid(LiftDto lift);
    }
}
