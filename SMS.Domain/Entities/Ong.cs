/*
 * An Ong row with its descriptive text columns; OngDelegaciones is virtual so EF can lazy-load the
 * OngDelegacion rows whose OngId points back here.
 */
using System.Collections.Generic;

namespace SMS.Domain.Entities
{
    public class Ong
    {
        public int OngId { get; set; }
        public string Nombre { get; set; }
        public string Cif { get; set; }
        public string Logo { get; set; }
        public string Objetivo { get; set; }
        public string Web { get; set; }

        public virtual ICollection<OngDelegacion> OngDelegaciones { get; set; }
    }
}
