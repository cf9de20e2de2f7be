/*
 * Exposes the current model's slug settings as bindable properties. The drill values go through
 * one Drill built on a DrillProxy whose target is moved to each loaded slug's drill. The fill type
 * is read and written on the model's slug itself. Each setter writes through, then raises a change
 * for its own property.
 */
using PhysicsUnits;

namespace Balancer.Legacy
{
    /// <summary>
    /// The heavy-metal slug (MODEL.SLUG): the drill that makes its hole (SlugDrill, following the
    /// current model's slug drill) and how the slug fills it. Values are in model units.
    /// </summary>
    public class Slug : LamdaExpressionINotifyPropertyChanged
    {
        private Balancer.Model.Slug slug;
        /// <summary>
        /// Created once; a reload changes only its target, so SlugDrill stays the same object.
        /// </summary>
        private Balancer.Model.DrillProxy drill = new Balancer.Model.DrillProxy();

        public Slug()
        {
            SlugDrill = new Drill(drill);
            // Loads before subscribing, so slug is set before any later reload arrives.
            LoadModel(App.Current.Model);
            App.Current.LoadModelEvent += LoadModel;
        }

        private void LoadModel(object sender, Balancer.Model.LoadModelEventArgs e) { LoadModel(e.model); }
        private void LoadModel(Balancer.Model.ModelRoot modelRoot)
        {
            slug = modelRoot.slug;
            // Repoints the proxy without raising any property change.
            drill.drill = slug.drill;
        }

        /// <summary>
        /// The drill for slug holes.
        /// </summary>
        public Drill SlugDrill { get; private set; }

        public Length SlugDiameter
        {
            get { return SlugDrill.Diameter; }
            set
            {
                SlugDrill.Diameter = value;
                // Raised on every set, even when the value is unchanged.
                NotifyPropertyChanged(() => SlugDiameter);
            }
        }

        /// <summary>
        /// Radians.
        /// </summary>
        public double SlugIncludedTipAngle
        {
            get { return SlugDrill.IncludedTipAngle; }
            set
            {
                SlugDrill.IncludedTipAngle = value;
                NotifyPropertyChanged(() => SlugIncludedTipAngle);
            }
        }

        public Length SlugOperatorMaxDepth
        {
            get { return SlugDrill.OperatorMaxDepth; }
            set
            {
                SlugDrill.OperatorMaxDepth = value;
                NotifyPropertyChanged(() => SlugOperatorMaxDepth);
            }
        }

        public Length SlugBitMaxDepth
        {
            get { return SlugDrill.BitMaxDepth; }
            set
            {
                SlugDrill.BitMaxDepth = value;
                NotifyPropertyChanged(() => SlugBitMaxDepth);
            }
        }

        public HMFillTypes SlugFillType
        {
            get { return slug.fillType; }
            set
            {
                // Stored on the model's slug rather than on the drill.
                slug.fillType = value;
                NotifyPropertyChanged(() => SlugFillType);
            }
        }
    }
}
