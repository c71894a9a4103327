using System;
using System.Collections.Generic;
using System.Linq;

namespace CoreBase.Validation
{
    /// <summary>
    /// The conditions on one field of T. Each method adds a condition and returns the validator,
    /// so conditions chain; a failed condition yields its message.
    /// </summary>
    public class Validator<T, TProperty>
    {
        private readonly Func<T, TProperty> property;
        private readonly string fieldName;
        private readonly List<Tuple<Func<TProperty, bool>, string>> conditions = new List<Tuple<Func<TProperty, bool>, string>>();

        public Validator(Func<T, TProperty> property, string fieldName)
        {
            this.property = property;
            this.fieldName = fieldName ?? "Value";
        }

        internal Validator<T, TProperty> Must(Func<TProperty, bool> condition, string message)
        {
            this.conditions.Add(Tuple.Create(condition, message));
            return this;
        }

        public Validator<T, TProperty> NotNullOrWhitespace(string message = null)
        {
            return Must(x => !string.IsNullOrWhiteSpace(x as string), message ?? $"{fieldName} is required");
        }

        /// <summary>
        /// A null value passes the length rules; NotNullOrWhitespace is the rule for it.
        /// </summary>
        public Validator<T, TProperty> MaxLength(int length)
        {
            return Must(x => !(x is string s) || s.Length <= length, $"{fieldName} must be at most {length} characters");
        }

        public Validator<T, TProperty> MinLength(int length)
        {
            return Must(x => !(x is string s) || s.Length >= length, $"{fieldName} must be at least {length} characters");
        }

        /// <summary>
        /// A null value fails: it is not greater than anything.
        /// </summary>
        public Validator<T, TProperty> GreaterThan(decimal value)
        {
            return Must(x => x != null && Convert.ToDecimal(x) > value, $"{fieldName} must be greater than {value}");
        }

        internal IEnumerable<string> Errors(T entity)
        {
            var value = this.property(entity);
            return this.conditions.Where(c => !c.Item1(value)).Select(c => c.Item2).ToList();
        }
    }

    public static class ValidatorExtensions
    {
        public static Validator<T, TProperty> Satisfy<T, TProperty>(this Validator<T, TProperty> validator, Func<TProperty, bool> predicate, string message)
        {
            return validator.Must(predicate, message);
        }
    }
}
