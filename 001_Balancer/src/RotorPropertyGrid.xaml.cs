/*
 * Code-behind for a property grid whose nine click handlers each cast DataContext to
 * LegacyViewModel and call one view model method, grouped in threes for the left plane, right
 * plane and static balance rotors: set start angle from encoder, set end angle from encoder, and
 * clear angles.
 */
using System.Windows;
using System.Windows.Controls;

namespace Balancer
{
	/// <summary>
	/// Interaction logic for RotorPropertyGrid.xaml
	/// </summary>
	public partial class RotorPropertyGrid : UserControl
	{
		public RotorPropertyGrid()
		{
			this.InitializeComponent();
		}

		/// <summary>
		/// The view model is read at each click, so a DataContext replaced later takes effect on
		/// the next click; a null DataContext throws NullReferenceException on the call.
		/// </summary>
		private void LeftPlaneRotorSetStartAngleFromEncoder_Click(object sender, RoutedEventArgs e)
		{
			var vm = (LegacyViewModel)this.DataContext;
			vm.VMLeftPlaneRotorSetStartAngleFromEncoder();
		}

		private void LeftPlaneRotorSetEndAngleFromEncoder_Click(object sender, RoutedEventArgs e)
		{
			var vm = (LegacyViewModel)this.DataContext;
			vm.VMLeftPlaneRotorSetEndAngleFromEncoder();
		}

		private void LeftPlaneRotorClearAngles_Click(object sender, RoutedEventArgs e)
		{
			var vm = (LegacyViewModel)this.DataContext;
			vm.VMLeftPlaneRotorClearAngles();
		}

		private void RightPlaneRotorSetStartAngleFromEncoder_Click(object sender, RoutedEventArgs e)
		{
			var vm = (LegacyViewModel)this.DataContext;
			vm.VMRightPlaneRotorSetStartAngleFromEncoder();
		}

		private void RightPlaneRotorSetEndAngleFromEncoder_Click(object sender, RoutedEventArgs e)
		{
			var vm = (LegacyViewModel)this.DataContext;
			vm.VMRightPlaneRotorSetEndAngleFromEncoder();
		}

		private void RightPlaneRotorClearAngles_Click(object sender, RoutedEventArgs e)
		{
			var vm = (LegacyViewModel)this.DataContext;
			vm.VMRightPlaneRotorClearAngles();
		}

		/// <summary>
		/// The static balance handlers follow the same pattern as the plane handlers, with the same
		/// DataContext requirement.
		/// </summary>
		private void StaticBalanceRotorSetStartAngleFromEncoder_Click(object sender, RoutedEventArgs e)
		{
			var vm = (LegacyViewModel)this.DataContext;
			vm.VMStaticBalanceRotorSetStartAngleFromEncoder();
		}

		private void StaticBalanceRotorSetEndAngleFromEncoder_Click(object sender, RoutedEventArgs e)
		{
			var vm = (LegacyViewModel)this.DataContext;
			vm.VMStaticBalanceRotorSetEndAngleFromEncoder();
		}

		private void StaticBalanceRotorClearAngles_Click(object sender, RoutedEventArgs e)
		{
			var vm = (LegacyViewModel)this.DataContext;
			vm.VMStaticBalanceRotorClearAngles();
		}
	}
}
