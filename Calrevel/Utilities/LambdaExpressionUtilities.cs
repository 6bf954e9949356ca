using System;
using System.Linq.Expressions;

namespace Calrevel.Utilities
{
  public static class LambdaExpressionUtilities
  {
    public static string GetPropertyName<T, TType>(Expression<Func<TType, T>> propertyLambda)
    {
      var me = propertyLambda.Body as MemberExpression;
      if (me == null)
      {
        throw new ArgumentException("'propertyLambda' must be a member expression.");
      }
      return me.Member.Name;
    }

    public static string GetPropertyExpressionAsString<T>(Expression<Func<T, object>> propertyNameExpr)
    {
      LambdaExpression lamnda = propertyNameExpr;
      var body = (lamnda.Body.NodeType == ExpressionType.Convert ? ((UnaryExpression)lamnda.Body).Operand : lamnda.Body).ToString().Replace(")", "");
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
      var expression = (MemberExpression)memberExpression.Body;
      return expression.Member.Name;
    }
  }
}
