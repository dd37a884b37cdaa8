/*
 * Stores a Reto's Titulo, Descripcion and FechaIns; UserOngId is a plain column with no
 * navigation, while Respuestas collects the rows pointing back by RetoId.
 */
using System;
using System.Collections.Generic;

namespace SMS.Domain.Entities
{
    public class Reto
    {
        public int RetoId { get; set; }
        public int UserOngId { get; set; }
        public string Titulo { get; set; }
        public string Descripcion { get; set; }
        public DateTime FechaIns { get; set; }

        public virtual ICollection<Respuesta> Respuestas { get; set; }
    }
}
