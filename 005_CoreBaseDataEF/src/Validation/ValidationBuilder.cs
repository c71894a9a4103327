using System;
using System.Collections.Generic;
using System.Linq;

namespace CoreBase.Validation
{
    /// <summary>
    /// Holds the field rules for one entity type. Validate runs every rule and throws one
    /// ValidationException listing all the failures.
    /// </summary>
    public class ValidationBuilder<T>
    {
        private readonly List<Func<T, IEnumerable<string>>> rules = new List<Func<T, IEnumerable<string>>>();

        public Validator<T, TProperty> AddRule<TProperty>(Func<T, TProperty> predicate, string fieldName)
        {
            var validator = new Validator<T, TProperty>(predicate, fieldName);
            this.rules.Add(validator.Errors);
            return validator;
        }

        public void Validate(T entity)
        {
            var errors = this.rules.SelectMany(rule => rule(entity)).ToList();
            if (errors.Count > 0)
            {
                throw new ValidationException(string.Join(Environment.NewLine, errors));
            }
        }
    }
}
