using System;

namespace CoreBase.Validation
{
    /// <summary>
    /// Thrown by ValidationBuilder.Validate; the message lists the failed rules.
    /// </summary>
    public class ValidationException : Exception
    {
        public ValidationException(string message) : base(message)
        {
        }
    }
}
