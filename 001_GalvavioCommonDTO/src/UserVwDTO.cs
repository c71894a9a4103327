/*
 * A short user view: ID, user name, layout group name as text and enabled flag.
 */
namespace Galvavio.Common.DTO
{
    public class UserVwDTO
    {
        public long Id { get; set; }
        public string UserName { get; set; }
        public string LayoutGroup { get; set; }
        public bool Enabled { get; set; }
    }
}
