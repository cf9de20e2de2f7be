/*
 * Declares an empty model class with no fields and only a parameterless constructor.
 */
using Balancer;

namespace Balancer.Model
{
    public class Calculation
    {
        public Calculation()
        {
        }
    }
}
