/*
 * Holds slug settings, namely a drill and a fill type, and converts them to and from
 * Balancer.Model.Slug. The drill is converted through its own constructor and GetModel.
 */
using Balancer.JobModel;
using Balancer.Model;
using Balancer.ViewModel;
using ZALTEMEX.Quantities;

namespace Balancer.JobSettingsModel {
	public class Slug {
		public const double DiameterINCHDefault = 1.0;
		public const double IncludedTipAngleDefault = 2.059488517353309329533396353808E+00;
		public const HMFillTypes FillTypeDefault = HMFillTypes.CylinderVolume;

        public const double BitDepthMaximumDefault      = 1.5 * 0.0254;
        public const double OperatorDepthMaximumDefault = 1.5 * 0.0254;

		public Drill drill = new Drill();
		public HMFillTypes fillType = FillTypeDefault;

        public Slug() {
			// These lines overwrite the defaults of the Drill created by the field initializer.
			// The diameter is converted from inches through ToModel, while the depth defaults are
			// already inch values multiplied by 0.0254.
			drill.diameter = DiameterINCHDefault.ToModel(LengthUnit.Inch);
			drill.includedTipAngle = IncludedTipAngleDefault;
			drill.bitDepthMaximum = BitDepthMaximumDefault;
			drill.operatorDepthMaximum = OperatorDepthMaximumDefault;
        }

        public Slug(Balancer.Model.Slug model) {
            drill = new Drill(model.drill);
			fillType = model.fillType;
        }

        public Balancer.Model.Slug GetModel() {
            var slug = new Balancer.Model.Slug();
			slug.drill = drill.GetModel();
			slug.fillType = fillType;
            return slug;
        }
    }
}
