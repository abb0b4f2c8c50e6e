/*
 * Declares the same per-factor calculations as the English interface, but for metric input, each
 * returning a double. Frequency and coupling again take a verticalMeasurement argument besides
 * their own inputs, so that value has to be ready before they are called.
 */
using static Renrilio.LiftRight.Core.Enums.Coupling;
using static Renrilio.LiftRight.Core.Enums.Duration;

namespace Renrilio.LiftRight.Business.Interfaces
{
    public interface INioshMetric
    {
        double HorizontalMeasurement(double horizontalLocation);
        double VerticalMeasurement(double verticalLocation);
        double VerticalDistance(double verticalOrigin, double verticalDestination);
        double DistanceMeasurement(double distance);
        double RotationMeasurement(double rotationAngle);
        double FrequencyMeasurement(double frequency, DurationOption durationOption, double verticalMeasurement);
        double CouplingMeasurement(CouplingOption coupling, double verticalMeasurement);
    }
}
