/*
 * Holds the three pairwise distances between sensors (1 to 2, 2 to 3 and 1 to 3), each defaulting
 * to 0.508. Each is stored separately, so _1To3 is not computed from the other two. All three are
 * copied to and from Model.SensorSpacings.
 */
namespace Balancer.SettingsModel
{
    public class SensorSpacings
    {
        public const double SpacingDefault = 0.508;
        public const double SpacingMinimum = .025;

        public double _1To2 = SpacingDefault;
        public double _2To3 = SpacingDefault;
        public double _1To3 = SpacingDefault;
        public SensorSpacings() { }
        public SensorSpacings(Model.SensorSpacings model)
        {
            _1To2 = model._1To2;
            _2To3 = model._2To3;
            _1To3 = model._1To3;
        }

        public Model.SensorSpacings GetModel()
        {
            Model.SensorSpacings model = new Model.SensorSpacings();
            model._1To2 = _1To2;
            model._2To3 = _2To3;
            model._1To3 = _1To3;
            return model;
        }
    }
}
