using Renrilio.LiftRight.Business.Interfaces;
using Renrilio.LiftRight.Core.Enums.Multiplier;

namespace Renrilio.LiftRight.Business.Services
{
    public class FrequencyMultiplier : IFrequencyMultiplier
    {
        /// <summary>
        /// Maps a frequency option to its multiplier. Any value not listed falls through to 0.0.
        /// </summary>
        public double MultiplierDetermine(MultiplierOption multiplier)
        {
            double returnMultiplyValue = 0.0;

            switch (multiplier)
            {
                // One through ThirtyPlus form one descending series. It resets at Eighteen, where
                // 0.95 follows 0.28, so there are two runs of values rather than one.
                case MultiplierOption.One:
                    returnMultiplyValue = 1.00;
                    break;
                case MultiplierOption.Two:
                    returnMultiplyValue = 0.97;
                    break;
                case MultiplierOption.Three:
                    returnMultiplyValue = 0.94;
                    break;
                case MultiplierOption.Four:
                    returnMultiplyValue = 0.91;
                    break;
                case MultiplierOption.Five:
                    returnMultiplyValue = 0.88;
                    break;
                case MultiplierOption.Six:
                    returnMultiplyValue = 0.84;
                    break;
                case MultiplierOption.Seven:
                    returnMultiplyValue = 0.80;
                    break;
                case MultiplierOption.Eight:
                    returnMultiplyValue = 0.75;
                    break;
                case MultiplierOption.Nine:
                    returnMultiplyValue = 0.70;
                    break;
                case MultiplierOption.Ten:
                    returnMultiplyValue = 0.60;
                    break;
                case MultiplierOption.Eleven:
                    returnMultiplyValue = 0.52;
                    break;
                case MultiplierOption.Twelve:
                    returnMultiplyValue = 0.45;
                    break;
                case MultiplierOption.Thirteen:
                    returnMultiplyValue = 0.41;
                    break;
                case MultiplierOption.Fourteen:
                    returnMultiplyValue = 0.37;
                    break;
                case MultiplierOption.Fifteen:
                    returnMultiplyValue = 0.34;
                    break;
                case MultiplierOption.Sixteen:
                    returnMultiplyValue = 0.31;
                    break;
                case MultiplierOption.Seventeen:
                    returnMultiplyValue = 0.28;
                    break;
                case MultiplierOption.Eighteen:
                    returnMultiplyValue = 0.95;
                    break;
                case MultiplierOption.Nineteen:
                    returnMultiplyValue = 0.92;
                    break;
                case MultiplierOption.Twenty:
                    returnMultiplyValue = 0.88;
                    break;
                case MultiplierOption.TwentyOne:
                    returnMultiplyValue = 0.84;
                    break;
                case MultiplierOption.TwentyTwo:
                    returnMultiplyValue = 0.79;
                    break;
                case MultiplierOption.TwentyThree:
                    returnMultiplyValue = 0.72;
                    break;
                case MultiplierOption.TwentyFour:
                    returnMultiplyValue = 0.60;
                    break;
                case MultiplierOption.TwentyFive:
                    returnMultiplyValue = 0.50;
                    break;
                case MultiplierOption.TwentySix:
                    returnMultiplyValue = 0.42;
                    break;
                case MultiplierOption.TwentySeven:
                    returnMultiplyValue = 0.35;
                    break;
                case MultiplierOption.TwentyEight:
                    returnMultiplyValue = 0.30;
                    break;
                case MultiplierOption.TwentyNine:
                    returnMultiplyValue = 0.26;
                    break;
                case MultiplierOption.Thirty:
                    returnMultiplyValue = 0.23;
                    break;
                case MultiplierOption.ThirtyPlus:
                    returnMultiplyValue = 0.21;
                    break;
                // The "x" options form a further series. Onex to Threex and Sixteenx onward give
                // 0, which makes both weight limits in NioshCalculation 0.
                case MultiplierOption.Onex:
                    returnMultiplyValue = 0.00;
                    break;
                case MultiplierOption.Twox:
                    returnMultiplyValue = 0.00;
                    break;
                case MultiplierOption.Threex:
                    returnMultiplyValue = 0.00;
                    break;
                case MultiplierOption.Fourx:
                    returnMultiplyValue = 0.85;
                    break;
                case MultiplierOption.Fivex:
                    returnMultiplyValue = 0.81;
                    break;
                case MultiplierOption.Sixx:
                    returnMultiplyValue = 0.75;
                    break;
                case MultiplierOption.Sevenx:
                    returnMultiplyValue = 0.65;
                    break;
                case MultiplierOption.Eightx:
                    returnMultiplyValue = 0.55;
                    break;
                case MultiplierOption.Ninex:
                    returnMultiplyValue = 0.45;
                    break;
                case MultiplierOption.Tenx:
                    returnMultiplyValue = 0.35;
                    break;
                case MultiplierOption.Elevenx:
                    returnMultiplyValue = 0.27;
                    break;
                case MultiplierOption.Twelvex:
                    returnMultiplyValue = 0.22;
                    break;
                case MultiplierOption.Thirteenx:
                    returnMultiplyValue = 0.18;
                    break;
                case MultiplierOption.Fourteenx:
                    returnMultiplyValue = 0.15;
                    break;
                case MultiplierOption.Fifteenx:
                    returnMultiplyValue = 0.13;
                    break;
                case MultiplierOption.Sixteenx:
                    returnMultiplyValue = 0.00;
                    break;
                case MultiplierOption.Seventeenx:
                    returnMultiplyValue = 0.00;
                    break;
                case MultiplierOption.Eighteenx:
                    returnMultiplyValue = 0.00;
                    break;
                case MultiplierOption.Nineteenx:
                    returnMultiplyValue = 0.00;
                    break;
                // Nanx also gives 0, the same as the default.
                case MultiplierOption.Nanx:
                    returnMultiplyValue = 0.00;
                    break;
                default:
                    break;
            }

            return returnMultiplyValue;
        }
    }
}
