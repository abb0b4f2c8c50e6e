/*
 * Stamps a lift with today's local date as current-culture short date text, replacing any date
 * already set.
 */
using System;
using Renrilio.LiftRight.Core.Dto;
using Xamarin.Essentials;

namespace Renrilio.LiftRight.Mobile.Utility
{
    class DateUtility
    {
        public void AttachDateToLift(LiftDto lift)
        {
            lift.SavedDate = DateTime.Now.ToShortDateString();
        }
    }
}
