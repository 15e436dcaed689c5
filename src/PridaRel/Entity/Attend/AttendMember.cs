/*
 * Plain record linking a user to an attendance entry within a company.
 */
namespace PridaRel.Entity.Attend
{
    public class AttendMember
    {
        public int CompanyId;
        public int UserId;
        public int AttendId;
    }
}
