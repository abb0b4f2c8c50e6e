/*
 * Lists coupling choices, nested so that code names them Coupling.CouplingOption; 0 is Good.
 */
namespace Renrilio.LiftRight.Core.Enums
{
    public static class Coupling
    {
        public enum CouplingOption
        {
            Good = 0,
            Fair = 1,
            Poor = 2,
            None = 3
        }
    }
}
