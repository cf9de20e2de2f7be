/*
 * Stand-in for NlogViewer.NlogViewerContentOnly, from a package no registry serves. A plain
 * compile-time stand-in: WPF cannot run here, so this is a WPF control with only what the
 * project's XAML uses, and it shows no log lines.
 */
using System.Windows.Controls;

namespace NlogViewer
{
	/// <summary>
	/// A view of the NLog messages without the toolbar of the full viewer.
	/// </summary>
	public class NlogViewerContentOnly : UserControl
	{
	}
}
