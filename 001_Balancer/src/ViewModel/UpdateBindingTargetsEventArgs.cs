/*
 * Event data with no fields; raising the event is itself the whole message.
 */
using System;

namespace Balancer.ViewModel
{
    public class UpdateBindingTargetsEventArgs : EventArgs
    {
        public UpdateBindingTargetsEventArgs()
        {
        }
    }
}
