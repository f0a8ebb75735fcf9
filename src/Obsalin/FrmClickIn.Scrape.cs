using Sunny.UI;
using System;
using System.Threading.Tasks;

namespace Obsalin
{
    public partial class FrmClickIn : FrmWithCallBack
    {
        #region RecordClick
        private async Task<bool> DelayAndCheckIsStillProcessing(int miliseconds)
        {
            for (var i = 0; i < miliseconds; i = i + 500)
            {
                await Task.Delay(500);
                if (!this.Session.IsProcessing)
                {
                    return false;
                }
            }

            return true;
        }

		private async void ProcessList()
		{
			var step = 0;
			try
			{
				step = 1;
				Session.LastProcess = Module1.SERT("", 598770857);
				step = 2;
				var interval = new RandomGenerator().RandomNumber(Session.Cfg.IntervalListMin, Session.Cfg.IntervalListMax);
				ShowWaiting(interval);
				await Task.Delay(interval * 1000);

				if (IsDevelopment)
				{
					App.IsiListKode(ToolId, 201, Module1.SERT("", 1195627098), Module1.SERT("", 509685232));
				}

				var noResultSelector = App.ProsesCode(ToolId, Module1.SERT("", 1236886204));
				if (noResultSelector.IsNullOrEmpty())
				{
					noResultSelector = Module1.SERT("", 536071737);
				}

				var noResultElement = await WebView2Helper.FindElementSafe(Driver, noResultSelector, true);
				if (noResultElement != null)
				{
					step = 7;
					StopScrape();
					AddLog(BaseConfig<CT>.Current.NoResultStop, Module1.SERT("蚩蚎蚆蚏", 1057457888), true);
					this.ShowWarningDialog(BaseConfig<CT>.Current.NoResultStop, true);
					return;
				}

				step = 7;
				await GetList();
				var targetCount = Session.Targets.Count;
				step = 8;
				if (targetCount > 0)
				{
					if (!Session.IsProcessing)
					{
						return;
					}
					GetDetail();
				}
				else
				{
					Session.IsStopScroll = true;
					AddLog(BaseConfig<CT>.Current.NoResultStop, Module1.SERT("兠兇兏兆", 150360361), true);
					StopScrape();
				}
			}
			catch (Exception ex)
			{
				AddLog(string.Format(Module1.SERT("⋬⋜⋍⋐⋓⋓⋾⋑⋛⋱⋚⋇⋋⋯⋞⋘⋚⊟⋌⋋⋚⋏⊟⋄⊏⋂⊟⊅⊟⋄⊎⋂", 377627327), step, ex.Message), Module1.SERT("翜翫翫翶翫", 1381466009), true);
				StopScrape();
			}
		}

		/// <summary>Adds each person listed on the page and not seen before to the targets, and keeps the next page's link.</summary>
		private async Task GetList()
		{
			var page = Parser.ParseDocument(await Driver.GetContentAsync());
			var pageUrl = Browser.WebView.Source;
			foreach (var item in page.QuerySelectorAll(Selector("ListItem", ".resume-card")))
			{
				var link = item.QuerySelector(Selector("ListLink", "a.resume-name"));
				var url = link == null ? null : new Uri(pageUrl, link.GetAttribute("href")).ToString();
				if (url == null || Session.ListIds.Contains(url))
				{
					continue;
				}
				Session.ListIds.Add(url);
				Session.Targets.Add(new LeadTarget
				{
					Name = link.TextContent.Trim(),
					Url = url,
					Location = item.QuerySelector(Selector("ListLocation", ".resume-location"))?.TextContent.Trim(),
				});
			}
			var next = page.QuerySelector(Selector("NextPage", "a.next-page"))?.GetAttribute("href");
			Session.NextUrl = next == null ? null : new Uri(pageUrl, next).ToString();
			AddLog($"Page {Session.Page}: {Session.Targets.Count} people to open", "List");
		}

		/// <summary>Opens each target's page and makes its lead, then goes on to the next page.</summary>
		private async void GetDetail()
		{
			try
			{
				Session.LastProcess = Module1.SERT("\u87a9r1r8d37bd2e4a746797r2827e20f93r", 927676454);
				while (Session.Targets.Count > 0)
				{
					var target = Session.Targets[0];
					if (!await WaitInterval(Session.Cfg.IntervalDetailMin, Session.Cfg.IntervalDetailMax))
					{
						return;
					}
					Browser.WebView.Source = new Uri(target.Url);
					var page = Parser.ParseDocument(await Driver.GetContentAsync());
					string Read(string name, string selector) => page.QuerySelector(Selector(name, selector))?.TextContent.Trim() ?? "";
					var lead = new Lead
					{
						Name = Read("DetailName", ".profile-name"),
						Phone = Read("DetailPhone", ".profile-phone"),
						Email = Read("DetailEmail", ".profile-email"),
						Location = Read("DetailLocation", ".profile-location"),
						Url = target.Url,
					};
					if (ApplyPhoneRules(lead))
					{
						Result.Datas.Add(lead);
						Result.AdaPerubahan = true;
						CountNewMessage++;
						ProgresPerbar();
						((dynamic)FrmMenu).ShellFiles(Account, $"{Result.Datas.Count}");
						AddLog($"{Result.Datas.Count}. {lead.Name} {lead.Phone}", "Detail");
					}
					Session.Targets.RemoveAt(0);
					if (Result.Datas.Count >= Session.TargetLimit)
					{
						AddLog($"The limit of {Session.TargetLimit} results is reached", "Done", true);
						StopScrape();
						return;
					}
				}

				if (Session.NextUrl.IsNullOrEmpty())
				{
					AddLog("No next page: done", "Done", true);
					StopScrape();
					return;
				}
				if (!await WaitInterval(Session.Cfg.IntervalNextPageMin, Session.Cfg.IntervalNextPageMax))
				{
					return;
				}
				Session.Page++;
				Browser.WebView.Source = new Uri(Session.NextUrl);
				ProcessList();
			}
			catch (Exception ex)
			{
				AddLog($"GetDetail => {ex.Message}", "Error", true);
				StopScrape();
			}
		}

		/// <summary>Waits from min to max seconds; false when the run was stopped meanwhile.</summary>
		private async Task<bool> WaitInterval(int min, int max)
		{
			var interval = new RandomGenerator().RandomNumber(min, max);
			ShowWaiting(interval);
			return await DelayAndCheckIsStillProcessing(interval * 1000) && Session.IsProcessing;
		}

		/// <summary>Formats the lead's phone; false when the settings leave the lead out.</summary>
		private bool ApplyPhoneRules(Lead lead)
		{
			var cfg = Session.Cfg;
			if (!cfg.PhoneFormat.IsNullOrEmpty() && lead.Phone.StartsWith("0"))
			{
				lead.Phone = cfg.PhoneFormat + lead.Phone.Substring(1);
			}
			return !(cfg.IsSaveOnlyHasPhone && lead.Phone.IsNullOrEmpty())
				&& (cfg.FilterPhoneInitial.IsNullOrEmpty() || lead.Phone.StartsWith(cfg.FilterPhoneInitial));
		}

		/// <summary>The selector under the name in the code table, else the default.</summary>
		private string Selector(string name, string defaultSelector)
		{
			var selector = App.ProsesCode(ToolId, name);
			return selector.IsNullOrEmpty() ? defaultSelector : selector;
		}
		#endregion
	}
}
