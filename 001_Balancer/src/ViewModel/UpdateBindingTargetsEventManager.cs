/*
 * A WPF weak event manager that relays the App's UpdateBindingTargetsEvent to the view-models
 * registered through AddListener. Because it holds them only weakly, the App does not keep them
 * alive, and delivery reaches them through their ReceiveWeakEvent.
 */
using System.Windows;

namespace Balancer.ViewModel
{
    public class UpdateBindingTargetsEventManager : WeakEventManager
    {
        /// <summary>
        /// This single static instance serves every registration.
        /// </summary>
        static UpdateBindingTargetsEventManager _instance = new UpdateBindingTargetsEventManager();

        public static void AddListener(App source, IWeakEventListener listener)
        {
            _instance.ProtectedAddListener(source, listener);
        }

        public static void RemoveListener(App source, IWeakEventListener listener)
        {
            _instance.ProtectedRemoveListener(source, listener);
        }

        /// <summary>
        /// WPF calls this method when the first listener for a source is added, and it hooks
        /// DeliverEvent to the App's event. Sources that are not an App are ignored.
        /// </summary>
        protected override void StartListening(object source)
        {
            if (source is App)
            {
                ((App)source).UpdateBindingTargetsEvent += new UpdateBindingTargetsEventHandler(DeliverEvent);
            }
        }

        protected override void StopListening(object source)
        {
            if (source is App)
            {
                ((App)source).UpdateBindingTargetsEvent -= new UpdateBindingTargetsEventHandler(DeliverEvent);
            }
        }
    }
}
