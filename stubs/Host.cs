// Stand-ins for the host program that loads the plug-in, which can't be had here: its plug-in interface, the account,
// the tool windows, texts, paths and code table, the categories (from categories.json beside this assembly), helpers
// and records. Plain: what lets the plug-in run.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using Newtonsoft.Json;
using Sunny.UI;

namespace Obsalin
{
    public interface IPlugin2
    {
        string Name();
        FrmTemplate PluginForm();
        Task Start();
        void Stop();
        void ResetCount();
    }

    public class Account
    {
        public int Id { get; set; }
        public string Code { get; set; }
        public bool IsOwner { get; set; }
    }

    /// <summary>The host's window that holds a tool's form; it closes with it.</summary>
    public class FrmTemplate : Form
    {
        public FrmTemplate(Account account, object frmMenu, Form tool)
        {
            Text = $"{account.Code} {account.Id}";
            ClientSize = new Size(1100, 680);
            tool.TopLevel = false;
            tool.FormBorderStyle = FormBorderStyle.None;
            tool.Dock = DockStyle.Fill;
            Controls.Add(tool);
            Load += (s, e) => tool.Show();
            tool.FormClosed += (s, e) => Close();
        }
    }

    /// <summary>The base of the host's tool windows: the header, the cached filters and sessions, the flags.</summary>
    public class FrmWithCallBack : Form
    {
        protected readonly Label LblPageJudul = new Label { Text = "{0}", Dock = DockStyle.Top, Height = 30, Font = new Font(FontFamily.GenericSansSerif, 14, FontStyle.Bold) };
        protected readonly Label LblNamaTool = new Label { Text = "{0}", Dock = DockStyle.Top };
        protected bool IsChromeMenu, IsConfigured, IsConfigure_ReSearch, IsConfigure_Search, IsConfigureOK, IsConfigureService;
        public List<JSWhere> JSWhereList = new List<JSWhere>();
        public List<SessionResult> DataSessions = new List<SessionResult>();

        public bool AutoSetFormSizeWithDesignedSize { get; set; }

        public FrmWithCallBack()
        {
            Controls.Add(LblNamaTool);
            Controls.Add(LblPageJudul);
        }
    }

    public static class Source
    {
        public static string ConfigBunga = "";

        public static bool GetFlag(bool flag) => flag;
    }

    /// <summary>The host's texts.</summary>
    public class CT
    {
        public string Start { get; set; } = "Start";
        public string Stop { get; set; } = "Stop";
        public string StopByUser { get; set; } = "Stopped by the user";
        public string ReadyToStart { get; set; } = "Ready to start";
        public string NoResultStop { get; set; } = "No result: stopped";
        public string SessionNotCompleted { get; set; } = "The last run did not end. Continue it?";
    }

    public static class App
    {
        private static readonly Dictionary<string, string> Codes = new Dictionary<string, string>();

        /// <summary>The host's data folder: sessions, lists, exports and the chosen category are kept under it.</summary>
        public static string PathData = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "Obsalin") + Path.DirectorySeparatorChar;

        public static string PathSessions => PathData + "Sessions" + Path.DirectorySeparatorChar;

        public static string PathExports => PathData + "Exports" + Path.DirectorySeparatorChar;

        /// <summary>Puts a value under a tool's name into the code table.</summary>
        public static void IsiListKode(int toolId, int group, string name, string value) => Codes[$"{toolId}|{name}"] = value;

        /// <summary>The value under a tool's name in the code table, else null.</summary>
        public static string ProsesCode(int toolId, string name) => Codes.TryGetValue($"{toolId}|{name}", out var value) ? value : null;
    }

    public static class Helper
    {
        public static string TanggalUntukFilename => DateTime.Now.ToString("yyyyMMdd_HHmmss");
    }

    public static class StringHelper
    {
        public const string SeparatorStar = "******************************";

        public static bool IsNumber(string text) => int.TryParse(text, out _);
    }

    public sealed class WaitCursor : IDisposable
    {
        private readonly Control control;

        private WaitCursor(Control control)
        {
            this.control = control;
            To(control, c => c.UseWaitCursor = true);
        }

        public static WaitCursor For(Control control) => new WaitCursor(control);

        public void Dispose() => To(control, c => c.UseWaitCursor = false);

        /// <summary>Runs the action on the control's thread after what that thread does now; at once while it has no window.</summary>
        public static void To<T>(T control, Action<T> action) where T : Control
        {
            if (control.IsHandleCreated && !control.IsDisposed)
                control.BeginInvoke(action, control);
            else
                action(control);
        }
    }

    /// <summary>The host's message box that never blocks its caller: the message shows in a window of its own.</summary>
    public static class TaskMessageBox
    {
        public static void Show(string title, string message, MessageBoxIcon icon = MessageBoxIcon.None)
        {
            var box = new Form { Text = title, ClientSize = new Size(360, 140), StartPosition = FormStartPosition.CenterScreen, ShowInTaskbar = false };
            box.Controls.Add(new Label { Text = message, Dock = DockStyle.Fill, Padding = new Padding(12) });
            box.Show();
        }
    }

    public class ItemData
    {
        public string Text { get; set; }
        public object Value { get; set; }
        public object Tag { get; set; }
    }

    public static class Extensions
    {
        public static bool IsNullOrEmpty(this string value) => string.IsNullOrEmpty(value);

        /// <summary>Fills the combo with an ItemData an item: its text, its value and the item itself as Tag.</summary>
        public static void SetDataSource<T>(this ComboBox combo, IEnumerable<T> items, Func<T, string> text, Func<T, object> value)
        {
            combo.DisplayMember = nameof(ItemData.Text);
            combo.ValueMember = nameof(ItemData.Value);
            combo.DataSource = items.Select(i => new ItemData { Text = text(i), Value = value(i), Tag = i }).ToList();
        }

        public static T GetSelectedItem<T>(this ComboBox combo) => (T)combo.SelectedItem;
    }

    public class RandomGenerator
    {
        private static readonly Random Random = new Random();

        /// <summary>A whole number from min to max, both included.</summary>
        public int RandomNumber(int min, int max) => Random.Next(min, max + 1);
    }

    public class CategoryItem
    {
        public string Id { get; set; }
        public string Name { get; set; }
    }

    public static class GetCategory
    {
        private static List<CategoryItem> items = new List<CategoryItem>();

        /// <summary>The chosen category's Id.</summary>
        public static string Category;

        private static string ChoiceFile(Account account) => $"{App.PathData}category{account.Code}{account.Id}.txt";

        public static Task LoadForToolAsync(Account account, int parentId)
        {
            items = JsonConvert.DeserializeObject<List<CategoryItem>>(File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "categories.json")));
            Category = File.Exists(ChoiceFile(account)) ? File.ReadAllText(ChoiceFile(account)) : null;
            return Task.CompletedTask;
        }

        /// <summary>The categories, the chosen one first.</summary>
        public static List<CategoryItem> GetListInOrderInBox(Account account) => items.OrderBy(c => c.Id != Category).ToList();

        public static Task SaveAsync(Account account)
        {
            Directory.CreateDirectory(App.PathData);
            File.WriteAllText(ChoiceFile(account), Category);
            return Task.CompletedTask;
        }
    }

    /// <summary>The host's dialog of a tool's other options: a plain stand-in that names the tool.</summary>
    public class FrmOtherSettings : UIEditForm
    {
        public static Task TryShow(string toolName)
        {
            using (var form = new FrmOtherSettings { Text = "Other options: " + toolName })
                form.ShowDialog();
            return Task.CompletedTask;
        }
    }

    public class Lead
    {
        public string Name { get; set; }
        public string Phone { get; set; }
        public string Email { get; set; }
        public string Location { get; set; }
        public string Url { get; set; }
    }

    public class Log
    {
        public DateTime Time { get; set; } = DateTime.Now;
        public string Tag { get; set; }
        public string Message { get; set; }
        public bool Important { get; set; }
    }

    public class JSWhere
    {
    }

    public class SessionResult
    {
    }
}
