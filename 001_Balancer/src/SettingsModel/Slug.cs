/*
 * Holds the slug settings as a nested drill plus a fill type. The parameterless constructor
 * overwrites four of the drill's fields with the slug defaults above. The model constructor
 * replaces the drill outright, so those defaults apply only to a default-constructed Slug.
 */
namespace Balancer.SettingsModel
{
    public class Slug
    {
        public const double DiameterINCHDefault = 1.0;
        public const double IncludedTipAngleDefault = 2.0594885173533086;
        public const HMFillTypes FillTypeDefault = HMFillTypes.CylinderVolume;
        public const double BitDepthMaximumDefault = 0.038099999999999995;
        public const double OperatorDepthMaximumDefault = 0.038099999999999995;

        public Drill drill = new Drill();

        public HMFillTypes fillType = FillTypeDefault;
        public Slug()
        {
            drill.diameter = DiameterINCHDefault;
            drill.includedTipAngle = IncludedTipAngleDefault;
            drill.bitDepthMaximum = BitDepthMaximumDefault;
            drill.operatorDepthMaximum = OperatorDepthMaximumDefault;
        }

        public Slug(Model.Slug model)
        {
            // Builds a new drill from the model, discarding the one the field initializer created.
            drill = new Drill(model.drill);
            fillType = model.fillType;
        }

        public Model.Slug GetModel()
        {
            Model.Slug model = new Model.Slug();
            model.drill = drill.GetModel();
            model.fillType = fillType;
            return model;
        }
    }
}
