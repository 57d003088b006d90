/*
 * Checks the hover link between grid rows and chart pies through the stub host. Each test starts a
 * fresh App and finds controls in the visual tree in build order. It then enters or leaves one of
 * them through Host, which runs the handlers and drains the dispatcher queue, and checks the
 * visual states the page set.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using SL_Chart_GridView_SynchronizedHovering;
using Telerik.Windows.Controls;
using Telerik.Windows.Controls.Charting;
using Telerik.Windows.Controls.GridView;
using Xunit;

public class PageTests
{
    private static UIElement Start()
    {
        App app = new App();
        Host.Start(app);
        return app.RootVisual;
    }

    /// <summary>
    /// Joins the states in tree order; a control that was never sent to a state adds an empty
    /// string.
    /// </summary>
    private static string States<T>(UIElement page) where T : Control
    {
        return string.Join(" ", page.ChildrenOfType<T>().Select(control => control.State));
    }

    [Fact]
    public void EnteringARowHidesTheOtherProductsInTheChart()
    {
        UIElement page = Start();
        GridViewRow row = page.ChildrenOfType<GridViewRow>().ElementAt(2);
        Host.MouseEnter(row);
        Func<string> chart = () => States<Pie>(page) + " " + States<ChartLegendItem>(page) + " " + States<SeriesItemLabel>(page);
        // With four products, entering the third row leaves only the third pie, legend item and
        // label Normal, once for each control type.
        Assert.Equal(string.Join(" ", Enumerable.Repeat("Hidden Hidden Normal Hidden", 3)), chart());
        Host.MouseLeave(row);
        Assert.Equal(string.Join(" ", Enumerable.Repeat("Normal", 12)), chart());
    }

    [Fact]
    public void EnteringAPieHighlightsItsRow()
    {
        UIElement page = Start();
        Pie pie = page.ChildrenOfType<Pie>().ElementAt(1);
        Host.MouseEnter(pie);
        Assert.Equal("Normal MouseOver Normal Normal", States<GridViewRow>(page));
        Host.MouseLeave(pie);
        Assert.Equal("Normal Normal Normal Normal", States<GridViewRow>(page));
    }

    [Fact]
    public void AHandlersErrorIsReportedToThePageAsAScriptError()
    {
        GridViewRow row = Start().ChildrenOfType<GridViewRow>().First();
        row.MouseEnter += (sender, e) => { throw new InvalidOperationException("a \"b\"\r\nc"); };
        StringWriter console = new StringWriter();
        Console.SetError(console);
        Host.MouseEnter(row);
        // Expects the double quotes to reach the script as single quotes and the CR LF pair as an
        // escaped \n.
        Assert.StartsWith("throw new Error(\"Unhandled Error in Silverlight Application a 'b'\\nc", console.ToString());
    }
}
