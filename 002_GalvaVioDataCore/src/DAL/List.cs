/*
 * Declares an empty generic class with two type parameters, where T must be a reference type and
 * T1 is unconstrained.
 */
using System.Collections.Generic;
using System.Dynamic;

namespace Galvavio.Data.Core.DAL
{
    public class List<T, T1> where T : class
    {
    }
}
