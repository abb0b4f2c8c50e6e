/*
 * Turns a lift DTO into a results DTO, with separate entry points for English and metric input.
 */
using Renrilio.LiftRight.Core.Dto;

namespace Renrilio.LiftRight.Business.Interfaces
{
    public interface INioshCalculation
    {
        LiftResultsDto EnglishCalculate(LiftDto inputs);
        LiftResultsDto MetricCalculate(LiftDto inputs);
    }
}
