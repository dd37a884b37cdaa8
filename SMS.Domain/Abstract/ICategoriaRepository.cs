/*
 * Gives callers Categoria entities as an IQueryable, so LINQ filters they add run only on
 * enumeration.
 */
using SMS.Domain.Entities;
using System.Linq;
namespace SMS.Domain.Abstract
{
    public interface ICategoriaRepository
    {
        IQueryable<Categoria> Categorias { get; }
    }
}
