using System.Windows;
using System.Windows.Controls;

namespace Balancer
{
	/// <summary>
	/// Interaction logic for PartPropertyGrid.xaml
	/// </summary>
	public partial class PartPropertyGrid : UserControl
	{
		/// <summary>
		/// The layout is defined entirely in the XAML.
		/// </summary>
		public PartPropertyGrid()
		{
			this.InitializeComponent();
		}
	}
}
