/*
 * Stand-in for the Actipro docking controls (ActiproSoftware.Docking.Wpf), from a package no
 * registry serves. A plain compile-time stand-in: WPF cannot run here, so these are WPF classes
 * with only the members the project's XAML and code use, holding their content as BalancerMain.xaml
 * places it, with no docking logic.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;

[assembly: XmlnsDefinition("http://schemas.actiprosoftware.com/winfx/xaml/docking", "ActiproSoftware.Windows.Controls.Docking")]

namespace ActiproSoftware.Windows.Controls.Docking
{
	/// <summary>
	/// The root of a docking layout; holds the split containers and the workspace.
	/// </summary>
	public class DockSite : DockPanel
	{
	}

	/// <summary>
	/// Lays out its containers side by side.
	/// </summary>
	public class SplitContainer : StackPanel
	{
	}

	/// <summary>
	/// Holds tool windows as tabs.
	/// </summary>
	public class ToolWindowContainer : ItemsControl
	{
	}

	/// <summary>
	/// The area that holds the document windows.
	/// </summary>
	public class Workspace : ContentControl
	{
	}

	/// <summary>
	/// Hosts the tabbed document containers of a workspace.
	/// </summary>
	public class TabbedMdiHost : ContentControl
	{
	}

	/// <summary>
	/// Holds document windows as tabs.
	/// </summary>
	public class TabbedMdiContainer : ItemsControl
	{
	}

	/// <summary>
	/// Base of tool and document windows: content with a title.
	/// </summary>
	public abstract class DockingWindow : ContentControl
	{
		/// <summary>
		/// Identifies the Title property.
		/// </summary>
		public static readonly DependencyProperty TitleProperty = DependencyProperty.Register("Title", typeof(string), typeof(DockingWindow));

		/// <summary>
		/// The text shown on the window's tab.
		/// </summary>
		public string Title
		{
			get { return (string)GetValue(TitleProperty); }
			set { SetValue(TitleProperty, value); }
		}

		/// <summary>
		/// Takes the window out of the container that holds it.
		/// </summary>
		public void Close()
		{
			ItemsControl owner = LogicalTreeHelper.GetParent(this) as ItemsControl;
			if (owner != null)
				owner.Items.Remove(this);
		}
	}

	/// <summary>
	/// A window docked around the workspace.
	/// </summary>
	public class ToolWindow : DockingWindow
	{
	}

	/// <summary>
	/// A window shown as a tab in the workspace.
	/// </summary>
	public class DocumentWindow : DockingWindow
	{
	}
}
