/*
 * Copies settings between an AppSettings object and the form's input controls, and holds and
 * stores the state of one run. Render fills the controls from Session.Cfg, and the OK button's
 * handler writes the control values back into that same object. AppSession keeps the search
 * inputs, page and scroll position, targets, results, logs and insert, update and ignore counters.
 * It is stored as JSON in a file named from the account, the tool Id and the tool name. Load
 * returns null when no such file exists, and SaveAsync writes the file before it returns.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing.Drawing2D;
using System.IO;
using System.Threading.Tasks;
using System.Windows.Forms;
using AngleSharp.Dom;

using Sunny.UI;
using Obsalin;
using Microsoft.Web.WebView2.WinForms;
using Microsoft.Web.WebView2.Core;
using System.Net.Http.Headers;
using System.Net.Http;
using Newtonsoft.Json;

namespace Obsalin
{
    public partial class FrmIndonetworkCoIdSetting : UIEditForm
    {
        private readonly AppSession Session;

        /// <summary>
        /// The constructor only builds the controls and leaves them empty, so Render has to be
        /// called to show the current settings.
        /// </summary>
        public FrmIndonetworkCoIdSetting(AppSession session)
        {
            Session = session;
            InitializeComponent();
        }

        /// <summary>Shows the session's settings.</summary>
        public void Render()
        {
            var cfg = Session.Cfg;
            PhoneFormat.Text = cfg.PhoneFormat;
            FilterPhoneInitial.Text = cfg.FilterPhoneInitial;
            Username.Text = cfg.Username;
            Password.Text = cfg.Password;
            IsSaveOnlyHasPhone.Checked = cfg.IsSaveOnlyHasPhone;
            IntervalListMin.Value = cfg.IntervalListMin;
            IntervalListMax.Value = cfg.IntervalListMax;
            IntervalNextPageMin.Value = cfg.IntervalNextPageMin;
            IntervalNextPageMax.Value = cfg.IntervalNextPageMax;
            IntervalDetailMin.Value = cfg.IntervalDetailMin;
            IntervalDetailMax.Value = cfg.IntervalDetailMax;
            FilterUrls.Text = cfg.FilterUrls;
        }

        /// <summary>
        /// This handler only copies the control values into the object returned by Session.Cfg. It
        /// does not write anything to disk or close the form.
        /// </summary>
        private void BtnOK_Click(object sender, EventArgs e)
        {
            var cfg = Session.Cfg;
            cfg.PhoneFormat = PhoneFormat.Text;
            cfg.FilterPhoneInitial = FilterPhoneInitial.Text;
            cfg.Username = Username.Text;
            cfg.Password = Password.Text;
            cfg.IsSaveOnlyHasPhone = IsSaveOnlyHasPhone.Checked;
            // When Value holds a fraction, the cast drops it toward zero, so 2.7 is stored as 2.
            cfg.IntervalListMin = (int)IntervalListMin.Value;
            cfg.IntervalListMax = (int)IntervalListMax.Value;
            cfg.IntervalNextPageMin = (int)IntervalNextPageMin.Value;
            cfg.IntervalNextPageMax = (int)IntervalNextPageMax.Value;
            cfg.IntervalDetailMin = (int)IntervalDetailMin.Value;
            cfg.IntervalDetailMax = (int)IntervalDetailMax.Value;
            cfg.FilterUrls = FilterUrls.Text;
        }
    }
    public class AppSession
    {
        public string Code { get; set; }

        public string Name { get; set; }

        public string LastProcess { get; set; }

        public string SearchKeyword { get; set; }

        public string Category { get; set; }

        public int TargetLimit { get; set; }

        public bool IsDebug { get; set; }

        public bool IsLoadImage { get; set; }

        public int Page { get; set; }

        public int ScrollKe { get; set; }

        public bool IsProcessing { get; set; }

        public bool IsStopScroll { get; set; }

        public AppSettings Cfg { get; set; }

        public List<LeadTarget> Targets { get; set; }

        public List<Lead> Results { get; set; }

        public List<Log> Logs { get; set; }

        public List<string> ListIds { get; set; }

        public List<string> ListIdsStr { get; set; }

        public int JmlInsert { get; set; }

        public int JmlUpdate { get; set; }

        public int JmlIgnored { get; set; }

        public DateTime LastUpdate { get; set; }

        /// <summary>The Id of the user's list that the results are saved to; 0 for none.</summary>
        public int ListId { get; set; }

        /// <summary>The link to the list page after the one whose people are the targets.</summary>
        public string NextUrl { get; set; }

        /// <summary>
        /// A new session starts on page 1 and scroll 1, with a target limit of 10, empty lists,
        /// zero counters and LastUpdate set to the current UTC time. ListId and NextUrl are not set
        /// here, so they keep their defaults of 0 and null.
        /// </summary>
        public AppSession(string code, string name, AppSettings cfg)
        {
            Code = code;
            Name = name;
            LastProcess = "";
            SearchKeyword = "";
            Category = global::Module1.SERT("", 1638685181);
            TargetLimit = 10;
            IsDebug = false;
            IsLoadImage = false;
            Page = 1;
            ScrollKe = 1;
            IsProcessing = false;
            IsStopScroll = false;
            Cfg = cfg;
            Targets = new List<LeadTarget>();
            Results = new List<Lead>();
            Logs = new List<Log>();
            ListIds = new List<string>();
            ListIdsStr = new List<string>();
            JmlInsert = 0;
            JmlUpdate = 0;
            JmlIgnored = 0;
            LastUpdate = DateTime.UtcNow;
        }

        /// <summary>
        /// For account Code "AB", Id 7, toolId 3 and toolName "x", this gives PathSessions +
        /// "AB7_3_x.json". Code and Id are joined without a separator, and PathSessions is joined
        /// directly, so it must end with a path separator for the file to sit inside that folder.
        /// </summary>
        private static string FileName(Account account, int toolId, string toolName)
            => $"{App.PathSessions}{account.Code}{account.Id}_{toolId}_{toolName}.json";

        /// <summary>The session saved for this account and tool, else null.</summary>
        public static AppSession Load(Account account, int toolId, string toolName)
        {
            var file = FileName(account, toolId, toolName);
            // If the file exists but holds malformed JSON, DeserializeObject throws, and nothing
            // here catches it.
            return File.Exists(file) ? JsonConvert.DeserializeObject<AppSession>(File.ReadAllText(file)) : null;
        }

        public Task SaveAsync(Account account, int toolId, string toolName)
        {
            // CreateDirectory does nothing when the folder already exists, so repeated saves need
            // no check first.
            Directory.CreateDirectory(App.PathSessions);
            File.WriteAllText(FileName(account, toolId, toolName), JsonConvert.SerializeObject(this));
            // The file has already been written synchronously at this point, so the returned task
            // is already complete.
            return Task.CompletedTask;
        }

        /// <summary>
        /// The caller's list instances are stored directly, so later changes made through them show
        /// up in this session. The counters and the other fields stay as they were.
        /// </summary>
        public void SetData(List<Lead> results, List<Log> logs)
        {
            Results = results;
            Logs = logs;
            LastUpdate = DateTime.UtcNow;
        }
    }
}
