/*
 * Helps types raise property-change notifications by naming a property with a lambda such as () =>
 * Name instead of a string, and moves a handler from one object to another when a field is
 * reassigned.
 */
using System;
using System.ComponentModel;
using System.Linq.Expressions;

namespace Utilities
{
	public interface INotifyPropertyChanged2 : INotifyPropertyChanged
	{
		void NotifyPropertyChanged(string propertyName);
	}

	public static class Messaging
	{
		public static string GetPropertyName<T>(Expression<Func<T>> property)
		{
			var lambda = (LambdaExpression) property;

			MemberExpression memberExpression;

			// A conversion, such as an int property in a Func<object>, wraps the member in a unary
			// node.
			if (lambda.Body is UnaryExpression)
			{
				var unaryExpression = (UnaryExpression) lambda.Body;
				memberExpression = (MemberExpression) unaryExpression.Operand;
			}
			else
				memberExpression = (MemberExpression)lambda.Body;

			return memberExpression.Member.Name;
		}

		public static void NotifyPropertyChanged<T>(this INotifyPropertyChanged2 source, Expression<Func<T>> expr)
		{
			source.NotifyPropertyChanged(GetPropertyName(expr));
		}

		public static void NotifyAllPropertiesChanged(this INotifyPropertyChanged2 source)
		{
			// A null property name signals that all properties changed.
			source.NotifyPropertyChanged(null);
		}

		public static void Attach<T>(ref T field, T value, PropertyChangedEventHandler handler)
			where T : INotifyPropertyChanged2
		{
			// Unhook the old object so it stops calling the handler.
			if (field != null)
				field.PropertyChanged -= handler;

			field = value;
			if (field != null)
				field.PropertyChanged += handler;
		}
	}
}
