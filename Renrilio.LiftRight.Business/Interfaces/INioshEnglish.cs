/*
 * Declares the per-factor calculations for a lift in English units, each taking raw measurements
 * and returning a double. The frequency and coupling factors also take a verticalMeasurement
 * argument alongside their own inputs, so a caller needs that value before computing them.
 */
using static Renrilio.LiftRight.Core.Enums.Coupling;
using static Renrilio.LiftRight.Core.Enums.Duration;

namespace Renrilio.LiftRight.Business.Interfaces
{
    public interface INioshEnglish
    {
        double HorizontalMeasurement(double horizontalLocation);
        double VerticalMeasurement(double verticalLocation);
        double VerticalDistance(double verticalOrigin, double verticalDestination);
        double DistanceMeasurement(double distance);
        double RotationMeasurement(double rotationAngle);
        double FrequencyMeasurement(double frequency, DurationOption duration, double verticalMeasurement);
        double CouplingMeasurement(CouplingOption coupling, double verticalMeasurement);
    }
}
