/*
 * Declares one asynchronous operation that saves a lift passed as a DTO.
 */
using System.Threading.Tasks;
using Renrilio.LiftRight.Core.Dto;

namespace Renrilio.LiftRight.Business.Interfaces
{
    public interface ILiftSaver
    {
        Task Save(LiftDto liftItem);
    }
}
