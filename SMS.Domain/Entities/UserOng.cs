/*
 * Links a UserId to an OngDelegacion by OngDelId, with a ValidaAlta flag, through plain columns.
 */
namespace SMS.Domain.Entities
{
    public class UserOng
    {
        public int UserOngId { get; set; }
        public int OngDelId { get; set; }
        public int UserId { get; set; }
        public bool ValidaAlta { get; set; }
    }
}
