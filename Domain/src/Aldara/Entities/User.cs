/*
 * Extends the core user with first and last names, a Dorlaria depot number, user number and
 * current code, and lists of claims, refresh tokens and screens. AppStatic.ModuleControl replaces
 * UserOperationClaims and UserScreens with licence-filtered copies.
 */
namespace Domain.Aldara.Entities
{
    public class User : QUASATEC.Core.Security.Entities.User
    {

        public string FirstName { get; set; }
        public string LastName { get; set; }
        public int DorlariaDepotNo { get; set; }
        public short DorlariaUserNo { get; set; }
        public string DorlariaCurrentCode { get; set; }

        //Navigation Properties
        public virtual ICollection<UserOperationClaim> UserOperationClaims { get; set; }
        public virtual ICollection<RefreshToken> RefreshTokens { get; set; }
        public virtual ICollection<UserScreen> UserScreens { get; set; }

        /// <summary>
        /// Both constructors fill all three lists with empty ones, so none is null on a new user.
        /// </summary>
        public User() : base()
        {
            UserOperationClaims = new List<UserOperationClaim>();
            RefreshTokens = new List<RefreshToken>();
            UserScreens = new List<UserScreen>();
        }


        /// <summary>
        /// Credentials and flags go to the base constructor. This constructor does not chain to
        /// this(), so it repeats the list setup, and a new list has to be added in both places.
        /// </summary>
        public User(int id, string userName, byte[] passwordSalt, byte[] passwordHash, bool mustPasswordChange, DateTime createDate, bool isActive, 
            string firstName, string lastName, int dorlariaDepotNo, short dorlariaUserNo, string dorlariaCurrentCode) :
            base(id, userName, passwordSalt, passwordHash, mustPasswordChange, createDate, isActive)
        {
            UserOperationClaims = new List<UserOperationClaim>();
            RefreshTokens = new List<RefreshToken>();
            UserScreens = new List<UserScreen>();
            FirstName = firstName;
            LastName = lastName;
            DorlariaDepotNo = dorlariaDepotNo;
            DorlariaUserNo = dorlariaUserNo;
            DorlariaCurrentCode = dorlariaCurrentCode;
        }
    }
}
