/*
 * Names six activity kinds as string constants, so callers all use one fixed spelling.
 */
namespace Galvavio.Data.Core.Constants
{
    public class Activity
    {
        public const string Create = "Create";
        public const string Update = "Update";
        public const string Delete = "Delete";
        public const string LogIn = "LogIn";
        public const string LogOut = "LogOut";
        public const string PasswordReset = "PasswordReset";
    }
}
