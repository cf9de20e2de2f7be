using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Effects;
using NLog;

namespace Balancer
{
	public partial class RightPlaneCorrectionMomentGauge : UserControl
	{
		public RightPlaneCorrectionMomentGauge()
		{
			this.InitializeComponent();
		}
		 /// <summary>
		 /// Defers change notifications from the gauge's scales until EndUpdate runs. Every call
		 /// must be paired with EndUpdate.
		 /// </summary>
		 public void BeginUpdate()
		{
			((ActiproSoftware.Windows.DeferrableObservableCollection<ActiproSoftware.Windows.Controls.Gauge.CircularScale>)RightPlaneCorrectionGauge.Scales).BeginUpdate();
		}
		/// <summary>
		/// Releases the deferred scale changes as a single update.
		/// </summary>
		public void EndUpdate()
		{
			((ActiproSoftware.Windows.DeferrableObservableCollection<ActiproSoftware.Windows.Controls.Gauge.CircularScale>)RightPlaneCorrectionGauge.Scales).EndUpdate();
		}

		/// <summary>
		/// The gauge sits in the main window, whose DataContext is the LegacyViewModel.
		/// </summary>
		private LegacyViewModel ViewModel
		{
			get { return (LegacyViewModel)DataContext; }
		}

		private void SetOneHoleHoleOneAngleFromEncoder_Click(object sender, RoutedEventArgs e)
		{
			ViewModel.VMRightPlaneSetOneHoleHoleOneAngleFromEncoder();
		}

		private void SetTwoHoleHoleOneAngleFromEncoder_Click(object sender, RoutedEventArgs e)
		{
			ViewModel.VMRightPlaneSetTwoHoleHoleOneAngleFromEncoder();
		}

		private void SetTwoHoleHoleTwoAngleFromEncoder_Click(object sender, RoutedEventArgs e)
		{
			ViewModel.VMRightPlaneSetTwoHoleHoleTwoAngleFromEncoder();
		}

		private void SetUBRotateAngleFromEncoder_Click(object sender, RoutedEventArgs e)
		{
			ViewModel.VMRightPlaneSetUBRotateAngleFromEncoder();
		}
	}
}
