/*
 * A tool window that embeds a WebView2 browser, collects leads from a start page into an
 * AppSession and saves them to a list the user picks. SetupForm loads the stored session for the
 * account and tool, fills the category and list pickers, builds the browser and opens the start
 * page for the saved category. The browser's initiated event then runs InitFilterUrlAll and
 * initializes the driver. A run starts from the process button: it resets the session's results
 * and counters, reopens the start page and calls ProcessList. Stopping disposes the driver and
 * browser and pushes results not yet saved. Session, Result and Log are shared by all handlers,
 * and SaveToMyObsaLin treats the session's insert, update and ignore counts as the number of
 * results already saved.
 */
using AngleSharp.Html.Parser;
using Microsoft.Web.WebView2.Core;
using Sunny.UI;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using System.Threading.Tasks;
using System.Timers;
using System.Windows.Forms;
using Z.ExtensionMethods;
using WebView2.DevTools.Dom;

namespace Obsalin
{
    [ClassInterface(ClassInterfaceType.AutoDual)]
    [ComVisible(true)]
    public partial class FrmClickIn : FrmWithCallBack
    {
        /// <summary>
        /// Set by SetupForm from the constructor argument; every load and save of the session, the
        /// categories and the lists is keyed on it.
        /// </summary>
        public Account Account;
        public object FrmMenu;
        /// <summary>
        /// ToolId and ToolName, together with Account, key the stored AppSession, both when
        /// SetupForm loads it and whenever it is saved.
        /// </summary>
        public int ToolId = 1256;
        public string ToolName = "ClickIn";
        public string ToolCode = "CK";
        /// <summary>
        /// Start page prefix; SetupBrowser and OpenUrlUtama append the chosen category's Id to it.
        /// </summary>
        public string UrlUtama = "https://www.jobstreet.co.id/id/resume-search/";
        /// <summary>
        /// Only ResetCount writes this in the code here, setting it back to zero.
        /// </summary>
        public int CountNewMessage = 0;
        public bool IsDevelopment = false;
        private AxLog Log;
        private AxScrape Result;
        private AxBrowser Browser;
        private AppSession Session;
        private WebView2DevToolsContext Driver;
        /// <summary>
        /// Records whether the loaded session was still marked as processing, which happens when
        /// FormClosing saved a run that was cut off.
        /// </summary>
        private bool IsLastSessionNotCompleted = false;
        private DateTime LastUpdateSession = DateTime.Now;
        private List<string> LstStr = new List<string>();
        private readonly HtmlParser Parser = new HtmlParser();
        /// <summary>
        /// Both timers are created disabled, at 30 seconds and 3 seconds, and FormClosing disables
        /// both of them.
        /// </summary>
        private readonly System.Timers.Timer timerSaveSetting = new System.Timers.Timer { Interval = 30000, Enabled = false };
        private readonly System.Timers.Timer timerSaveToDb = new System.Timers.Timer { Interval = 3000, Enabled = false };
        private System.ComponentModel.IContainer components = null;
        private Sunny.UI.UISplitContainer MainContainer;
        private Sunny.UI.UITabControl Tab1;
        private TabPage TabProcess;
        private TabPage TabResult;
        private TabPage TabLogs;
        private Sunny.UI.UIButton BtnProses;
        private Sunny.UI.UICheckBox IsLoadImages;
        private Sunny.UI.UIButton BtnExportToExcel;
        private Sunny.UI.UILabel LblOptions;
        private Sunny.UI.UILabel LblLimitResults;
        private Sunny.UI.UITextBox LimitResults;
        private Sunny.UI.UILabel LblData;
        private Sunny.UI.UICheckBox IsDebug;
        private Sunny.UI.UIButton BtnActions;
        private Sunny.UI.UIProcessBar Progres;
        private Sunny.UI.UIButton BtnOtherOptions;
        private Sunny.UI.UIProgressIndicator Waiting;
        private System.Windows.Forms.Timer TimerWaiting;
        private Sunny.UI.UIComboBox Category;
        private Sunny.UI.UILabel LblCategory;
        private Sunny.UI.UIButton BtnContinue;
        private Sunny.UI.UILabel LblSaveToList;
        private Sunny.UI.UIComboTreeView SaveToList;
        private Sunny.UI.UISymbolButton BtnAddList;
        private Sunny.UI.UISymbolButton BtnRefreshList;
        private Sunny.UI.UIContextMenuStrip MnActions;
        private ToolStripMenuItem MnClearCache;
        private ToolStripMenuItem MnTest;

        /// <summary>
        /// InitializeComponent must run first, because SetupForm writes to the designer controls
        /// straight away.
        /// </summary>
        public FrmClickIn(Account account, object frmMenu)
        {
            InitializeComponent();
            SetupForm(account, frmMenu);
        }

        /// <summary>
        /// Toggles on Session.IsProcessing: it starts a run when idle, and otherwise stops it and
        /// adds an important log entry.
        /// </summary>
        private void BtnProses_Click(object sender, EventArgs e)
        {
            if (Session.IsProcessing == false)
                StartScrape();
            else
            {
                StopScrape();
                AddLog(Sunny.UI.BaseConfig<CT>.Current.StopByUser, "ເຊໂຊ (Sesión)", true);
            }
        }

        /// <summary>
        /// Runs Setup on the UI thread through Invoke.
        /// </summary>
        private void BtnContinue_Click(object sender, EventArgs e)
        {
            Invoke(Setup);
        }

        /// <summary>
        /// Disables the add button while the add-list dialog is open, passing the selected list Id
        /// or 0 when none is selected. It then re-enables the button and rebinds the picker from
        /// DataListHelper's current lists, without reloading them from storage.
        /// </summary>
        private async void BtnAddList_Click(object sender, EventArgs e)
        {
            Task task1 = Task.Run(() => { using (WaitCursor.For(this)) WaitCursor.To(this, p => p.BtnAddList.Enabled = false); });
            Task task2 = FrmAddList.TryShow(Account, SaveToList.SelectedValue?.ToInt() ?? 0,
                x => { });
            await Task.WhenAll(task1, task2);
            Task task3 = Task.Run(() => { using (WaitCursor.For(this)) WaitCursor.To(this, p => p.BtnAddList.Enabled = true); });
            Task task4 = SetDataList();
            await Task.WhenAll(task3, task4);
        }

        /// <summary>
        /// Like the add button, but SetDataList(true) reloads the lists from storage before
        /// rebinding, and both list buttons stay disabled until the reload ends.
        /// </summary>
        private async void BtnRefreshList_Click(object sender, EventArgs e)
        {
            var taskRefresh = Task.Run(() =>
            {
                using (WaitCursor.For(this))
                {
                    WaitCursor.To(this, p => p.BtnRefreshList.Enabled = false);
                    WaitCursor.To(this, p => p.BtnAddList.Enabled = false);
                }
            });

            var taskData = SetDataList(true);
            await Task.WhenAll(taskRefresh, taskData);
            await Task.Run(() =>
            {
                using (WaitCursor.For(this))
                {
                    WaitCursor.To(this, p => p.BtnRefreshList.Enabled = true);
                    WaitCursor.To(this, p => p.BtnAddList.Enabled = true);
                }
            });
        }

        private void BtnExportToExcel_Click(object sender, EventArgs e)
        {
            // The export file name comes from Helper.TanggalUntukFilename.
            Result.ExportData(Helper.TanggalUntukFilename);
        }

        private void BtnActions_Click(object sender, EventArgs e)
        {
            // Opens the actions menu just below the button, aligned to its left edge.
            BtnActions.ShowContextMenuStrip(MnActions, 0, BtnActions.Height);
        }

        private async void BtnOtherOptions_Click(object sender, EventArgs e)
        {
            // Disabled while the dialog is open so it cannot be opened twice; SetupForm shows the
            // button only to owners.
            BtnOtherOptions.Enabled = false;
            await FrmOtherSettings.TryShow(ToolName);
            BtnOtherOptions.Enabled = true;
        }

        /// <summary>
        /// Owner-only: it drops the stored JS filters, session results and both kinds of filter
        /// items, then closes the form. On an exception it shows the message and the form stays
        /// open.
        /// </summary>
        private async void MnClearCache_Click(object sender, EventArgs e)
        {
            WaitCursor.To(this, p => p.MnClearCache.Enabled = false);
            try
            {
                JSWhereList = new List<JSWhere>();
                DataSessions = new List<SessionResult>();
                Result.ClearFilterItems();
                Result.ClearFilterDateItems();
                TaskMessageBox.Show("", "Berhasil dibersihkan", MessageBoxIcon.Information);
                this.Invoke(Close);
            }
            catch (Exception ex)
            {
                TaskMessageBox.Show("", ex.Message);
            }
            finally
            {
                WaitCursor.To(this, p => p.MnClearCache.Enabled = true);
            }
        }

        private void MnTest_Click(object sender, EventArgs e)
        {
        }

        private async void Category_SelectedIndexChanged(object sender, EventArgs e)
        {
            WaitCursor.To(this, p => Category.Enabled = false);
            var selected = Category.GetSelectedItem<ItemData>();
            // The selected item's Tag must hold a CategoryItem. Its Id goes into both GetCategory
            // and the session, and takes effect the next time OpenUrlUtama builds the start URL.
            GetCategory.Category = Session.Category = ((CategoryItem)selected.Tag).Id;
            await GetCategory.SaveAsync(Account);
            WaitCursor.To(this, p => Category.Enabled = true);
        }

        /// <summary>
        /// Enter acts like the process button, so pressing Enter during a run stops it.
        /// </summary>
        private void LimitResults_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                e.Handled = true;
                BtnProses_Click(this, e);
            }
        }

        /// <summary>
        /// The limit changes only for non-empty numeric text; for example "50" sets 50, while "5a"
        /// or an empty box keeps the previous limit.
        /// </summary>
        private void LimitResults_TextChanged(object sender, EventArgs e)
        {
            if (string.IsNullOrEmpty(LimitResults.Text) == false
                && StringHelper.IsNumber(LimitResults.Text))
                Session.TargetLimit = Convert.ToInt32(LimitResults.Text);
        }

        /// <summary>
        /// Copied to the session and to the live browser config when one exists; unlike the image
        /// option, it is not saved here.
        /// </summary>
        private void IsDebug_CheckedChanged(object sender, EventArgs e)
        {
            Session.IsDebug = IsDebug.Checked;
            if (Browser is not null)
                Browser.Cfg.IsDebug = IsDebug.Checked;
        }

        /// <summary>
        /// Saved right away, with the checkbox disabled during the save. The browser only reads
        /// this option when SetupBrowser builds its config.
        /// </summary>
        private async void IsLoadImages_CheckedChanged(object sender, EventArgs e)
        {
            Session.IsLoadImage = IsLoadImages.Checked;
            WaitCursor.To(this, p =>
            {
                p.IsLoadImages.Checked = Session.IsLoadImage;
                p.IsLoadImages.Enabled = false;
            });
            await Session.SaveAsync(Account, ToolId, ToolName);
            WaitCursor.To(this, p =>
            {
                p.IsLoadImages.Enabled = true;
                p.IsLoadImages.Checked = Session.IsLoadImage;
            });
        }

        /// <summary>
        /// Each tick runs one countdown step on the UI thread.
        /// </summary>
        private void TimerWaiting_Tick(object sender, EventArgs e)
        {
            Invoke(CountDownWaiting);
        }

        /// <summary>
        /// Handler for BrowserInitiated; it marshals TimerToRunAction to the UI thread and logs any
        /// exception as important.
        /// </summary>
        private void OnBrowserInitiated()
        {
            try
            {
                Invoke(TimerToRunAction);
            }
            catch (Exception ex)
            {
                AddLog($"Browser.BrowserInitiated.ex => {ex.Message}", $"\r\nBrowserErr \r\n{StringHelper.SeparatorStar}", true);
            }
        }

        private async void OnBrowserReady()
        {

        }

        /// <summary>
        /// Keeps the browser's driver so that Stop and StopScrape can dispose it.
        /// </summary>
        private async void OnDriverInitiated()
        {
            Driver = Browser.Driver;
        }

        private void OnResponseFiltered(object sender, ObsalinEventArgs e)
        {
        }

        private void OnResultOpenUrl(object sender, string e)
        {
            // The condition is true when Browser is null, because null is not false, or when its
            // WebView is disposed, for example after a stop; in both cases the browser is rebuilt
            // first.
            if (Browser?.WebView.IsDisposed != false)
                SetupBrowser();
            Browser.WebView.Source = new Uri(e);
        }

        /// <summary>
        /// The timer is stopped during each save and restarted in finally, even when the save
        /// throws.
        /// </summary>
        private void OnTimerSaveToDb(object source, EventArgs e)
        {
            try
            {
                timerSaveToDb.Stop();
                SaveToMyObsaLin();
            }
            catch
            {
                // ignored
            }
            finally
            {
                timerSaveToDb.Start();
            }
        }

        /// <summary>
        /// The order matters: the session is loaded before the controls copy its settings, and
        /// lists are loaded before SetDataList binds DataListHelper.DataList. The browser is built
        /// and opened last, once the category the URL depends on is known.
        /// </summary>
        private async void SetupForm(Account account, object frmMenu)
        {
            using (WaitCursor.For(this))
            {
                Account = account;
                FrmMenu = frmMenu;
                // When no stored session exists, a new one with default settings is used.
                Session = AppSession.Load(account, ToolId, ToolName) ?? new AppSession(ToolCode, ToolName, new AppSettings());
                IsLastSessionNotCompleted = Session.IsProcessing;
                LimitResults.Text = $"{Session.TargetLimit}";
                IsDebug.Checked = Session.IsDebug;
                IsLoadImages.Checked = Session.IsLoadImage;

                BtnOtherOptions.Visible = Account.IsOwner;
                MnClearCache.Visible = Account.IsOwner;
                // Replaces the "{0}" placeholder in the title with ToolName and puts the result in
                // both labels.
                LblPageJudul.Text = LblNamaTool.Text = LblPageJudul.Text.Replace("{0}", ToolName);
                await GetCategory.LoadForToolAsync(account, 0);
                Category.SetDataSource(GetCategory.GetListInOrderInBox(Account), p => p.Name, p => p.Id);
                Category.SelectedIndex = 0;
                await DataListHelper.LoadAsync(account);
                SaveToList.DropDownStyle = UIDropDownStyle.DropDownList;
                await SetDataList();
                AutoSetFormSizeWithDesignedSize = true;
                // When the chrome-menu flag is unset this is false. When it is set, this takes the
                // re-search flag if IsConfigured is set, or the search flag if not.
                var configured = Source.GetFlag(IsChromeMenu) ? Source.GetFlag(IsConfigured) ? Source.GetFlag(IsConfigure_ReSearch) : Source.GetFlag(IsConfigure_Search) : false;
                TaskMessageBox.Show("Coming Soon", IsChromeMenu +
                "\n" + IsConfigureOK +
                "\n" + (IsChromeMenu ? IsConfigured + "\n" : "") +
                (configured ? IsConfigureService + "\n" : "") +
                "\n" + Source.ConfigBunga, MessageBoxIcon.Information);
                SetupBrowser();
                OpenUrlUtama();
            }
        }

        private void SetupBrowser()
        {
            // Records how far setup got so that the error log shows the failing stage.
            int step = 0;
            try
            {
                step = 1;
                // Each account gets its own browser session folder, built from its Code and Id.
                var sessionFolder = $"{App.PathSessions}{Account.Code}{Account.Id}ꈱ";
                var categoryId = GetCategoryId(Session.Category);
                var url = UrlUtama + categoryId;

                // Automatic init is off, so nothing loads until OpenUrlUtama calls InitBrowser;
                // the driver waits for BrowserInitiated.
                var cfg = new ObsalinBrowserConfig
                {
                    IsDefaultImageDetection = true,
                    SessionFolder = sessionFolder,
                    OpeningUrl = url,
                    AutoInitBrowser = false,
                    AutoInitDriver = false,
                    AutoOpenDevTools = false,
                    IsAllowImages = IsLoadImages.Checked,
                    DeleteFolderBeforeStart = false,
                    IsDebug = IsDebug.Checked,
                };
                Browser = new AxBrowser(cfg);
                step = 2;
                // Handlers are attached before the WebView is added, so no early browser event is
                // missed.
                Browser.BrowserInitiated += OnBrowserInitiated;
                Browser.BrowserReady += OnBrowserReady;
                Browser.DriverInitiated += OnDriverInitiated;
                Browser.ResponseFiltered += OnResponseFiltered;
                step = 3;
                MainContainer.Panel1.Controls.Add(Browser.WebView);
            }
            catch (Exception ex)
            {
                AddLog(
                    $"Browser.SetupBrowser.ex 'step' = '{step}' => {ex.Message}",
                    $"\r\nBrowserErr \r\n{StringHelper.SeparatorStar}", true);
            }
        }

        private async void StartScrape()
        {

            try
            {
                // Every run starts from page 1 with empty targets and results. With all three
                // counters at zero, SaveToMyObsaLin's offset starts again from the first result.
                Session.IsProcessing = true;
                Session.ListId = SaveToList.SelectedValue?.ToInt() ?? 0;
                Session.Page = 1;
                Session.Targets = new List<LeadTarget>();
                Session.ListIds = new List<string>();
                // Result.Datas and Session.Results are the same list, so results shown in the grid
                // are also the ones saved.
                Session.Results = Result.Datas = new List<Lead>();
                Session.JmlInsert = Session.JmlUpdate = Session.JmlIgnored = 0;
                Result.AdaPerubahan = true;
                ButtonForProcessing();
                // A previous stop disposes the browser, so it is rebuilt here when needed.
                if (Browser?.WebView.IsDisposed != false)
                    SetupBrowser();
                await OpenUrlUtama();
                ProcessList();
            }
            catch (Exception ex)
            {
                // On failure the progress bar is reset and the error is shown in a dialog.
                Invoke(() => Progres.Value = 0);
                TaskMessageBox.Show($"Error => {ex.Message} \r\n{StringHelper.SeparatorStar}",
                    "Scrape.Start", MessageBoxIcon.Error);
            }
        }

        private void StopScrape()
        {           
            // Runs on the UI thread. The flag is cleared first, the driver is disposed before the
            // browser, and remaining results are saved before the buttons return to the idle
            // state.
            Invoke(() =>
            {
                Session.IsProcessing = false;
                Log?.Stop();
                Result?.Stop();
                Driver?.DisposeAsync();
                Browser?.DisposeBrowser();
                SaveToMyObsaLin();
                ButtonForRuning();
            });
        }

        public async void SaveSession(bool SaveToDb = false)
        {
            // Copies the current results and logs into the session before saving, so the stored
            // session matches what is shown.
            Session.SetData(Result.Datas, Log.Datas);
            await Session.SaveAsync(Account, ToolId, ToolName);
            if (SaveToDb)
                SaveToMyObsaLin();
        }

        /// <summary>Saves the results that are not saved yet to the chosen list and counts them.</summary>
        public async void SaveToMyObsaLin()
        {
            // Skips the results that are already counted. For example, with 10 results and 3
            // inserted, 1 updated and 2 ignored, it takes results 7 to 10.
            var leads = Session.Results.Skip(Session.JmlInsert + Session.JmlUpdate + Session.JmlIgnored).ToList();
            // Nothing is saved when no list is chosen (Id 0) or when no new results exist.
            if (Session.ListId == 0 || leads.Count == 0)
                return;
            var saved = await DataListHelper.SaveLeadsAsync(Account, Session.ListId, leads);
            Session.JmlInsert += saved.Inserted;
            Session.JmlUpdate += saved.Updated;
            Session.JmlIgnored += saved.Ignored;
            AddLog($"Saved to the list: {saved.Inserted} inserted, {saved.Updated} updated, {saved.Ignored} ignored", "List");
        }

        public async Task SetDataList(bool CallFromRefresh = false)
        {
            // The list controls and export stay disabled while the lists are bound.
            SaveToList.Enabled = BtnRefreshList.Enabled =
                BtnAddList.Enabled = BtnExportToExcel.Enabled = false;
            if (CallFromRefresh)
                await DataListHelper.LoadAsync(Account);
            SaveToList.SetDataSource(DataListHelper.DataList, v => v.Name, v => v.Id);
            // Selects the session's saved list Id, or 0 when that list no longer exists; duplicate
            // Ids in DataList make SingleOrDefault throw.
            SaveToList.SelectedValue = DataListHelper.DataList.SingleOrDefault(v => v.Id == Session.ListId)?.Id ?? 0;
            SaveToList.Enabled = BtnRefreshList.Enabled =
                BtnAddList.Enabled = BtnExportToExcel.Enabled = true;
        }

        /// <summary>
        /// Public entry point that starts a run just as the process button does when idle.
        /// </summary>
        public async void Start()
        {
            StartScrape();
        }

        /// <summary>
        /// The same teardown as StopScrape, but it runs on the caller's thread and neither saves
        /// results nor resets the buttons.
        /// </summary>
        public void Stop()
        {
            Session.IsProcessing = false;
            Log?.Stop();
            Result?.Stop();
            Driver?.DisposeAsync();
            Browser?.DisposeBrowser();
        }

        public void ResetCount()
        {
            CountNewMessage = 0;
        }

        private void AddLog(string message, string tag, bool important = false)
        {
            // Setting AdaPerubahan marks the log as changed.
            Log.Datas.Add(new Log { Message = message, Tag = tag, Important = important });
            Log.AdaPerubahan = true;
        }

        private int WaitingSeconds;

        private void ShowWaiting(int seconds)
        {
            WaitingSeconds = seconds;
            Waiting.Text = $"{seconds}";
            // The countdown and its timer are shown only for a positive count; zero or a negative
            // value hides them.
            Waiting.Visible = TimerWaiting.Enabled = seconds > 0;
        }

        private void CountDownWaiting()
        {
            // Pre-decrements before displaying, so a start of 3 shows 2, then 1, then 0, and stops
            // at 0.
            Waiting.Text = $"{--WaitingSeconds}";
            if (WaitingSeconds <= 0)
                StopTimerWaiting();
        }

        private async Task OpenUrlUtama()
        {
            // The URL is rebuilt from the current category on every open, so a category change
            // applies on the next run.
            Browser.Cfg.OpeningUrl = UrlUtama + GetCategoryId(Session.Category);
            await Browser.InitBrowser();
        }

        /// <summary>The category's Id when it is one of the tool's categories, else the first one's.</summary>
        private string GetCategoryId(string category)
        {
            var ids = GetCategory.GetListInOrderInBox(Account).Select(c => c.Id).ToList();
            return ids.Contains(category) ? category : ids.FirstOrDefault();
        }

        private async void TimerToRunAction()
        {
            // Filters are set up before the driver is initialized.
            InitFilterUrlAll();
            await Browser.InitDriver("");
        }

        private void FrmClickIn_FormClosing(object sender, FormClosingEventArgs e)
        {
            // a run cut off here is saved unfinished, so the next open offers to continue it
            if (Session.IsProcessing)
                SaveSession();
            // The flag is cleared and both timers are disabled, so no timed save runs after the
            // form closes.
            Session.IsProcessing = false;
            timerSaveSetting.Enabled = timerSaveToDb.Enabled = false;
        }
    }
}
