/*
 * A type with a single integer property, CategoriaId, and no relations.
 */
namespace SMS.Domain.Entities
{
    public class Categoria
    {
        public int CategoriaId { get; set; }
    }
}
