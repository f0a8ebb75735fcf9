using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Obsalin.Tests
{
    /// <summary>One thread with a message loop for all the tests' windows; each test's windows are closed after it.</summary>
    public static class Ui
    {
        /// <summary>
        /// The static initializer starts the UI thread once for the whole test run.
        /// </summary>
        private static readonly Control Marshal = Start();

        private static Control Start()
        {
            // With this set, touching a control from another thread throws, which makes such a
            // test fail.
            Control.CheckForIllegalCrossThreadCalls = true;
            Control marshal = null;
            var ready = new ManualResetEventSlim();
            var thread = new Thread(() =>
            {
                // The control and its handle belong to the UI thread, so BeginInvoke on it runs
                // work there.
                marshal = new Control();
                marshal.CreateControl();
                ready.Set();
                // This loop has no main form and runs until the process exits; IsBackground keeps
                // it from holding the process open.
                Application.Run();
            }) { IsBackground = true };
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
            // This wait ensures the handle exists before any BeginInvoke is made.
            ready.Wait();
            return marshal;
        }

        public static Task Run(Func<Task> body)
        {
            var done = new TaskCompletionSource<bool>();
            // Awaits inside the test resume on the UI thread, and failures reach the returned task
            // instead of the message loop.
            Marshal.BeginInvoke(new Action(async () =>
            {
                try
                {
                    await body();
                    done.SetResult(true);
                }
                catch (Exception ex)
                {
                    done.SetException(ex);
                }
                finally
                {
                    // The list is copied because closing a form changes OpenForms. Every window is
                    // closed so the next test starts clean.
                    foreach (var form in Application.OpenForms.Cast<Form>().ToList())
                        form.Close();
                }
            }));
            return done.Task;
        }

        public static async Task Until(Func<bool> done)
        {
            // This polls for at most 200 × 50 ms, about 10 s, and then fails on the final check.
            for (var i = 0; i < 200 && !done(); i++)
                await Task.Delay(50);
            Assert.True(done());
        }

        /// <summary>Acts on the next dialog of type T once it shows.</summary>
        public static void WhenShown<T>(Action<T> act) where T : Form
        {
            // A Forms timer ticks on the UI thread, including while a modal dialog runs its own
            // loop.
            var timer = new System.Windows.Forms.Timer { Interval = 50 };
            timer.Tick += (s, e) =>
            {
                // Only a visible form is acted on, so a dialog that is still being built is
                // skipped.
                var form = Application.OpenForms.OfType<T>().FirstOrDefault(f => f.Visible);
                if (form == null)
                    return;
                // The timer is disposed before acting, so the action runs once even if it pumps
                // messages.
                timer.Dispose();
                act(form);
            };
            timer.Start();
        }

        /// <summary>
        /// The field name must match exactly. Otherwise GetField returns null and the GetValue call
        /// throws.
        /// </summary>
        public static T Field<T>(object owner, string name)
            => (T)owner.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(owner);
    }

    public class Menu
    {
        public readonly System.Collections.Generic.List<string> Counts = new System.Collections.Generic.List<string>();

        public void ShellFiles(Account account, string count) => Counts.Add(count);
    }

    /// <summary>A fresh data folder with a saved session (zero intervals unless changed) and a site of two list pages.</summary>
    public class Tool
    {
        public static readonly Account Account = new Account { Id = 7, Code = "T", IsOwner = true };
        /// <summary>
        /// Creating a Tool points App.PathData at a new temp folder. The trailing separator matters
        /// because page paths are appended directly.
        /// </summary>
        public readonly string Site = App.PathData = Path.Combine(Path.GetTempPath(), "clickin-" + Guid.NewGuid().ToString("N")) + Path.DirectorySeparatorChar;
        public readonly Menu Menu = new Menu();
        public AppPlugin Plugin;

        public Tool(Action<AppSettings> settings = null)
        {
            Environment.SetEnvironmentVariable("CLICKIN_SITE", Site);
            // This clears a prompt answer left over from an earlier test.
            Sunny.UI.UIFormExtensions.TestAnswer = null;
            Page("id/resume-search/it", Card("Ani") + Card("Budi") + "<a class='next-page' href='/id/resume-search/it-2'>Next</a>");
            Page("id/resume-search/it-2", Card("Citra") + Card("Dewi"));
            Page("id/resume-search/sales", "<p>No resume</p>");
            Person("Ani", "0812111");
            Person("Budi", "0857222");
            Person("Citra", "");
            Person("Dewi", "0813444");
            // Zero intervals keep runs from waiting between requests.
            var cfg = new AppSettings { IntervalListMax = 0, IntervalListMin = 0, IntervalNextPageMin = 0, IntervalNextPageMax = 0, IntervalDetailMin = 0, IntervalDetailMax = 0 };
            settings?.Invoke(cfg);
            new AppSession("CK", "ClickIn", cfg).SaveAsync(Account, 1256, "ClickIn");
        }

        public FrmClickIn Form => Plugin.FrmPlugin;
        public AppSession Session => Get<AppSession>("Session");
        public AxScrape Result => Get<AxScrape>("Result");
        public System.Collections.Generic.IEnumerable<string> Names => Result.Datas.Select(l => l.Name);

        public T Get<T>(string name) => Ui.Field<T>(Form, name);

        public void Click(string button) => Get<Button>(button).PerformClick();

        /// <summary>
        /// Each Open builds a new plugin over the same folder, so it sees what earlier opens saved.
        /// </summary>
        public Tool Open()
        {
            Plugin = new AppPlugin(Account, Menu);
            Plugin.PluginForm().Show();
            return this;
        }

        public async Task Run()
        {
            await Plugin.Start();
            await Ui.Until(() => !Session.IsProcessing);
        }

        public bool Logged(string message) => Get<AxLog>("Log").Datas.Any(l => l.Message == message);

        private static string Card(string name)
            => $"<div class='resume-card'><a class='resume-name' href='/id/profile/{name}'>{name}</a><span class='resume-location'>Jakarta</span></div>";

        public void Person(string name, string phone)
            => Page("id/profile/" + name, $"<h1 class='profile-name'>{name}</h1><span class='profile-phone'>{phone}</span><span class='profile-email'>{name}@example.com</span>");

        private void Page(string path, string body)
        {
            Directory.CreateDirectory(Path.GetDirectoryName(Site + path));
            File.WriteAllText(Site + path, $"<html><body>{body}</body></html>");
        }
    }
}
