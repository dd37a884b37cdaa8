/*
 * Queries Ong entities; lacking an access modifier, this interface is visible only inside its
 * assembly.
 */
using SMS.Domain.Entities;
using System.Linq;
namespace SMS.Domain.Abstract
{
    interface IOngRepository
    {
        IQueryable<Ong> Ong { get; }
    }
}
