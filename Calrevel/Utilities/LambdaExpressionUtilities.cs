/*
 * Turns lambdas into member names as strings: for example, x => x.Name gives "Name" and () =>
 * count gives "count".
 */
using System;
using System.Linq.Expressions;

namespace Calrevel.Utilities
{
  public static class LambdaExpressionUtilities
  {
    public static string GetPropertyName<T, TType>(Expression<Func<TType, T>> propertyLambda)
    {
      var memberExpression = propertyLambda.Body as MemberExpression;
      if (memberExpression == null)
      {
        throw new ArgumentException("'propertyLambda' must be a member expression.");
      }
      return memberExpression.Member.Name;
    }

    public static string GetPropertyExpressionAsString<T>(Expression<Func<T, object>> propertyNameExpr)
    {
      // Unwraps the Convert node that is added when a value-type property is boxed to object,
      // drops closing parentheses, and keeps everything after the first dot. For example, x =>
      // x.Address.City gives "Address.City".
      var body = (propertyNameExpr.Body.NodeType == ExpressionType.Convert ? ((UnaryExpression)propertyNameExpr.Body).Operand : propertyNameExpr.Body).ToString().Replace(")", "");
      return body.Substring(body.IndexOf('.') + 1);
    }

    /// <summary>
    /// Returns the name of the first variable expression
    /// example usage: MyClass.MyMethod ( () => myIntValue ) will output "myIntValue"
    /// </summary>
    /// <typeparam name="T"></typeparam>
    /// <param name="memberExpression"></param>
    /// <returns></returns>
    public static string GetVariableName<T>(Expression<Func<T>> memberExpression)
    {
      // If the body is not a member access, this cast throws InvalidCastException, unlike
      // GetPropertyName, which throws ArgumentException.
      var expression = (MemberExpression)memberExpression.Body;
      return expression.Member.Name;
    }
  }
}
