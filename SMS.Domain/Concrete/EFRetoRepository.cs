/*
 * Serves the retos as a composable query over one context that lives as long as the repository.
 */
using System.Linq;
using SMS.Domain.Abstract;
using SMS.Domain.Entities;

namespace SMS.Domain.Concrete
{
    public class EFRetoRepository : IRetoRepository
    {
        private EFDbContext context = new EFDbContext();

        public IQueryable<Reto> Retos
        {
            get { return context.Retos; }
        }
    }
}
