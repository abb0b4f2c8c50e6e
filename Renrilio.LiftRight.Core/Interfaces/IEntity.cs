/*
 * Requires an integer Id that can be both read and written.
 */
namespace Renrilio.LiftRight.Core.Interfaces
{
    public interface IEntity
    {
        int Id { get; set; }
    }
}
