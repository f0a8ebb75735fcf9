using System.Drawing;
using System.Windows.Forms;

namespace Obsalin
{
    partial class FrmClickIn
    {
        private Sunny.UI.UIButton BtnSetting;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.MainContainer = new Sunny.UI.UISplitContainer();
            this.Tab1 = new Sunny.UI.UITabControl();
            this.TabProcess = new TabPage();
            this.TabResult = new TabPage();
            this.TabLogs = new TabPage();
            this.LblCategory = new Sunny.UI.UILabel();
            this.Category = new Sunny.UI.UIComboBox();
            this.LblSaveToList = new Sunny.UI.UILabel();
            this.SaveToList = new Sunny.UI.UIComboTreeView();
            this.BtnAddList = new Sunny.UI.UISymbolButton();
            this.BtnRefreshList = new Sunny.UI.UISymbolButton();
            this.LblLimitResults = new Sunny.UI.UILabel();
            this.LimitResults = new Sunny.UI.UITextBox();
            this.LblOptions = new Sunny.UI.UILabel();
            this.IsDebug = new Sunny.UI.UICheckBox();
            this.IsLoadImages = new Sunny.UI.UICheckBox();
            this.BtnProses = new Sunny.UI.UIButton();
            this.BtnContinue = new Sunny.UI.UIButton();
            this.BtnSetting = new Sunny.UI.UIButton();
            this.BtnActions = new Sunny.UI.UIButton();
            this.BtnOtherOptions = new Sunny.UI.UIButton();
            this.BtnExportToExcel = new Sunny.UI.UIButton();
            this.Progres = new Sunny.UI.UIProcessBar();
            this.Waiting = new Sunny.UI.UIProgressIndicator();
            this.LblData = new Sunny.UI.UILabel();
            this.TimerWaiting = new System.Windows.Forms.Timer(this.components);
            this.MnActions = new Sunny.UI.UIContextMenuStrip();
            this.MnClearCache = new ToolStripMenuItem();
            this.MnTest = new ToolStripMenuItem();
            this.Log = new AxLog();
            this.Result = new AxScrape();
            // 
            // MainContainer: the browser in Panel1, the tabs in Panel2
            // 
            this.MainContainer.Dock = DockStyle.Fill;
            this.MainContainer.Size = new Size(1100, 620);
            this.MainContainer.SplitterDistance = 720;
            this.MainContainer.Panel2.Controls.Add(this.Tab1);
            // 
            // Tab1
            // 
            this.Tab1.Dock = DockStyle.Fill;
            this.Tab1.Controls.Add(this.TabProcess);
            this.Tab1.Controls.Add(this.TabResult);
            this.Tab1.Controls.Add(this.TabLogs);
            this.TabProcess.Text = "Process";
            this.TabResult.Text = "Results";
            this.TabLogs.Text = "Logs";
            this.TabProcess.Controls.AddRange(new Control[]
            {
                this.LblCategory, this.Category, this.LblSaveToList, this.SaveToList, this.BtnAddList, this.BtnRefreshList,
                this.LblLimitResults, this.LimitResults, this.LblOptions, this.IsDebug, this.IsLoadImages,
                this.BtnProses, this.BtnContinue, this.BtnSetting, this.BtnActions, this.BtnOtherOptions,
                this.BtnExportToExcel, this.Progres, this.Waiting, this.LblData,
            });
            this.TabResult.Controls.Add(this.Result);
            this.TabLogs.Controls.Add(this.Log);
            this.Result.Dock = DockStyle.Fill;
            this.Log.Dock = DockStyle.Fill;
            // 
            // TabProcess
            // 
            this.LblCategory.Text = "Category";
            this.LblCategory.Location = new Point(12, 12);
            this.LblCategory.AutoSize = true;
            this.Category.Location = new Point(12, 34);
            this.Category.Size = new Size(300, 24);
            this.Category.DropDownStyle = ComboBoxStyle.DropDownList;
            this.LblSaveToList.Text = "Save to list";
            this.LblSaveToList.Location = new Point(12, 68);
            this.LblSaveToList.AutoSize = true;
            this.SaveToList.Location = new Point(12, 90);
            this.SaveToList.Size = new Size(228, 24);
            this.BtnAddList.Text = "+";
            this.BtnAddList.Location = new Point(246, 89);
            this.BtnAddList.Size = new Size(30, 26);
            this.BtnRefreshList.Text = "↻";
            this.BtnRefreshList.Location = new Point(282, 89);
            this.BtnRefreshList.Size = new Size(30, 26);
            this.LblLimitResults.Text = "Limit results";
            this.LblLimitResults.Location = new Point(12, 124);
            this.LblLimitResults.AutoSize = true;
            this.LimitResults.Location = new Point(12, 146);
            this.LimitResults.Size = new Size(100, 24);
            this.LblOptions.Text = "Options";
            this.LblOptions.Location = new Point(12, 180);
            this.LblOptions.AutoSize = true;
            this.IsDebug.Text = "Debug";
            this.IsDebug.Location = new Point(12, 200);
            this.IsLoadImages.Text = "Load images";
            this.IsLoadImages.Location = new Point(130, 200);
            this.BtnProses.Text = Sunny.UI.BaseConfig<CT>.Current.Start;
            this.BtnProses.Location = new Point(12, 240);
            this.BtnProses.Size = new Size(145, 32);
            this.BtnContinue.Text = "Continue";
            this.BtnContinue.Location = new Point(167, 240);
            this.BtnContinue.Size = new Size(145, 32);
            this.BtnContinue.Visible = false;
            this.BtnSetting.Text = "Settings";
            this.BtnSetting.Location = new Point(12, 280);
            this.BtnSetting.Size = new Size(96, 28);
            this.BtnActions.Text = "Actions";
            this.BtnActions.Location = new Point(114, 280);
            this.BtnActions.Size = new Size(96, 28);
            this.BtnOtherOptions.Text = "Other options";
            this.BtnOtherOptions.Location = new Point(216, 280);
            this.BtnOtherOptions.Size = new Size(96, 28);
            this.BtnExportToExcel.Text = "Export to Excel";
            this.BtnExportToExcel.Location = new Point(12, 316);
            this.BtnExportToExcel.Size = new Size(300, 28);
            this.BtnExportToExcel.Visible = false;
            this.Progres.Location = new Point(12, 354);
            this.Progres.Size = new Size(250, 20);
            this.Progres.Visible = false;
            this.Waiting.Location = new Point(270, 354);
            this.Waiting.Size = new Size(42, 20);
            this.Waiting.Visible = false;
            this.LblData.Text = "Results are in the Results tab, the steps in Logs.";
            this.LblData.Location = new Point(12, 384);
            this.LblData.AutoSize = true;
            this.TimerWaiting.Interval = 1000;
            // 
            // MnActions
            // 
            this.MnClearCache.Text = "Clear cache";
            this.MnTest.Text = "Test";
            this.MnActions.Items.AddRange(new ToolStripItem[] { this.MnClearCache, this.MnTest });
            // 
            // FrmClickIn
            // 
            this.ClientSize = new Size(1100, 680);
            this.Text = "ClickIn";
            this.Controls.Add(this.MainContainer);
            this.MainContainer.BringToFront();
            this.timerSaveSetting.SynchronizingObject = this;
            this.timerSaveToDb.SynchronizingObject = this;
            // 
            // events
            // 
            this.Load += this.FrmClickIn_Load;
            this.FormClosing += this.FrmClickIn_FormClosing;
            this.BtnProses.Click += this.BtnProses_Click;
            this.BtnContinue.Click += this.BtnContinue_Click;
            this.BtnAddList.Click += this.BtnAddList_Click;
            this.BtnRefreshList.Click += this.BtnRefreshList_Click;
            this.BtnExportToExcel.Click += this.BtnExportToExcel_Click;
            this.BtnActions.Click += this.BtnActions_Click;
            this.BtnOtherOptions.Click += this.BtnOtherOptions_Click;
            this.BtnSetting.Click += this.BtnSetting_Click;
            this.MnClearCache.Click += this.MnClearCache_Click;
            this.MnTest.Click += this.MnTest_Click;
            this.Category.SelectedIndexChanged += this.Category_SelectedIndexChanged;
            this.LimitResults.KeyDown += this.LimitResults_KeyDown;
            this.LimitResults.TextChanged += this.LimitResults_TextChanged;
            this.IsDebug.CheckedChanged += this.IsDebug_CheckedChanged;
            this.IsLoadImages.CheckedChanged += this.IsLoadImages_CheckedChanged;
            this.TimerWaiting.Tick += this.TimerWaiting_Tick;
            this.Result.OpenUrl += this.OnResultOpenUrl;
            this.timerSaveSetting.Elapsed += (s, e) => this.SaveSession();
            this.timerSaveToDb.Elapsed += this.OnTimerSaveToDb;
        }
    }
}
