/*
 * Code-behind that brackets batches of changes to the right plane correction gauge's scale
 * collection with paired BeginUpdate and EndUpdate calls, and forwards four button clicks to
 * LegacyViewModel methods that set hole or rotate angles from the encoder.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Effects;
using NLog;
using ActiproSoftware.Windows.Controls.Gauge;

namespace Balancer
{
	public partial class RightPlaneCorrectionMomentGauge : UserControl
	{
		public RightPlaneCorrectionMomentGauge()
		{
			this.InitializeComponent();
		}
		 /// <summary>
		 /// Each call should be matched by a later EndUpdate; the cast throws InvalidCastException
		 /// if Scales is not a DeferrableObservableCollection of CircularScale.
		 /// </summary>
		 public void BeginUpdate()
		{
			((ActiproSoftware.Windows.DeferrableObservableCollection<ActiproSoftware.Windows.Controls.Gauge.CircularScale>)RightPlaneCorrectionGauge.Scales).BeginUpdate();
		}
		public void EndUpdate()
		{
			((ActiproSoftware.Windows.DeferrableObservableCollection<ActiproSoftware.Windows.Controls.Gauge.CircularScale>)RightPlaneCorrectionGauge.Scales).EndUpdate();
		}

		/// <summary>
		/// Each handler looks up the LegacyViewModel in DataContext at click time rather than
		/// caching it.
		/// </summary>
		private void SetOneHoleHoleOneAngleFromEncoder_Click(object sender, RoutedEventArgs e)
		{
			var vm = (LegacyViewModel)this.DataContext;
			vm.VMRightPlaneSetOneHoleHoleOneAngleFromEncoder();
		}

		private void SetTwoHoleHoleOneAngleFromEncoder_Click(object sender, RoutedEventArgs e)
		{
			var vm = (LegacyViewModel)this.DataContext;
			vm.VMRightPlaneSetTwoHoleHoleOneAngleFromEncoder();
		}

		private void SetTwoHoleHoleTwoAngleFromEncoder_Click(object sender, RoutedEventArgs e)
		{
			var vm = (LegacyViewModel)this.DataContext;
			vm.VMRightPlaneSetTwoHoleHoleTwoAngleFromEncoder();
		}

		private void SetUBRotateAngleFromEncoder_Click(object sender, RoutedEventArgs e)
		{
			var vm = (LegacyViewModel)this.DataContext;
			vm.VMRightPlaneSetUBRotateAngleFromEncoder();
		}
	}
}
