/*
 * Groups the five planes used for balancing (left, right, static, left couple and right couple)
 * with the couple spacing. Each plane is converted through Plane's own model constructor and
 * GetModel.
 */
namespace Balancer.SettingsModel
{
    public class Planes
    {
        /// <summary>
        /// Matches SensorSpacings.SpacingDefault, 0.508.
        /// </summary>
        public const double CoupleSpacingDefault = 0.508;
        public Plane leftPlane = new Plane();
        public Plane rightPlane = new Plane();
        public Plane staticUnbalance = new Plane();
        public Plane leftCouple = new Plane();
        public Plane rightCouple = new Plane();
        public double coupleSpacing = CoupleSpacingDefault;

        public Planes() { }

        /// <summary>
        /// Any null plane in the model throws NullReferenceException inside the Plane constructor.
        /// </summary>
        public Planes(Model.Planes model)
        {
            leftPlane = new Plane(model.leftPlane);
            rightPlane = new Plane(model.rightPlane);
            staticUnbalance = new Plane(model.staticUnbalance);
            leftCouple = new Plane(model.leftCouple);
            rightCouple = new Plane(model.rightCouple);
            coupleSpacing = model.coupleSpacing;
        }

        public Model.Planes GetModel()
        {
            // Each call builds five new Model.Plane objects and a new Model.Planes.
            Model.Planes model = new Model.Planes();
            model.leftPlane = leftPlane.GetModel();
            model.rightPlane = rightPlane.GetModel();
            model.staticUnbalance = staticUnbalance.GetModel();
            model.leftCouple = leftCouple.GetModel();
            model.rightCouple = rightCouple.GetModel();
            model.coupleSpacing = coupleSpacing;
            return model;
        }
    }

}
