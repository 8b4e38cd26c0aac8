using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace LANNOLOR.Chart.TimeSeries
{
    /// <summary>
    /// Marks a persistent style property. ChartTimeSeries.UpdateChartStyle replays every property
    /// carrying it through the chart's change handlers.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property)]
    public sealed class PublicAttribute : Attribute
    {
    }

    /// <summary>
    /// Base of the style model classes: raises PropertyChanged with the setter's property name.
    /// </summary>
    [Serializable]
    [TypeConverter(typeof(ExpandableObjectConverter))]
    public abstract class StyleElement : INotifyPropertyChanged
    {
        /// <summary>Raised by every setter, also when the value is unchanged.</summary>
        [field: NonSerialized]
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>Raises PropertyChanged; CallerMemberName supplies the property name.</summary>
        protected void NotifyPropertyChanged([CallerMemberName] string propertyName = "")
        {
            var propertyChanged = PropertyChanged;
            if (propertyChanged != null)
                propertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }

        /// <summary>Stores the value and raises PropertyChanged under the caller's name.</summary>
        protected void Set<T>(ref T field, T value, [CallerMemberName] string propertyName = "")
        {
            field = value;
            NotifyPropertyChanged(propertyName);
        }
    }
}
