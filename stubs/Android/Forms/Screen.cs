// Stand-in for the Xamarin.Forms Android renderers: a text view of what is on screen. After the
// start and after each command it prints the page on top (popup over modal over navigation over
// tab) with one line per visible view that shows something, the open dialogs, the toasts and the
// notifications, and numbers each thing a person can act on. Commands, one a line: tap N,
// type N text, back, refresh, push FILE, quit. Acting goes through the Forms controls as a touch
// does.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using Android.App;
using Android.OS;
using Xamarin.Forms.Internals;

namespace Xamarin.Forms.Platform.Android
{
    public static partial class Screen
    {
        private static readonly object outputGate = new object();
        private static readonly List<FormsAppCompatActivity> activities = new List<FormsAppCompatActivity>();
        private static readonly List<Dialog> dialogs = new List<Dialog>();
        private static readonly List<(string Text, DateTime Until)> toasts = new List<(string, DateTime)>();
        private static List<Line> shown = new List<Line>();
        private static string lastPrinted;
        private static bool printedSinceCommand;
        private static bool subscribed;
        private static List<Page> chain = new List<Page>();
        private static TextWriter output = Console.Out;

        /// <summary>The handler of `push FILE` lines (the launcher delivers the file as a Firebase message).</summary>
        public static Action<string> Push { get; set; }

        /// <summary>A dialog on top of the pages: an alert, an action sheet, a prompt or a picker's list.</summary>
        public sealed class Dialog
        {
            public string Title { get; set; }

            public string Message { get; set; }

            public List<(string Label, Action Choose)> Choices { get; } = new List<(string, Action)>();

            /// <summary>What back does (and a tap outside): the dialog's cancel.</summary>
            public Action Cancel { get; set; }

            /// <summary>Set for a dialog with a text field; its text is in Input.</summary>
            public bool HasInput { get; set; }

            public string Input { get; set; }

            public string InputHint { get; set; }
        }

        internal static void Attach(FormsAppCompatActivity activity)
        {
            lock (activities)
            {
                if (activities.Count == 0)
                {
                    if (!subscribed)
                    {
                        Subscribe();
                        subscribed = true;
                    }
                    Looper.MainLooper.AfterWork += KeepPagesInStep;
                }
                activities.Add(activity);
            }
        }

        internal static void Detach(FormsAppCompatActivity activity)
        {
            lock (activities)
            {
                if (activities.Remove(activity) && activities.Count == 0)
                {
                    // With no activity left, no page is on screen.
                    Looper.MainLooper.AfterWork -= KeepPagesInStep;
                    chain = new List<Page>();
                }
            }
        }

        /// <summary>Shows a dialog over the pages until one of its choices (or back) closes it.</summary>
        public static void ShowDialog(Dialog dialog)
        {
            lock (dialogs)
            {
                dialogs.Add(dialog);
            }
        }

        public static void CloseDialog(Dialog dialog)
        {
            lock (dialogs)
            {
                dialogs.Remove(dialog);
            }
        }

        public static void ShowToast(string text, TimeSpan duration)
        {
            lock (toasts)
            {
                toasts.Add((text, DateTime.UtcNow + duration));
            }
        }

        private static Application CurrentApp => (ActivityHost.Top as FormsAppCompatActivity)?.FormsApplication;

        private static void Subscribe()
        {
            var subscriber = new object();
            MessagingCenter.Subscribe<Page, AlertArguments>(subscriber, Page.AlertSignalName, (page, args) =>
            {
                var dialog = new Dialog { Title = args.Title, Message = args.Message };
                dialog.Cancel = () => Close(dialog, () => args.SetResult(false));
                if (args.Cancel != null)
                {
                    dialog.Choices.Add((args.Cancel, dialog.Cancel));
                }
                if (args.Accept != null)
                {
                    dialog.Choices.Add((args.Accept, () => Close(dialog, () => args.SetResult(true))));
                }
                ShowDialog(dialog);
            });
            MessagingCenter.Subscribe<Page, ActionSheetArguments>(subscriber, Page.ActionSheetSignalName, (page, args) =>
            {
                var dialog = new Dialog { Title = args.Title };
                dialog.Cancel = () => Close(dialog, () => args.SetResult(args.Cancel));
                if (args.Destruction != null)
                {
                    dialog.Choices.Add((args.Destruction, () => Close(dialog, () => args.SetResult(args.Destruction))));
                }
                foreach (var button in args.Buttons ?? Enumerable.Empty<string>())
                {
                    dialog.Choices.Add((button, () => Close(dialog, () => args.SetResult(button))));
                }
                if (args.Cancel != null)
                {
                    dialog.Choices.Add((args.Cancel, dialog.Cancel));
                }
                ShowDialog(dialog);
            });
            MessagingCenter.Subscribe<Page, PromptArguments>(subscriber, Page.PromptSignalName, (page, args) =>
            {
                var dialog = new Dialog { Title = args.Title, Message = args.Message, HasInput = true, Input = args.InitialValue ?? string.Empty, InputHint = args.Placeholder };
                dialog.Cancel = () => Close(dialog, () => args.SetResult(null));
                dialog.Choices.Add((args.Cancel, dialog.Cancel));
                dialog.Choices.Add((args.Accept, () => Close(dialog, () => args.SetResult(dialog.Input))));
                ShowDialog(dialog);
            });
        }

        private static void Close(Dialog dialog, Action answer)
        {
            CloseDialog(dialog);
            answer();
        }

        /// <summary>Back as the device's back button gives it to Forms: a dialog closes first, then modals and pages.</summary>
        internal static bool SendBackButtonPressed(FormsAppCompatActivity activity)
        {
            Dialog top;
            lock (dialogs)
            {
                top = dialogs.LastOrDefault();
            }
            if (top != null)
            {
                top.Cancel?.Invoke();
                return true;
            }
            var app = activity.FormsApplication;
            if (app == null)
            {
                return false;
            }
            var modals = app.NavigationProxy.ModalStack;
            if (modals.Count > 0)
            {
                var modal = modals[modals.Count - 1];
                if (!modal.SendBackButtonPressed())
                {
                    app.MainPage.Navigation.PopModalAsync();
                }
                return true;
            }
            return app.MainPage?.SendBackButtonPressed() ?? false;
        }

        /// <summary>
        /// Sends Appearing and Disappearing as pages come to the top and leave it, enables the
        /// visible tree for layout and lays the top page out on the phone's screen.
        /// </summary>
        private static void KeepPagesInStep()
        {
            if (TopPopup() is Page popup && !popup.IsPlatformEnabled)
            {
                EnablePlatform(popup);
            }
            var app = CurrentApp;
            var now = app == null ? new List<Page>() : PageChain(app).ToList();
            if (now.SequenceEqual(chain))
            {
                return;
            }
            var before = chain;
            chain = now;
            foreach (var page in Enumerable.Reverse(before).Where(p => !now.Contains(p)))
            {
                page.SendDisappearing();
            }
            if (now.Count > 0)
            {
                EnablePlatform(now[0]);
                now[0].Layout(new Rectangle(0, 0, Device.Info.ScaledScreenSize.Width, Device.Info.ScaledScreenSize.Height));
            }
            foreach (var page in now.Where(p => !before.Contains(p)))
            {
                page.SendAppearing();
            }
        }

        /// <summary>The pages under the popups, outermost first: the top modal, else the main page, down to the shown page.</summary>
        private static IEnumerable<Page> PageChain(Application app)
        {
            var modals = app.NavigationProxy.ModalStack;
            var page = modals.Count > 0 ? modals[modals.Count - 1] : app.MainPage;
            while (page != null)
            {
                yield return page;
                page = page switch
                {
                    FlyoutPage flyout => flyout.IsPresented ? flyout.Flyout : flyout.Detail,
                    IPageContainer<Page> container => container.CurrentPage,
                    _ => null,
                };
            }
        }

        private static void EnablePlatform(Element element)
        {
            if (element is VisualElement visual && !visual.IsPlatformEnabled)
            {
                visual.IsPlatformEnabled = true;
            }
            foreach (var child in ((IElementController)element).LogicalChildren.ToList())
            {
                EnablePlatform(child);
            }
        }

        /// <summary>
        /// The launcher's part: prints the screen once the app has settled, then runs commands from
        /// input until quit, the end of input, or the last activity finishing.
        /// </summary>
        public static void Run(TextReader input, TextWriter writer)
        {
            output = writer;
            var finished = new ManualResetEventSlim();
            ActivityHost.TopChanged += top =>
            {
                if (top == null)
                {
                    finished.Set();
                }
            };
            var watcher = new Thread(() =>
            {
                while (!finished.IsSet)
                {
                    Thread.Sleep(500);
                    Looper.MainLooper.WaitIdle(TimeSpan.FromMilliseconds(300), TimeSpan.FromSeconds(2));
                    Print(force: false);
                }
            }) { IsBackground = true };
            Settle();
            Print(force: true);
            watcher.Start();

            string command;
            while (!finished.IsSet && (command = input.ReadLine()) != null)
            {
                command = command.Trim();
                if (command.Length == 0)
                {
                    continue;
                }
                if (command == "quit")
                {
                    break;
                }
                printedSinceCommand = false;
                try
                {
                    Execute(command);
                }
                catch (Exception e)
                {
                    Write($"! {e.Message}");
                }
                if (finished.IsSet)
                {
                    break;
                }
                Settle();
                Print(force: !printedSinceCommand);
            }
            finished.Set();
        }

        private static void Settle() => Looper.MainLooper.WaitIdle(TimeSpan.FromMilliseconds(400), TimeSpan.FromSeconds(20));

        private static void Execute(string command)
        {
            var parts = command.Split(' ', 3, StringSplitOptions.RemoveEmptyEntries);
            switch (parts[0])
            {
                case "tap" when parts.Length >= 2:
                    Numbered(parts[1], out var tapLine);
                    if (tapLine.Tap == null)
                    {
                        throw new InvalidOperationException($"{parts[1]} cannot be tapped");
                    }
                    Looper.MainLooper.Run(tapLine.Tap);
                    break;
                case "type" when parts.Length >= 2:
                    Numbered(parts[1], out var typeLine);
                    if (typeLine.Type == null)
                    {
                        throw new InvalidOperationException($"{parts[1]} takes no text");
                    }
                    var text = parts.Length > 2 ? parts[2] : string.Empty;
                    Looper.MainLooper.Run(() => typeLine.Type(text));
                    break;
                case "back":
                    Looper.MainLooper.Run(() => ActivityHost.Top?.OnBackPressed());
                    break;
                case "refresh":
                    Looper.MainLooper.Run(Refresh);
                    break;
                case "push" when parts.Length >= 2:
                    var file = command.Substring(command.IndexOf(' ') + 1).Trim();
                    (Push ?? throw new InvalidOperationException("push is not set up"))(File.ReadAllText(file));
                    break;
                default:
                    throw new InvalidOperationException("commands: tap N, type N text, back, refresh, push FILE, quit");
            }
        }

        private static void Numbered(string number, out Line line)
        {
            line = int.TryParse(number, out var n) ? shown.FirstOrDefault(l => l.Number == n) : null;
            if (line == null)
            {
                throw new InvalidOperationException($"no [{number}] on the screen");
            }
        }

        private static void Print(bool force)
        {
            lock (outputGate)
            {
                List<Line> lines = null;
                try
                {
                    Looper.MainLooper.Run(() => lines = Render());
                }
                catch (Exception e)
                {
                    output.WriteLine($"! the screen could not be drawn: {e}");
                    return;
                }
                var text = string.Join(Environment.NewLine, lines.Select(l => l.ToString()));
                if (!force && text == lastPrinted)
                {
                    return;
                }
                shown = lines;
                lastPrinted = text;
                printedSinceCommand = true;
                output.WriteLine(text);
                output.WriteLine();
                output.Flush();
            }
        }

        private static void Write(string text)
        {
            lock (outputGate)
            {
                output.WriteLine(text);
                output.Flush();
            }
        }

        /// <summary>One line of the screen: its text, at a depth, with what a tap and typing do.</summary>
        internal sealed class Line
        {
            public int Depth { get; set; }

            public string Text { get; set; }

            public Action Tap { get; set; }

            public Action<string> Type { get; set; }

            public int Number { get; set; }

            /// <summary>Numbered after every other line, so adding it moves no other number.</summary>
            public bool NumberedLast { get; set; }

            public override string ToString() => new string(' ', Depth * 2) + (Number > 0 ? $"[{Number}] " : string.Empty) + Text;
        }
    }
}
