/*
 * Stores one user's rating of a Respuesta, with foreign keys to that Respuesta and to the UserSMS
 * who rated it.
 */
using System.ComponentModel.DataAnnotations;

namespace SMS.Domain.Entities
{
    public class RespuestaValoracion : Auditable
    {
        public int RespuestaValoracionId { get; set; }
        /// <summary>
        /// The 1 to 5 limit applies only where data annotations are validated.
        /// </summary>
        [Range(1, 5)]
        public int Valor { get; set; }

        public virtual int RespuestaId { get; set; }
        public virtual Respuesta Respuesta { get; set; }

        public virtual int UserId { get; set; }
        public virtual UserSMS UserSMS { get; set; }
    }
}
