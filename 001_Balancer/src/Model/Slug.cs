namespace Balancer.Model
{
    /// <summary>
    /// The heavy-metal slug: the drill that makes its hole and how far it fills it.
    /// </summary>
    public class Slug
    {
        public Drill drill = new Drill();
        public HMFillTypes fillType = SettingsModel.Slug.FillTypeDefault;

        public Slug() { }
    }
}
