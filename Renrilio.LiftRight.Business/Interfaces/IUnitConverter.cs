/*
 * Converts a lift DTO between English and metric units in either direction, returning a LiftDto.
 */
using Renrilio.LiftRight.Core.Dto;

namespace Renrilio.LiftRight.Business.Interfaces
{
    public interface IUnitConverter
    {
        LiftDto ConvertEnglishToMetric(LiftDto passedLiftItem);
        LiftDto ConvertMetricToEnglish(LiftDto passedLiftItem);
    }
}
