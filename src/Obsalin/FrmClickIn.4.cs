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
		#endregion
	}
}
