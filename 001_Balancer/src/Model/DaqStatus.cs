/*
 * Holds a board revision level in one public field, with no behavior of its own.
 */
namespace Balancer.Model
{
    public class DaqStatus
    {
        public DAQBoardRevs revisionLevel;
        public DaqStatus()
        {
        }
    }
}
