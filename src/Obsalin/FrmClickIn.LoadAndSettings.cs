/*
 * Prepares the form on load and handles the settings button. On load it enables the action buttons
 * and logs a ready message. If the last session is flagged as incomplete, it asks whether to
 * continue. Continuing rebinds the log and result views to the saved session lists; declining
 * resets paging, flags and lists first. Either way the save timer starts and the browser driver is
 * initialised; when the flag is false, neither happens. The settings dialog edits the shared
 * Session, and the browser is rebuilt only when FilterUrls changes.
 */
using Sunny.UI;
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace Obsalin
{
    public partial class FrmClickIn : FrmWithCallBack
    {
        async void FrmClickIn_Load(object sender, EventArgs e)
        {
            BtnProses.Enabled = true;
            BtnActions.Enabled = true;

            AddLog(BaseConfig<CT>.Current.ReadyToStart, Module1.SERT("\uEE92\uEEB5\uEEBD\uEEB4", 1836379867), true);

            // load dari datalamat dan tampilkan
            if (this.IsLastSessionNotCompleted)
            {
                // The flag is cleared before asking, so it ends up false whichever answer is
                // given.
                this.IsLastSessionNotCompleted = false;
                var continueLastSession = this.ShowAskDialog(
                    Module1.SERT(@"", 1243215914),
                    BaseConfig<CT>.Current.SessionNotCompleted,
                    UIStyle.Orange,
                    true);

                if (continueLastSession)
                {
                    this.BtnContinue.Visible = true;
                    // The views hold the same list objects as Session, so later entries land in
                    // the session data that gets saved.
                    this.Log.Datas = this.Session.Logs;
                    this.Log.AdaPerubahan = true;
                    this.Result.Datas = this.Session.Results;
                    this.Result.AdaPerubahan = true;
                    ((dynamic)this.FrmMenu).ShellFiles(this.Account, $"{this.Result.Datas.Count}");
                    this.timerSaveSetting.Enabled = true;
                    await Browser.InitDriver("");
                }
                else
                {
                    this.BtnContinue.Visible = false;
                    this.Session.Page = 1;
                    this.Session.ScrollKe = 1;
                    this.Session.IsProcessing = false;
                    this.Session.IsStopScroll = false;
                    this.Session.Targets   = new List<LeadTarget>();
                    this.Session.Logs      = new List<Log>();
                    this.Session.Results   = new List<Lead>();
                    // Rebinding is needed because the views would otherwise keep the old lists,
                    // detached from the fresh Session lists.
                    this.Log.Datas         = this.Session.Logs;
                    this.Log.AdaPerubahan  = true;
                    this.Result.Datas      = this.Session.Results;
                    this.Result.AdaPerubahan = true;
                    this.Session.LastUpdate  = DateTime.UtcNow;
                    this.timerSaveSetting.Enabled = true;
                    await Browser.InitDriver("");
                }
            }
            return;
        }

        async void BtnSetting_Click(object sender, EventArgs e)
        {
            // Captured before the dialog edits Session, so a change can be detected after OK.
            var filterUrls = this.Session.Cfg.FilterUrls;
            var fc = new FrmIndonetworkCoIdSetting(this.Session);
            fc.Render();
            fc.ShowDialog();

            if (fc.IsOK)
            {
                // simpan
                this.SaveSession(true);

                if (filterUrls != this.Session.Cfg.FilterUrls)
                {
                    // The old driver and browser are disposed before SetupBrowser and InitBrowser
                    // build a new one with the new filters.
                    this.Driver?.DisposeAsync();
                    this.Browser?.DisposeBrowser();
                    this.SetupBrowser();
                    await this.Browser.InitBrowser();
                }
            }

            // The dialog is disposed whether or not OK was chosen.
            fc.Dispose();
        }
    }
}
