/*
 * A Respuesta to one Reto, linked by RetoId and the Reto navigation, with its text, the
 * EsInapropiado flag, a bare UserId and its valoraciones; CreateDate comes from Auditable.
 */
using System.Collections.Generic;

namespace SMS.Domain.Entities
{
    public class Respuesta : Auditable
    {
        public int RespuestaId { get; set; }

        public virtual int RetoId { get; set; }
        public virtual Reto Reto { get; set; }

        public string Descripcion { get; set; }
        public bool EsInapropiado { get; set; }
        public int UserId { get; set; }

        public virtual ICollection<RespuestaValoracion> Valoraciones { get; set; }
    }
}
