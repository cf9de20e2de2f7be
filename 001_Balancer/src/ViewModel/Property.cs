using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using System.Reflection;
using Utilities;

namespace Balancer.ViewModel
{
    /// <summary>
    /// One property of a view model, named by a lambda such as () => viewModel.PistonMass. Value
    /// reads and writes that property; properties listed with Changes are announced again after
    /// every write, for values derived from this one.
    /// </summary>
    public class Property<T>
    {
        private readonly INotifyPropertyChanged2 source;
        private readonly PropertyInfo property;
        private readonly List<Action> dependents = new List<Action>();

        public Property(INotifyPropertyChanged2 source, Expression<Func<T>> expr)
        {
            this.source = source;
            this.property = (PropertyInfo)((MemberExpression)expr.Body).Member;
        }

        /// <summary>
        /// Writing goes through the source's setter, which raises its own change.
        /// </summary>
        public T Value
        {
            get { return (T)property.GetValue(source); }
            set
            {
                property.SetValue(source, value);
                foreach (Action dependent in dependents)
                {
                    dependent();
                }
            }
        }

        /// <summary>
        /// Each write of this property then also announces other.
        /// </summary>
        public void Changes<U>(Property<U> other)
        {
            dependents.Add(other.NotifyPropertyChanged);
        }

        public void NotifyPropertyChanged()
        {
            source.NotifyPropertyChanged(property.Name);
        }
    }
}
