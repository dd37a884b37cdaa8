/*
 * Supplies RespuestaValoracion entities for LINQ queries, which execute only when the results are
 * enumerated.
 */
using SMS.Domain.Entities;
using System.Linq;
namespace SMS.Domain.Abstract
{
    public interface IRespuestaValoracionRepository
    {
        IQueryable<RespuestaValoracion> RespuestaValoraciones { get; }
    }
}
