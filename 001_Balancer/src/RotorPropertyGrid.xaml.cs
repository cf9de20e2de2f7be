using System.Windows;
using System.Windows.Controls;

namespace Balancer
{
	/// <summary>
	/// Interaction logic for RotorPropertyGrid.xaml
	/// </summary>
	public partial class RotorPropertyGrid : UserControl
	{
		/// <summary>
		/// The layout is defined entirely in the XAML.
		/// </summary>
		public RotorPropertyGrid()
		{
			this.InitializeComponent();
		}
	}
}
