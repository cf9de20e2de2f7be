using System;
using System.Linq.Expressions;

namespace Balancer.Utilities
{
    /// <summary>
    /// Property-name helpers for change notices, handed on to global::Utilities.Messaging.
    /// </summary>
    public static class MessageUtil
    {
        /// <summary>
        /// The name of the last member the lambda names; () => a.B gives "B".
        /// </summary>
        public static string GetPropertyName<T>(Expression<Func<T>> property)
        {
            return global::Utilities.Messaging.GetPropertyName(property);
        }
    }
}
