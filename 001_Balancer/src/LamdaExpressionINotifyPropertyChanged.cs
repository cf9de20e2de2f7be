using System;
using System.ComponentModel;
using System.Linq.Expressions;
using Utilities;

namespace Balancer
{
    /// <summary>
    /// Base for classes that raise PropertyChanged by naming the property in a lambda, e.g.
    /// NotifyPropertyChanged(() => X). The name raised is the last member of the lambda, so
    /// () => MEAS.StartRPM raises "StartRPM".
    /// </summary>
    public class LamdaExpressionINotifyPropertyChanged : INotifyPropertyChanged2
    {
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Raises PropertyChanged for the member the lambda names.
        /// </summary>
        public void NotifyPropertyChanged<T>(Expression<Func<T>> property)
        {
            NotifyPropertyChanged(Messaging.GetPropertyName(property));
        }

        /// <summary>
        /// Raises PropertyChanged for the given name; null tells listeners every property changed.
        /// </summary>
        public void NotifyPropertyChanged(string propertyName)
        {
            PropertyChangedEventHandler handler = PropertyChanged;
            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        /// <summary>
        /// The name of the last member the lambda names, for comparing with
        /// PropertyChangedEventArgs.PropertyName.
        /// </summary>
        public string PropertyNameString<T>(Expression<Func<T>> property)
        {
            return Messaging.GetPropertyName(property);
        }

        /// <summary>
        /// Same as PropertyNameString.
        /// </summary>
        public string GetPropertyNameFromExpression<T>(Expression<Func<T>> property)
        {
            return Messaging.GetPropertyName(property);
        }
    }
}
