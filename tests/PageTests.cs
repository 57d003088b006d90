using System;
using System.IO;
using System.Linq;
using System.Windows;
using SL_Chart_GridView_SynchronizedHovering;
using Telerik.Windows.Controls;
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

    [Fact]
    public void AHandlersErrorIsReportedToThePageAsAScriptError()
    {
        GridViewRow row = Start().ChildrenOfType<GridViewRow>().First();
        row.MouseEnter += (sender, e) => { throw new InvalidOperationException("a \"b\"\r\nc"); };
        StringWriter console = new StringWriter();
        Console.SetError(console);
        Host.MouseEnter(row);
        Assert.StartsWith("throw new Error(\"Unhandled Error in Silverlight Application a 'b'\\nc", console.ToString());
    }
}
