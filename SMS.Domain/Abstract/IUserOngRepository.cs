/*
 * Exposes UserOng entities for querying; the getter-only property offers no members to save
 * changes.
 */
using SMS.Domain.Entities;
using System.Linq;
namespace SMS.Domain.Abstract
{
    public interface IUserOngRepository
    {
        IQueryable<UserOng> UserOng { get; }
    }
}
