using System;
using System.Linq.Expressions;
using System.Windows;
using System.Windows.Controls;

namespace InputPanels.Utilities
{
	public static class MessageUtil
	{
		public static string GetPropertyName<T>(Expression<Func<T>> property)
		{
			return global::Utilities.Messaging.GetPropertyName(property);
		}
	}

	/// <summary>
	/// Reads and writes the text of the fields the keyboard attaches to.
	/// </summary>
	public static class Util
	{
		public static string GetFieldText(UIElement element)
		{
			TextBox textBox = element as TextBox;
			return textBox != null ? textBox.Text : "";
		}

		/// <summary>
		/// The text a label shows: a Label's content, a TextBlock's or TextBox's text.
		/// </summary>
		public static string GetLabelText(UIElement element)
		{
			if (element is Label)
				return Convert.ToString(((Label)element).Content);
			if (element is TextBlock)
				return ((TextBlock)element).Text;
			return GetFieldText(element);
		}

		public static void SetFieldText(UIElement element, string text)
		{
			TextBox textBox = element as TextBox;
			if (textBox != null)
				textBox.Text = text;
		}
	}
}
