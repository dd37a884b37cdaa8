using System.Linq;
using System.Web.Mvc;
using SMS.Domain.Abstract;

namespace SMS.WebUI.Controllers
{
    public class RetoController : Controller
    {
        private IRetoRepository repository;
        public int PageSize = 4;

        public RetoController(IRetoRepository retoRepository)
        {
            repository = retoRepository;
        }

        /// <summary>
        /// Page <paramref name="page"/> of PageSize retos by RetoId; OrderBy is stable, so equal
        /// keys keep the repository's order.
        /// </summary>
        public ViewResult List(int page = 1)
        {
            return View(repository.Retos
                .OrderBy(r => r.RetoId)
                .Skip((page - 1) * PageSize)
                .Take(PageSize));
        }
    }
}
