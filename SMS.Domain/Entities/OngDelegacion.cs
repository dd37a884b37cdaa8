/*
 * Ties a Localidad to its parent Ong through OngId; [Key] is needed because EF would not infer
 * OngDelId as the key by its naming convention.
 */
using System.ComponentModel.DataAnnotations;

namespace SMS.Domain.Entities
{
    public class OngDelegacion
    {
        [Key]
        public int OngDelId { get; set; }
        public string Localidad { get; set; }

        public virtual int OngId { get; set; }
        public virtual Ong Ong { get; set; }
    }
}
