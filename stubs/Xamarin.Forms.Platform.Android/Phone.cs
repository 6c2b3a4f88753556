// Stand-in for the Android device that the app runs on: its main-thread loop, its screen as
// numbered text lines, its dialogs, and the typed commands that a user gives it.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading;
using System.Threading.Tasks;
using Xamarin.Forms.Maps;

namespace Xamarin.Forms.Platform.Android
{
    public static class Phone
    {
        public static readonly MainLoop Loop = new MainLoop();

        /// <summary>
        /// The screen: every shown line goes here.
        /// </summary>
        public static TextWriter Screen = Console.Out;

        public static bool Quit;

        private static readonly List<Prompt> Prompts = new List<Prompt>();
        private static readonly List<(string Verb, Action<string> Act)> Actions = new List<(string, Action<string>)>();
        private static Application _app;
        private static Page _shown;

        public static Prompt OpenPrompt => Prompts.LastOrDefault();

        public static int OpenPromptCount => Prompts.Count;

        public static Page CurrentPage => Current(_app?.MainPage);

        public static void Line(string text)
        {
            Screen.WriteLine(text);
        }

        /// <summary>
        /// Opens a dialog with its lines and buttons; the task ends with the index of the button
        /// that the user chooses.
        /// </summary>
        public static Task<int> Ask(string[] lines, string[] buttons)
        {
            var prompt = new Prompt(lines, buttons);
            Prompts.Add(prompt);
            return prompt.Answered.Task;
        }

        public static void Start(Application application)
        {
            _app = application;
            _shown = null;
            Prompts.Clear();
            Loop.Reset();
            application.SendStart();
            Attach(application.MainPage);
            ShowPage();
            Loop.RunUntilIdle();
        }

        /// <summary>
        /// Runs queued work on the main thread until the app waits only on the user.
        /// </summary>
        public static void RunUntilIdle()
        {
            Loop.RunUntilIdle();
        }

        private static Page Current(Page page)
        {
            while (page is IPageContainer<Page> container && container.CurrentPage != null)
                page = container.CurrentPage;
            return page;
        }

        /// <summary>
        /// Only the navigation events of the MainPage given to Start are watched; a page set as
        /// MainPage later is not made to appear, as Android would when the main page changes.
        /// </summary>
        private static void Attach(Page page)
        {
            if (page is NavigationPage nav)
            {
                nav.Pushed += (s, e) => ShowPage();
                nav.Popped += (s, e) => ShowPage();
                nav.PoppedToRoot += (s, e) => ShowPage();
            }
        }

        /// <summary>
        /// As the device's renderers do: the page that goes off the screen disappears and the one
        /// that comes on appears.
        /// </summary>
        private static void ShowPage()
        {
            var page = CurrentPage;
            if (page == _shown)
                return;
            _shown?.SendDisappearing();
            _shown = page;
            if (page == null)
                return;
            page.IsPlatformEnabled = true;
            page.SendAppearing();
        }

        /// <summary>
        /// Reads commands until the input ends or says quit, showing the screen after each.
        /// </summary>
        public static void RunCommands(TextReader input)
        {
            Render();
            string line;
            while (!Quit && (line = input.ReadLine()) != null)
            {
                line = line.Trim();
                if (line.Length == 0 || line.StartsWith("#"))
                    continue;
                Line($"> {line}");
                if (line == "quit")
                    break;
                try
                {
                    Execute(line);
                }
                catch (Exception ex)
                {
                    Line($"[error] {ex.GetType().Name}: {ex.Message}");
                }
                try
                {
                    RunUntilIdle();
                }
                catch (Exception ex)
                {
                    // As on a phone, an exception that the app does not handle ends the app.
                    Line($"[the app has stopped] {ex.GetType().Name}: {ex.Message}");
                    return;
                }
                Render();
            }
        }

        public static void Execute(string command)
        {
            var m = Regex.Match(command, @"^(\w+)\s*(\d+)?\s*(.*)$");
            var verb = m.Groups[1].Value;
            var number = m.Groups[2].Success ? int.Parse(m.Groups[2].Value) : 0;
            var rest = m.Groups[3].Value;
            if (verb == "choose")
            {
                var prompt = OpenPrompt ?? throw new InvalidOperationException("no dialog is open");
                if (number < 1 || number > prompt.Buttons.Length)
                    throw new InvalidOperationException("no such answer");
                prompt.Answer(number - 1);
                return;
            }
            if (verb == "back" && OpenPrompt != null)
            {
                OpenPrompt.Dismiss();
                return;
            }
            if (OpenPrompt != null)
                throw new InvalidOperationException("a dialog is open: choose an answer or go back");
            if (verb == "back")
            {
                var nav = _app.MainPage as NavigationPage;
                if (nav == null || nav.Navigation.NavigationStack.Count < 2)
                    throw new InvalidOperationException("nothing to go back to");
                nav.PopAsync();
                return;
            }
            if (number < 1 || number > Actions.Count)
                throw new InvalidOperationException($"no element {number}");
            if (Actions[number - 1].Verb != verb)
                throw new InvalidOperationException($"element {number} takes: {Actions[number - 1].Verb}");
            Actions[number - 1].Act(rest);
        }

        public static void Render()
        {
            Actions.Clear();
            var page = CurrentPage;
            Line("------------------------------------------------------------");
            var depth = (_app?.MainPage as NavigationPage)?.Navigation.NavigationStack.Count ?? 1;
            Line($"== {page?.Title} ({page?.GetType().Name}, page {depth} of the stack)");
            foreach (var item in page?.ToolbarItems ?? new List<ToolbarItem>())
                Add($"[toolbar] {item.Text}", "tap", c => ((IMenuItemController)item).Activate());
            if (page is ContentPage cp)
                RenderView(cp.Content, "");
            var prompt = OpenPrompt;
            if (prompt != null)
            {
                Line("  ~~ dialog ~~");
                foreach (var l in prompt.Lines.Where(l => !string.IsNullOrEmpty(l)))
                    Line("  " + l);
                for (var i = 0; i < prompt.Buttons.Length; i++)
                    Line($"  choose {i + 1}: {prompt.Buttons[i]}");
            }
        }

        private static void Add(string text, string verb, Action<string> action)
        {
            Actions.Add((verb, action));
            Line($"[{Actions.Count}] {text}");
        }

        /// <summary>
        /// Views of kinds not matched in the switch, such as a Picker or an Editor, add nothing to
        /// the screen, where Android would draw them.
        /// </summary>
        private static void RenderView(View view, string indent)
        {
            if (view == null || !view.IsVisible)
                return;
            switch (view)
            {
                case Label label:
                    var text = label.FormattedText?.ToString() ?? label.Text;
                    var tap = Tap(label);
                    if (string.IsNullOrWhiteSpace(text) && tap == null)
                        return;
                    if (tap != null)
                        Add($"{indent}{(string.IsNullOrWhiteSpace(text) ? "(empty)" : Flat(text))} (tap)", "tap", c => tap.SendTapped(label));
                    else
                        Line($"    {indent}{Flat(text)}");
                    return;
                case Entry entry:
                    Add($"{indent}entry: {(entry.IsPassword ? new string('*', entry.Text?.Length ?? 0) : entry.Text)}",
                        "type", c => entry.Text = c);
                    return;
                case SearchBar search:
                    Add($"{indent}search [{search.Placeholder}]: {search.Text}",
                        "type", c => search.Text = c);
                    return;
                case Switch sw:
                    Add($"{indent}switch: {(sw.IsToggled ? "on" : "off")}", "toggle", c => sw.IsToggled = !sw.IsToggled);
                    return;
                case Button button:
                    Add($"{indent}button: {button.Text}", "tap", c => button.SendClicked());
                    return;
                case Image image:
                    var imageTap = Tap(image);
                    // Only a FileImageSource shows its file name; any other source shows nothing
                    // after "image:".
                    if (imageTap != null)
                        Add($"{indent}image: {(image.Source as FileImageSource)?.File} (tap)", "tap", c => imageTap.SendTapped(image));
                    else
                        Line($"    {indent}image: {(image.Source as FileImageSource)?.File}");
                    return;
                case ActivityIndicator busy:
                    if (busy.IsRunning)
                        Line($"    {indent}(busy...)");
                    return;
                case WebView web:
                    // HTML is not rendered: tags become line breaks, and a URL source shows only
                    // its URL, with nothing loaded.
                    var html = (web.Source as HtmlWebViewSource)?.Html ?? (web.Source as UrlWebViewSource)?.Url ?? "";
                    foreach (var l in Regex.Replace(html, "<[^>]+>", "\n").Split('\n').Select(l => l.Trim()).Where(l => l.Length > 0))
                        Line($"    {indent}{l}");
                    return;
                case Map map:
                    var c0 = map.VisibleRegion.Center;
                    Line($"    {indent}map ({map.MapType}) centred on {c0.Latitude:0.0000}, {c0.Longitude:0.0000}, radius {map.VisibleRegion.Radius.Miles:0.#} mi");
                    foreach (var pin in map.Pins)
                        Line($"    {indent}  pin: {pin.Label} - {pin.Address} at {pin.Position.Latitude:0.0000}, {pin.Position.Longitude:0.0000}");
                    return;
                case ListView list:
                    RenderList(list, indent);
                    return;
                case TableView table:
                    foreach (var section in table.Root)
                    {
                        Line($"    {indent}{section.Title}");
                        // Only switch cells are listed; other cells of a section are left out,
                        // unlike Android's table, which shows every cell.
                        foreach (var cell in section)
                            if (cell is SwitchCell sc)
                                Add($"{indent}  {sc.Text}: {(sc.On ? "on" : "off")}", "toggle", c => sc.On = !sc.On);
                    }
                    return;
                case ScrollView scroll:
                    RenderView(scroll.Content, indent);
                    return;
                case ContentView content:
                    RenderView(content.Content, indent);
                    return;
                case Layout<View> layout:
                    foreach (var child in layout.Children.ToList())
                        RenderView(child, indent);
                    return;
            }
        }

        private static void RenderList(ListView list, string indent)
        {
            var items = ((ITemplatedItemsView<Cell>)list).TemplatedItems;
            if (list.IsGroupingEnabled)
            {
                for (var g = 0; g < items.Count; g++)
                {
                    var group = items.GetGroup(g);
                    Line($"    {indent}-- {CellText(group.HeaderContent)} --");
                    for (var i = 0; i < group.Count; i++)
                    {
                        int gi = g, ii = i;
                        var cell = group[i];
                        Add($"{indent}  {CellText(cell)}", "tap", c => list.NotifyRowTapped(gi, ii, cell));
                    }
                }
                return;
            }
            for (var i = 0; i < items.Count; i++)
            {
                var ii = i;
                var cell = items[i];
                Add($"{indent}{CellText(cell)}", "tap", c => list.NotifyRowTapped(ii, cell));
            }
        }

        /// <summary>
        /// A text cell gives only its Text, without Detail, and a view cell only the text of its
        /// visible labels; other cell kinds give an empty line.
        /// </summary>
        private static string CellText(Cell cell)
        {
            var parts = new List<string>();
            void Collect(View v)
            {
                if (v == null || !v.IsVisible)
                    return;
                if (v is Label l && !string.IsNullOrWhiteSpace(l.Text))
                    parts.Add(Flat(l.Text));
                else if (v is Layout<View> layout)
                    foreach (var child in layout.Children)
                        Collect(child);
                else if (v is ContentView cv)
                    Collect(cv.Content);
            }
            if (cell is ViewCell vc)
                Collect(vc.View);
            else if (cell is TextCell tc)
                parts.Add(tc.Text);
            return string.Join(" | ", parts);
        }

        private static TapGestureRecognizer Tap(View view)
        {
            return view.GestureRecognizers.OfType<TapGestureRecognizer>().FirstOrDefault();
        }

        private static string Flat(string text)
        {
            return Regex.Replace(text.Trim(), @"\s*\r?\n\s*", " / ");
        }


        public class Prompt
        {
            public Prompt(string[] lines, string[] buttons)
            {
                Lines = lines;
                Buttons = buttons;
            }

            public string[] Lines { get; }
            public string[] Buttons { get; }
            public TaskCompletionSource<int> Answered { get; } = new TaskCompletionSource<int>();

            /// <summary>
            /// The user taps the button with this text.
            /// </summary>
            public void Choose(string button)
            {
                Answer(Array.IndexOf(Buttons, button));
            }

            /// <summary>
            /// The back button or a tap outside: the dialog closes with no button, index -1.
            /// </summary>
            public void Dismiss()
            {
                Answer(-1);
            }

            internal void Answer(int index)
            {
                Prompts.Remove(this);
                Answered.SetResult(index);
            }
        }
    }

    /// <summary>
    /// The device's main thread: work posted to it runs in order on the thread that attached it.
    /// Async void handlers count as outstanding work until they end.
    /// </summary>
    public class MainLoop : SynchronizationContext
    {
        private readonly BlockingCollection<(SendOrPostCallback, object)> _queue = new BlockingCollection<(SendOrPostCallback, object)>();
        private int _outstanding;
        private Thread _thread;

        public bool IsMainThread => Thread.CurrentThread == _thread;

        /// <summary>
        /// A new start: work left over from an earlier one is dropped.
        /// </summary>
        public void Reset()
        {
            while (_queue.TryTake(out _))
            {
            }
            _outstanding = 0;
        }

        public void Attach()
        {
            _thread = Thread.CurrentThread;
            SetSynchronizationContext(this);
        }

        /// <summary>
        /// Work waits in the queue until RunUntilIdle runs it; Android's main looper runs posted
        /// work without being driven.
        /// </summary>
        public override void Post(SendOrPostCallback d, object state)
        {
            _queue.Add((d, state));
        }

        /// <summary>
        /// From another thread this waits until RunUntilIdle takes the work, so it returns only
        /// while the loop is being run.
        /// </summary>
        public override void Send(SendOrPostCallback d, object state)
        {
            if (IsMainThread)
            {
                d(state);
                return;
            }
            using (var done = new ManualResetEventSlim())
            {
                Post(s => { d(s); done.Set(); }, state);
                done.Wait();
            }
        }

        public override void OperationStarted()
        {
            Interlocked.Increment(ref _outstanding);
        }

        public override void OperationCompleted()
        {
            Interlocked.Decrement(ref _outstanding);
        }

        public override SynchronizationContext CreateCopy()
        {
            return this;
        }

        /// <summary>
        /// Runs posted work until the queue is empty and no more work is outstanding than the
        /// dialogs that wait for the user.
        /// </summary>
        public void RunUntilIdle()
        {
            // Whichever thread runs the loop becomes the main thread here, unlike Android, whose
            // main thread is fixed; after 60 seconds it returns even with work outstanding.
            Attach();
            var deadline = DateTime.UtcNow.AddSeconds(60);
            while (true)
            {
                if (_queue.TryTake(out var work, _queue.Count == 0 && Volatile.Read(ref _outstanding) <= Phone.OpenPromptCount ? 0 : 50))
                {
                    work.Item1(work.Item2);
                    continue;
                }
                if (Volatile.Read(ref _outstanding) <= Phone.OpenPromptCount || DateTime.UtcNow > deadline)
                    return;
            }
        }
    }
}
