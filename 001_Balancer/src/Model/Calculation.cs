using Balancer;
using Quantities.Extensions;

namespace Balancer.Model
{
    /// <summary>
    /// Has no state; the constructor does nothing.
    /// </summary>
    public class Calculation
    {
        public Calculation()
        {
        }
    }
}
