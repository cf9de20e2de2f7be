/*
 * Stand-in for the Actipro gauge controls (ActiproSoftware.Gauge.Wpf), from a package no registry
 * serves. A plain compile-time stand-in: WPF cannot run here, so these are WPF classes with only
 * the members the project's XAML and code use, and they draw nothing.
 */
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;
using ActiproSoftware.Windows;

[assembly: XmlnsDefinition("http://schemas.actiprosoftware.com/winfx/xaml/gauge", "ActiproSoftware.Windows.Controls.Gauge")]

namespace ActiproSoftware.Windows
{
	/// <summary>
	/// A collection whose change notices can be held back during a batch of changes.
	/// </summary>
	public class DeferrableObservableCollection<T> : ObservableCollection<T>
	{
		private int updateLevel;
		private bool changed;

		/// <summary>
		/// Holds back change notices until the matching EndUpdate.
		/// </summary>
		public void BeginUpdate()
		{
			updateLevel++;
		}

		/// <summary>
		/// Closes a batch; the outermost one raises a single reset if anything changed.
		/// </summary>
		public void EndUpdate()
		{
			if (updateLevel > 0 && --updateLevel == 0 && changed)
			{
				changed = false;
				OnCollectionChanged(new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Reset));
			}
		}

		protected override void OnCollectionChanged(NotifyCollectionChangedEventArgs e)
		{
			if (updateLevel > 0)
			{
				changed = true;
				return;
			}
			base.OnCollectionChanged(e);
		}
	}
}

namespace ActiproSoftware.Windows.Controls.Gauge
{
	/// <summary>
	/// A round gauge made of circular scales.
	/// </summary>
	public class CircularGauge : Control
	{
		private readonly DeferrableObservableCollection<CircularScale> scales = new DeferrableObservableCollection<CircularScale>();

		/// <summary>
		/// The scales of the gauge.
		/// </summary>
		public DeferrableObservableCollection<CircularScale> Scales
		{
			get { return scales; }
		}
	}

	/// <summary>
	/// A circular scale with its tick sets, pointers and ranges.
	/// </summary>
	public class CircularScale : FrameworkElement
	{
		private readonly DeferrableObservableCollection<CircularTickSet> tickSets = new DeferrableObservableCollection<CircularTickSet>();
		private readonly ObservableCollection<CircularPointerBase> pointers = new ObservableCollection<CircularPointerBase>();
		private readonly ObservableCollection<CircularRange> ranges = new ObservableCollection<CircularRange>();

		/// <summary>
		/// The tick sets of the scale.
		/// </summary>
		public DeferrableObservableCollection<CircularTickSet> TickSets
		{
			get { return tickSets; }
		}

		/// <summary>
		/// The pointers placed on the scale.
		/// </summary>
		public ObservableCollection<CircularPointerBase> Pointers
		{
			get { return pointers; }
		}

		/// <summary>
		/// The ranges drawn on the scale.
		/// </summary>
		public ObservableCollection<CircularRange> Ranges
		{
			get { return ranges; }
		}
	}

	/// <summary>
	/// A set of ticks over a value range, with its own pointers and ranges.
	/// </summary>
	public class CircularTickSet : FrameworkElement
	{
		private readonly ObservableCollection<CircularPointerBase> pointers = new ObservableCollection<CircularPointerBase>();
		private readonly ObservableCollection<CircularRange> ranges = new ObservableCollection<CircularRange>();

		/// <summary>
		/// The lowest value of the tick set.
		/// </summary>
		public double Minimum { get; set; }

		/// <summary>
		/// The highest value of the tick set.
		/// </summary>
		public double Maximum { get; set; }

		/// <summary>
		/// The pointers placed on the tick set.
		/// </summary>
		public ObservableCollection<CircularPointerBase> Pointers
		{
			get { return pointers; }
		}

		/// <summary>
		/// The ranges drawn on the tick set.
		/// </summary>
		public ObservableCollection<CircularRange> Ranges
		{
			get { return ranges; }
		}
	}

	/// <summary>
	/// Base of the pointers a circular scale or tick set holds.
	/// </summary>
	public abstract class CircularPointerBase : FrameworkElement
	{
		/// <summary>
		/// Identifies the Value property.
		/// </summary>
		public static readonly DependencyProperty ValueProperty = DependencyProperty.Register("Value", typeof(double), typeof(CircularPointerBase));

		/// <summary>
		/// The value on the scale the pointer points at.
		/// </summary>
		public double Value
		{
			get { return (double)GetValue(ValueProperty); }
			set { SetValue(ValueProperty, value); }
		}
	}

	/// <summary>
	/// A marker pointer.
	/// </summary>
	public class CircularPointerMarker : CircularPointerBase
	{
	}

	/// <summary>
	/// A needle pointer.
	/// </summary>
	public class CircularPointerNeedle : CircularPointerBase
	{
	}

	/// <summary>
	/// A coloured arc between two values.
	/// </summary>
	public class CircularRange : FrameworkElement
	{
	}

	/// <summary>
	/// A straight gauge made of linear scales.
	/// </summary>
	public class LinearGauge : Control
	{
		private readonly DeferrableObservableCollection<LinearScale> scales = new DeferrableObservableCollection<LinearScale>();

		/// <summary>
		/// The scales of the gauge.
		/// </summary>
		public DeferrableObservableCollection<LinearScale> Scales
		{
			get { return scales; }
		}
	}

	/// <summary>
	/// A linear scale with its tick sets.
	/// </summary>
	public class LinearScale : FrameworkElement
	{
		private readonly DeferrableObservableCollection<LinearTickSet> tickSets = new DeferrableObservableCollection<LinearTickSet>();

		/// <summary>
		/// The tick sets of the scale.
		/// </summary>
		public DeferrableObservableCollection<LinearTickSet> TickSets
		{
			get { return tickSets; }
		}
	}

	/// <summary>
	/// A set of ticks on a linear scale, with its pointers.
	/// </summary>
	public class LinearTickSet : FrameworkElement
	{
		private readonly ObservableCollection<LinearPointerMarker> pointers = new ObservableCollection<LinearPointerMarker>();

		/// <summary>
		/// The pointers placed on the tick set.
		/// </summary>
		public ObservableCollection<LinearPointerMarker> Pointers
		{
			get { return pointers; }
		}
	}

	/// <summary>
	/// A marker pointer on a linear tick set.
	/// </summary>
	public class LinearPointerMarker : FrameworkElement
	{
		/// <summary>
		/// Identifies the Value property.
		/// </summary>
		public static readonly DependencyProperty ValueProperty = DependencyProperty.Register("Value", typeof(double), typeof(LinearPointerMarker));

		/// <summary>
		/// The value on the scale the marker points at.
		/// </summary>
		public double Value
		{
			get { return (double)GetValue(ValueProperty); }
			set { SetValue(ValueProperty, value); }
		}
	}

	/// <summary>
	/// A single lamp.
	/// </summary>
	public class Led : Control
	{
	}
}
