/*
 * Turns a lambda such as x => x.Name into the string "Name" by reading the member accessed in the
 * lambda body. PropertyNameInfo offers the same lookups as instance methods bound to one class.
 */
using System;
using System.Linq.Expressions;

namespace playlistfinder.helper.extensions
{
    public static class PropertyName
    {
        public static string For<T>(Expression<Func<T, object>> propertyExpression)
        {
            return For<T, object>(propertyExpression);
        }

        public static string For<TClass, TProp>(Expression<Func<TClass, TProp>> propertyExpression)
        {
            // With Func<T, object>, a value-type property such as x => x.Count is wrapped in a
            // boxing conversion, so the member access sits inside the UnaryExpression.
            if (propertyExpression.Body is UnaryExpression)
            {
                return
                    ((MemberExpression)((UnaryExpression)propertyExpression.Body).Operand).Member.Name;
            }
            else
            {
                return
                    ((MemberExpression)propertyExpression.Body).Member.Name;
            }
        }

    }
    public class PropertyNameInfo<T>
    {
        public string Of(Expression<Func<T, object>> propertyExpression)
        {
            return PropertyName.For<T>(propertyExpression);
        }

        public string Of<TProp>(Expression<Func<T, TProp>> propertyExpression)
        {
            return PropertyName.For<T, TProp>(propertyExpression);
        }
    }
}
