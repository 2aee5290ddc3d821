// Stand-in only: the phone that runs the app. Starts the launcher activity on its main thread and
// hands standard input to the user's commands; screens go to standard output, the app's own console
// output to standard error.
using System;
using System.Linq;
using System.Reflection;
using Android.App;

namespace DeviceStub
{
    static class Program
    {
        static void Main()
        {
            var screenOut = Console.Out;
            Console.SetOut(Console.Error);
            var main = new MainThread();
            var screen = new Screen();
            Phone.MainThread = main;
            Phone.PageShown += page => screen.Root = page;
            Phone.UriOpened += uri => screen.Opened.Enqueue(uri);
            Phone.AppClosed += () => screen.Closed = true;
            var launcher = Assembly.Load("LanlaRa.Android").GetTypes()
                .First(t => t.GetCustomAttribute<ActivityAttribute>()?.MainLauncher == true);
            main.Post(_ => Phone.Launch(launcher), null);
            new Commands(main, screen, screenOut).Run(Console.In);
        }
    }
}
