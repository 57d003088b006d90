// Stand-in for the RadControls for Silverlight, only what src/ calls. Nothing is laid out or drawn.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using Telerik.Windows.Controls.Charting;
using Telerik.Windows.Controls.GridView;

namespace Telerik.Windows.Controls
{
    public static class DependencyObjectExtensions
    {
        public static IEnumerable<T> ChildrenOfType<T>(this DependencyObject element)
        {
            return element.Descendants().OfType<T>();
        }
    }

    public class RadChart : Control
    {
        public IEnumerable ItemsSource { get; set; }
        public SeriesDefinition DefaultSeriesDefinition { get; set; }
        public ChartDefaultView DefaultView { get; } = new ChartDefaultView();

        public override void OnApplyTemplate()
        {
            ChartArea area = this.DefaultView.ChartArea;
            this.VisualChildren.Add(area);
            // Only pie series get data points here, and only pies raise HoverChanged; for any
            // other series definition the chart area stays empty.
            if (!(this.DefaultSeriesDefinition is PieSeriesDefinition))
            {
                return;
            }
            foreach (object item in this.ItemsSource)
            {
                DataPoint point = new DataPoint { DataItem = item };
                Pie pie = new Pie { DataContext = point };
                area.VisualChildren.Add(pie);
                area.VisualChildren.Add(new SeriesItemLabel { DataContext = point });
                this.VisualChildren.Add(new ChartLegendItem { DataContext = point });
                if (this.DefaultSeriesDefinition.InteractivitySettings.HoverScope == InteractivityScope.Item)
                {
                    pie.MouseEnter += (sender, e) => area.RaiseHoverChanged(new[] { point });
                    pie.MouseLeave += (sender, e) => area.RaiseHoverChanged(new DataPoint[0]);
                }
            }
        }
    }

    public class RadGridView : Control
    {
        public IEnumerable ItemsSource { get; set; }
        public event EventHandler<RowLoadedEventArgs> RowLoaded;
        public event EventHandler<RowUnloadedEventArgs> RowUnloaded;

        public override void OnApplyTemplate()
        {
            // Unlike RadGridView, which realizes rows as they come into view and raises
            // RowUnloaded when it drops them, this stub builds a row for every item at once and
            // never raises RowUnloaded.
            foreach (object item in this.ItemsSource)
            {
                GridViewRow row = new GridViewRow { Item = item };
                this.VisualChildren.Add(row);
                this.RowLoaded?.Invoke(this, new RowLoadedEventArgs { Row = row });
            }
        }
    }
}

namespace Telerik.Windows.Controls.Charting
{
    public class ChartDefaultView
    {
        public ChartArea ChartArea { get; } = new ChartArea();
    }

    public class ChartArea : Control
    {
        public event EventHandler<ChartHoverChangedEventArgs> HoverChanged;

        internal void RaiseHoverChanged(IEnumerable<DataPoint> hoveredItems)
        {
            this.HoverChanged?.Invoke(this, new ChartHoverChangedEventArgs { HoveredItems = hoveredItems });
        }
    }

    public class ChartHoverChangedEventArgs : EventArgs
    {
        public IEnumerable<DataPoint> HoveredItems { get; set; }
    }

    public class DataPoint
    {
        public object DataItem { get; set; }
    }

    public class Pie : Control
    {
    }

    public class ChartLegendItem : Control
    {
    }

    public class SeriesItemLabel : Control
    {
    }

    public class SeriesDefinition
    {
        public InteractivitySettings InteractivitySettings { get; set; } = new InteractivitySettings();
    }

    public class PieSeriesDefinition : SeriesDefinition
    {
    }

    public class InteractivitySettings
    {
        public InteractivityScope HoverScope { get; set; }
    }

    public enum InteractivityScope
    {
        None,
        Item
    }
}

namespace Telerik.Windows.Controls.GridView
{
    public class GridViewRowItem : Control
    {
        public object Item { get; set; }
    }

    public class GridViewRow : GridViewRowItem
    {
    }

    public class RowLoadedEventArgs : EventArgs
    {
        public GridViewRowItem Row { get; set; }
    }

    public class RowUnloadedEventArgs : EventArgs
    {
        public GridViewRowItem Row { get; set; }
    }
}
