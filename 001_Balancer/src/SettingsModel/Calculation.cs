/*
 * Holds no settings: the class has only a public parameterless constructor.
 */
namespace Balancer.SettingsModel
{
    public class Calculation
    {
        public Calculation() { }
    }
}
