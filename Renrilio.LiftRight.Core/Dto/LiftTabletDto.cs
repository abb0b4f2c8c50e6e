/*
 * Bundles a lift's inputs with its results; either reference may be null.
 */
namespace Renrilio.LiftRight.Core.Dto
{
    public class LiftTabletDto
    {
        public LiftDto LiftDto { get; set; }


        public LiftResultsDto LiftResultsDto { get; set; }
    }
}
