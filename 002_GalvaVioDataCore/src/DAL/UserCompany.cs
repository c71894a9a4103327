/*
 * Links one user ID to one company ID, so a user in several companies needs one instance per
 * company.
 */
namespace Galvavio.Data.Core.DAL
{
    public class UserCompany
    {
        public long UserID { get; set; }
        public string CompanyID { get; set; }
    }
}
