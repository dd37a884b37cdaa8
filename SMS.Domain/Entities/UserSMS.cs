/*
 * Maps a user, with Email, Nombre and profile fields, to the UsersSMS table; [Key] is needed
 * because UserId matches neither Id nor UserSMSId, EF's key conventions.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace SMS.Domain.Entities
{
    [Table("UsersSMS")]
    public class UserSMS
    {
        [Key]
        public int UserId { get; set; }
        public string Email { get; set; }
        public string Nombre { get; set; }
        public string Avatar { get; set; }
        public bool EsEmpresa { get; set; }
        public string Organizacion { get; set; }
        public string Ciudad { get; set; }
        public string Pais { get; set; }
        public string Campo1 { get; set; }
    }
}
