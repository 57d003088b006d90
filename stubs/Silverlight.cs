// Stand-in for the Silverlight 5 runtime, only what src/ and the generated markup call; Host plays the browser
// plug-in, and the page's script goes to standard error. Nothing is laid out or drawn.
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Controls;

namespace System.Windows.Ink
{
    public class Stroke
    {
    }
}

namespace System.Windows.Documents
{
    public class Run
    {
    }
}

namespace System.Windows.Media.Animation
{
    public class Storyboard
    {
    }
}

namespace System.Windows.Input
{
    public delegate void MouseEventHandler(object sender, MouseEventArgs e);

    public class MouseEventArgs : EventArgs
    {
    }
}

namespace System.Windows.Browser
{
    public static class HtmlPage
    {
        public static HtmlWindow Window { get; } = new HtmlWindow();
    }

    public class HtmlWindow
    {
        public object Eval(string code)
        {
            // Unlike Silverlight, where Eval runs the script in the hosting page and returns its
            // result, this stub only writes the code to standard error and returns null.
            Console.Error.WriteLine(code);
            return null;
        }
    }
}

namespace System.Windows.Markup
{
    public static class XamlHelper
    {
        // Sets a property by name (the content where name is null), or adds to it where it is a list.
        public static void Set(object target, string name, object value)
        {
            Type type = target.GetType();
            PropertyInfo property = type.GetProperty(name ?? (type.GetProperty("Children") != null ? "Children" : "Content"));
            IList list = property.GetValue(target) as IList;
            if (list != null)
            {
                list.Add(value);
            }
            else
            {
                property.SetValue(target, property.PropertyType.IsEnum ? Enum.Parse(property.PropertyType, (string)value) : value);
            }
        }
    }
}

namespace System.Windows
{
    public class DependencyObject
    {
        public List<DependencyObject> VisualChildren { get; } = new List<DependencyObject>();

        public IEnumerable<DependencyObject> Descendants()
        {
            return this.VisualChildren.SelectMany(child => new[] { child }.Concat(child.Descendants()));
        }
    }

    public class UIElement : DependencyObject
    {
        public event Input.MouseEventHandler MouseEnter;
        public event Input.MouseEventHandler MouseLeave;

        internal void RaiseMouse(bool enter)
        {
            (enter ? this.MouseEnter : this.MouseLeave)?.Invoke(this, new Input.MouseEventArgs());
        }
    }

    public class FrameworkElement : UIElement
    {
        public object DataContext { get; set; }

        public virtual void OnApplyTemplate()
        {
        }
    }

    public static class VisualStateManager
    {
        public static bool GoToState(Control control, string stateName, bool useTransitions)
        {
            // Silverlight looks the state up in the control's template and returns false when none
            // matches; this stub records any name, even an unknown one, and always returns true.
            control.State = stateName;
            return true;
        }
    }

    public class StartupEventArgs : EventArgs
    {
    }

    public delegate void StartupEventHandler(object sender, StartupEventArgs e);

    public class ApplicationUnhandledExceptionEventArgs : EventArgs
    {
        public Exception ExceptionObject { get; set; }
        public bool Handled { get; set; }
    }

    public class Application
    {
        public Application()
        {
            Application.Current = this;
        }

        public static Application Current { get; private set; }
        public UIElement RootVisual { get; set; }
        public event StartupEventHandler Startup;
        public event EventHandler Exit;
        public event EventHandler<ApplicationUnhandledExceptionEventArgs> UnhandledException;

        internal void Start()
        {
            this.Startup?.Invoke(this, new StartupEventArgs());
        }

        internal void Run(Action action)
        {
            try
            {
                action();
            }
            catch (Exception exception)
            {
                ApplicationUnhandledExceptionEventArgs args = new ApplicationUnhandledExceptionEventArgs { ExceptionObject = exception };
                this.UnhandledException?.Invoke(this, args);
                if (!args.Handled)
                {
                    throw;
                }
            }
            Deployment.Current.Dispatcher.Run();
        }
    }

    public class Dispatcher
    {
        private readonly Queue<Action> queue = new Queue<Action>();

        public void BeginInvoke(Action action)
        {
            // Silverlight runs the action later on the UI thread; here it only waits in the queue
            // until Application.Run drains it after the current action.
            this.queue.Enqueue(action);
        }

        internal void Run()
        {
            while (this.queue.Count > 0)
            {
                this.queue.Dequeue()();
            }
        }
    }

    public class Deployment
    {
        public static Deployment Current { get; } = new Deployment();
        public Dispatcher Dispatcher { get; } = new Dispatcher();
    }

    public static class Host
    {
        public static void Start(Application app)
        {
            app.Run(() =>
            {
                app.Start();
                foreach (FrameworkElement element in app.RootVisual.Descendants().OfType<FrameworkElement>().ToList())
                {
                    element.OnApplyTemplate();
                }
            });
        }

        public static void MouseEnter(UIElement element)
        {
            Application.Current.Run(() => element.RaiseMouse(true));
        }

        public static void MouseLeave(UIElement element)
        {
            Application.Current.Run(() => element.RaiseMouse(false));
        }

        public static void Run(Application app)
        {
            Host.Start(app);
            List<Control> controls = Host.Print(app);
            string line;
            while ((line = Console.ReadLine()) != null)
            {
                string[] words = line.Split(' ');
                Control control = controls[int.Parse(words[1])];
                app.Run(() => control.RaiseMouse(words[0] == "enter"));
                controls = Host.Print(app);
            }
        }

        private static List<Control> Print(Application app)
        {
            List<Control> controls = app.RootVisual.Descendants().OfType<Control>().ToList();
            for (int i = 0; i < controls.Count; i++)
            {
                Console.WriteLine(i + " " + controls[i].GetType().Name + " " + controls[i].State);
            }
            return controls;
        }
    }
}

namespace System.Windows.Controls
{
    public class Control : FrameworkElement
    {
        public string State { get; set; }
    }

    public class UserControl : Control
    {
        public UIElement Content
        {
            get { return this.VisualChildren.FirstOrDefault() as UIElement; }
            // Silverlight's setter replaces the content; this stub appends, so after a second
            // assignment the getter still returns the first element.
            set { this.VisualChildren.Add(value); }
        }
    }

    public class Grid : FrameworkElement
    {
        public List<DependencyObject> Children { get { return this.VisualChildren; } }

        public List<ColumnDefinition> ColumnDefinitions { get; } = new List<ColumnDefinition>();
    }

    public class ColumnDefinition
    {
    }
}
