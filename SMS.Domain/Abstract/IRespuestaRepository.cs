/*
 * Supplies Respuesta entities as an IQueryable through a single getter, with no add or delete
 * members.
 */
using SMS.Domain.Entities;
using System.Linq;
namespace SMS.Domain.Abstract
{
    public interface IRespuestaRepository
    {
        IQueryable<Respuesta> Respuestas { get; }
    }
}
