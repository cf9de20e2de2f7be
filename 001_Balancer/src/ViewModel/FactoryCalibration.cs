using System.ComponentModel;
using System.Runtime.CompilerServices;
using Utilities;

namespace Balancer.ViewModel
{
    /// <summary>
    /// View of the factory calibration polynomials, one row of four coefficients per sensor. Row i
    /// belongs to sensor i + 1 and coefficient k multiplies omega to the power k.
    /// </summary>
    public class FactoryCalibration : INotifyPropertyChanged2
    {
        private Balancer.Model.FactoryCalibration model;

        public double[][] MagPolyCoefs
        {
            get { return model.magPolyCoefs; }
            set
            {
                model.magPolyCoefs = value;
                NotifyPropertyChanged();
            }
        }

        public double[][] AngPolyCoefs
        {
            get { return model.angPolyCoefs; }
            set
            {
                model.angPolyCoefs = value;
                NotifyPropertyChanged();
            }
        }

        public event PropertyChangedEventHandler PropertyChanged = delegate { };

        public FactoryCalibration(Balancer.Model.FactoryCalibration model)
        {
            this.model = model;
        }

        public void NotifyPropertyChanged([CallerMemberName] string propertyName = "")
        {
            PropertyChanged.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
