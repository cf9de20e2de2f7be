/*
 * Empty class holding no state, with only a parameterless constructor.
 */
namespace Balancer.JobModel {
	public class Encoder {
	    public Encoder () {
	    }
	}
}
