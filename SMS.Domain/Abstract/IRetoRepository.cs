/*
 * Exposes Reto entities as an IQueryable so callers can compose filters before the query runs.
 */
using SMS.Domain.Entities;
using System.Linq;
namespace SMS.Domain.Abstract
{
    public interface IRetoRepository
    {
        IQueryable<Reto> Retos { get; }
    }
}
