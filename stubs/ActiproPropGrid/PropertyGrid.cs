/*
 * Stand-in for the Actipro property grid (ActiproSoftware.PropGrid.Wpf), from a package no
 * registry serves. A plain compile-time stand-in: WPF cannot run here, so this is a WPF control
 * with only what the project's XAML uses, and it shows nothing.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;

[assembly: XmlnsDefinition("http://schemas.actiprosoftware.com/winfx/xaml/propgrid", "ActiproSoftware.Windows.Controls.PropertyGrid")]

namespace ActiproSoftware.Windows.Controls.PropertyGrid
{
	/// <summary>
	/// A grid that edits the properties of an object.
	/// </summary>
	public class PropertyGrid : Control
	{
		/// <summary>
		/// Identifies the SelectedObject property.
		/// </summary>
		public static readonly DependencyProperty SelectedObjectProperty = DependencyProperty.Register("SelectedObject", typeof(object), typeof(PropertyGrid));

		/// <summary>
		/// The object whose properties the grid edits.
		/// </summary>
		public object SelectedObject
		{
			get { return GetValue(SelectedObjectProperty); }
			set { SetValue(SelectedObjectProperty, value); }
		}
	}
}
