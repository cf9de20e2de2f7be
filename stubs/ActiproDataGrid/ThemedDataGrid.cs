/*
 * Stand-in for the Actipro data grid contrib library (ActiproSoftware.DataGrid.Contrib.Wpf), from a
 * package no registry serves. A plain compile-time stand-in: WPF cannot run here, so it holds only
 * the types the project's XAML and code name.
 */
namespace ActiproSoftware.Windows.Controls.DataGrid
{
	/// <summary>
	/// The WPF data grid with Actipro's theme; its columns, items, selection and events are the
	/// WPF data grid's own.
	/// </summary>
	public class ThemedDataGrid : System.Windows.Controls.DataGrid
	{
	}

	/// <summary>
	/// The kind of action a data grid event reports. The project only names the type.
	/// </summary>
	public enum DataGridEventActionType
	{
	}
}
