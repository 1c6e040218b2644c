/*
 * Null check that takes a lambda such as () => owner. It compiles and runs the lambda, and on null
 * throws ArgumentNullException named after the member read. The lambda body must be a member
 * access.
 */
namespace System
{
    using System.Linq.Expressions;

    internal static class Require
    {
        internal static void ArgumentNotNull<T>(Expression<Func<T>> argument)
        {
            if (argument.Compile().Invoke() == null)
                throw new ArgumentNullException(((MemberExpression)argument.Body).Member.Name);
        }
    }
}
