/*
 * Carries a user ID paired with a single new string value.
 */
using System;

namespace Galvavio.Data.Core.DAL.Entites
{
    public class UserUpdate
    {
        public Int64 UserId { get; set; }
        public string NewValue { get; set; }

    }
}
