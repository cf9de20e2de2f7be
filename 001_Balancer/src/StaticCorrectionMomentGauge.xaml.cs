using System.Windows.Controls;

namespace Balancer
{

    /// <summary>
    /// Interaction logic for StaticCorrectionMomentGauge.xaml
    /// </summary>
    public partial class StaticCorrectionMomentGauge : UserControl
    {
        public StaticCorrectionMomentGauge()
        {
            InitializeComponent();

        }

        /// <summary>
        /// Pair this with EndUpdate so that several scale changes redraw the gauge once instead of
        /// after each change.
        /// </summary>
        public void BeginUpdate()
        {
            StaticBalanceCorrectionGauge.Scales.BeginUpdate();
        }

        public void EndUpdate()
        {
            StaticBalanceCorrectionGauge.Scales.EndUpdate();
        }
    }

}
