/*
 * Core refresh token plus a navigation to the User owning it.
 */
namespace Domain.Aldara.Entities
{
    public class RefreshToken : QUASATEC.Core.Security.Entities.RefreshToken
    {
        //Navigation Properties
        public virtual User User { get; set; }
    }
}
