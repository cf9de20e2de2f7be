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

		/// <summary>
		/// The grid sits in the main window, whose DataContext is the LegacyViewModel.
		/// </summary>
		private LegacyViewModel ViewModel
		{
			get { return (LegacyViewModel)DataContext; }
		}

		private void LeftPlaneRotorSetStartAngleFromEncoder_Click(object sender, RoutedEventArgs e)
		{
			ViewModel.VMLeftPlaneRotorSetStartAngleFromEncoder();
		}

		private void LeftPlaneRotorSetEndAngleFromEncoder_Click(object sender, RoutedEventArgs e)
		{
			ViewModel.VMLeftPlaneRotorSetEndAngleFromEncoder();
		}

		private void LeftPlaneRotorClearAngles_Click(object sender, RoutedEventArgs e)
		{
			ViewModel.VMLeftPlaneRotorClearAngles();
		}

		private void RightPlaneRotorSetStartAngleFromEncoder_Click(object sender, RoutedEventArgs e)
		{
			ViewModel.VMRightPlaneRotorSetStartAngleFromEncoder();
		}

		private void RightPlaneRotorSetEndAngleFromEncoder_Click(object sender, RoutedEventArgs e)
		{
			ViewModel.VMRightPlaneRotorSetEndAngleFromEncoder();
		}

		private void RightPlaneRotorClearAngles_Click(object sender, RoutedEventArgs e)
		{
			ViewModel.VMRightPlaneRotorClearAngles();
		}

		private void StaticBalanceRotorSetStartAngleFromEncoder_Click(object sender, RoutedEventArgs e)
		{
			ViewModel.VMStaticBalanceRotorSetStartAngleFromEncoder();
		}

		private void StaticBalanceRotorSetEndAngleFromEncoder_Click(object sender, RoutedEventArgs e)
		{
			ViewModel.VMStaticBalanceRotorSetEndAngleFromEncoder();
		}

		private void StaticBalanceRotorClearAngles_Click(object sender, RoutedEventArgs e)
		{
			ViewModel.VMStaticBalanceRotorClearAngles();
		}
	}
}
