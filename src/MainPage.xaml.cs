/*
 * Keeps a chart and a grid, both bound to the same Product list, in step on hover. When the
 * chart's hover changes, every loaded grid row returns to Normal and rows whose item matches a
 * hovered data point go to MouseOver. Entering a grid row hides every pie slice, legend item and
 * label except those for that row's item, and leaving restores them all. Matching compares a chart
 * element's DataPoint.DataItem with a row's Item by reference.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Ink;
using System.Windows.Input;
using Telerik.Windows.Controls;
using Telerik.Windows.Controls.GridView;
using Telerik.Windows.Controls.Charting;
using System.Windows.Media.Animation;

namespace SL_Chart_GridView_SynchronizedHovering
{
    public partial class MainPage : UserControl
    {
        /// <summary>
        /// The chart element and grid row templates need states with these names, or GoToState
        /// changes nothing.
        /// </summary>
        private static string ChartItem_HiddenStateName = "Hidden";
        private static string ChartItem_NormalState = "Normal";

        private static string GridRow_MouseOverStateName = "MouseOver";
        private static string GridRow_NormalStateName = "Normal";

        public MainPage()
        {
            InitializeComponent();

            // One list feeds both controls, so data points and rows carry the same object
            // references, which the reference comparisons below depend on.
            List<Product> DataItems = new List<Product>();
            DataItems.Add(new Product { ProductName = "Keyboard", ProductPrice = 39.99 });
            DataItems.Add(new Product { ProductName = "Mouse", ProductPrice = 19.99 });
            DataItems.Add(new Product { ProductName = "Monitor", ProductPrice = 39.99 });
            DataItems.Add(new Product { ProductName = "Motherboard", ProductPrice = 9.99 });

            radChart1.ItemsSource = DataItems;
            radGridViewProducts.ItemsSource = DataItems;

            // Mouse handlers are added as each row loads and removed as it unloads, so a loaded
            // row holds one pair.
            radGridViewProducts.RowLoaded += new EventHandler<RowLoadedEventArgs>(radGridViewProducts_RowLoaded);
            radGridViewProducts.RowUnloaded += new EventHandler<RowUnloadedEventArgs>(radGridViewProducts_RowUnloaded);

            this.radChart1.DefaultView.ChartArea.HoverChanged += new EventHandler<ChartHoverChangedEventArgs>(ChartArea_HoverChanged);
        }

        /// <summary>
        /// Every row is cleared first so rows no longer hovered lose MouseOver. A hovered point
        /// whose row is not loaded gets null and is skipped.
        /// </summary>
        private void ChartArea_HoverChanged(object sender, ChartHoverChangedEventArgs e)
        {
            //Reset Grid First.
            IEnumerable<GridViewRow> rows = GetAllGridRows();
            foreach (GridViewRow row in rows)
            {
                VisualStateManager.GoToState(row, GridRow_NormalStateName, false);
            }

            //Now we are ready to add states for new rows
            foreach (DataPoint dataPoint in e.HoveredItems)
            {
                GridViewRow row = FindGridRow(dataPoint.DataItem);
                if (row != null)
                {
                    VisualStateManager.GoToState(row, GridRow_MouseOverStateName, false);
                }
            }

        }

        void radGridViewProducts_RowUnloaded(object sender, Telerik.Windows.Controls.GridView.RowUnloadedEventArgs e)
        {
            e.Row.MouseEnter -= new MouseEventHandler(Row_MouseEnter);
            e.Row.MouseLeave -= new MouseEventHandler(Row_MouseLeave);
        }

        void radGridViewProducts_RowLoaded(object sender, Telerik.Windows.Controls.GridView.RowLoadedEventArgs e)
        {
            e.Row.MouseEnter += new MouseEventHandler(Row_MouseEnter);
            e.Row.MouseLeave += new MouseEventHandler(Row_MouseLeave);
        }

        /// <summary>
        /// Restores all elements, whichever row was left.
        /// </summary>
        void Row_MouseLeave(object sender, System.Windows.Input.MouseEventArgs e)
        {
            UnhoverChartItems<Pie>();
            UnhoverChartItems<ChartLegendItem>();
            UnhoverChartItems<SeriesItemLabel>();
        }

        /// <summary>
        /// Rows without a bound item do nothing.
        /// </summary>
        void Row_MouseEnter(object sender, System.Windows.Input.MouseEventArgs e)
        {
            GridViewRowItem row = sender as GridViewRowItem;
            if (row != null && row.Item != null)
            {
                HoverChartItem<Pie>(row.Item);
                HoverChartItem<ChartLegendItem>(row.Item);
                HoverChartItem<SeriesItemLabel>(row.Item);
            }
        }

        /// <summary>
        /// Leaves Normal only the element matching dataItem and hides every other element of type
        /// T. With no match, chartItem is null and all are hidden. For example, entering the Mouse
        /// row keeps the Mouse slice Normal and hides the other three.
        /// </summary>
        void HoverChartItem<T>(object dataItem) where T : System.Windows.Controls.Control
        {
            T chartItem = FindChartItem<T>(dataItem);
            foreach (T item in radChart1.ChildrenOfType<T>())
            {
                string stateName = chartItem == item ? MainPage.ChartItem_NormalState : MainPage.ChartItem_HiddenStateName;
                VisualStateManager.GoToState(item, stateName, false);
            }
        }

        void UnhoverChartItems<T>() where T : System.Windows.Controls.Control
        {
            foreach (T item in this.radChart1.ChildrenOfType<T>())
            {
                VisualStateManager.GoToState(item, ChartItem_NormalState, false);
            }
        }

        private IEnumerable<GridViewRow> GetAllGridRows()
        {
            return this.radGridViewProducts.ChildrenOfType<GridViewRow>();
        }

        /// <summary>
        /// Searches only rows in the visual tree and returns the first whose Item is the same
        /// reference, or null.
        /// </summary>
        private GridViewRow FindGridRow(object dataItem)
        {
            foreach (GridViewRow row in this.radGridViewProducts.ChildrenOfType<GridViewRow>())
            {
                if (row.Item != null && row.Item == dataItem)
                {
                    return row;
                }
            }
            return null;
        }

        /// <summary>
        /// Elements whose DataContext is not a DataPoint are skipped. Returns the first match or
        /// null.
        /// </summary>
        private T FindChartItem<T>(object dataItem) where T : System.Windows.Controls.Control
        {
            foreach (T item in this.radChart1.ChildrenOfType<T>())
            {
                DataPoint dataPoint = item.DataContext as DataPoint;
                if (dataPoint != null && dataPoint.DataItem == dataItem)
                {
                    return item;
                }
            }
            return null;
        }
    }

    public class Product
    {
        private String productName;
        private double productPrice;

        public string ProductName
        {
            get { return productName; }
            set { productName = value; }
        }

        public double ProductPrice
        {
            get { return productPrice; }
            set { productPrice = value; }
        }
    }
}
