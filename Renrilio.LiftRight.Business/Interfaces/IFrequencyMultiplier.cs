/*
 * Maps a MultiplierOption to a double multiplier value through one method.
 */
using static Renrilio.LiftRight.Core.Enums.Multiplier;

namespace Renrilio.LiftRight.Business.Interfaces
{
    public interface IFrequencyMultiplier
    {
        double MultiplierDetermine(MultiplierOption multiplier);
    }
}
