using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using ClosedXML.Excel;
using Sunny.UI;
using Xunit;

namespace Obsalin.Tests
{
    public class ClickInTests
    {
        private static readonly CT Texts = BaseConfig<CT>.Current;

        [Fact]
        public Task Opens_ready_with_the_categories_and_Stop_closes_it() => Ui.Run(async () =>
        {
            // Tool.Account has Code "T" and Id 7, so the plugin name is expected to start with one
            // and end with the other.
            var tool = new Tool().Open();
            Assert.StartsWith("T", tool.Plugin.Name());
            Assert.EndsWith("7", tool.Plugin.Name());
            Assert.True(tool.Logged(Texts.ReadyToStart));
            // The category ids are expected in this order, so SelectedIndex 1 is "sales" and 2 is
            // "accounting" in the tests below.
            Assert.Equal(new[] { "it", "sales", "accounting" }, tool.Get<UIComboBox>("Category").Items.Cast<ItemData>().Select(i => ((CategoryItem)i.Tag).Id));
            tool.Plugin.Stop();
            Assert.True(tool.Plugin.PluginForm().IsDisposed);
        });

        [Fact]
        public Task Start_collects_the_people_of_every_list_page_and_returns_to_ready() => Ui.Run(async () =>
        {
            var tool = new Tool().Open();
            await tool.Run();
            // Ani and Budi come from the first list page and Citra and Dewi from the page its
            // next-page link points to.
            Assert.Equal(new[] { "Ani", "Budi", "Citra", "Dewi" }, tool.Names);
            Assert.Equal("0812111", tool.Result.Datas[0].Phone);
            // Menu records one count per ShellFiles call, so the counts run from "1" to "4", one
            // per collected lead.
            Assert.Equal(new[] { "1", "2", "3", "4" }, tool.Menu.Counts);
            Assert.Equal(Texts.Start, tool.Get<Button>("BtnProses").Text);
            Assert.False(AppSession.Load(Tool.Account, 1256, "ClickIn").IsProcessing);
        });

        [Theory]
        [InlineData("", "", true, "Ani Budi Dewi", "0812111")]
        [InlineData("62", "62812", false, "Ani", "62812111")]
        public Task The_phone_rules_format_and_leave_out_leads(string format, string initial, bool onlyWithPhone, string names, string firstPhone) => Ui.Run(async () =>
        {
            var tool = new Tool(cfg =>
            {
                cfg.PhoneFormat = format;
                cfg.FilterPhoneInitial = initial;
                cfg.IsSaveOnlyHasPhone = onlyWithPhone;
            }).Open();
            await tool.Run();
            Assert.Equal(names, string.Join(" ", tool.Names));
            Assert.Equal(firstPhone, tool.Result.Datas[0].Phone);
        });

        [Fact]
        public Task The_limit_box_sets_the_limit_a_run_stops_at() => Ui.Run(async () =>
        {
            var tool = new Tool().Open();
            var limit = tool.Get<UITextBox>("LimitResults");
            limit.Text = "2";
            // Text that is not a number leaves the limit at the last valid value, 2.
            limit.Text = "two";
            Assert.Equal(2, tool.Session.TargetLimit);
            await tool.Run();
            Assert.Equal(new[] { "Ani", "Budi" }, tool.Names);
            Assert.Equal(Texts.Start, tool.Get<Button>("BtnProses").Text);
        });

        [Fact]
        public Task A_category_page_without_people_stops_with_no_result() => Ui.Run(async () =>
        {
            var tool = new Tool().Open();
            // The "sales" page has no resume cards.
            tool.Get<UIComboBox>("Category").SelectedIndex = 1;
            await tool.Run();
            Assert.Empty(tool.Result.Datas);
            Assert.True(tool.Logged(Texts.NoResultStop));
            Assert.Equal(Texts.Start, tool.Get<Button>("BtnProses").Text);
        });

        [Fact]
        public Task Stop_by_the_user_ends_the_run() => Ui.Run(async () =>
        {
            // A one-second detail interval keeps the run going long enough to stop it after the
            // first lead.
            var tool = new Tool(cfg => cfg.IntervalDetailMin = cfg.IntervalDetailMax = 1).Open();
            await tool.Plugin.Start();
            await Ui.Until(() => tool.Result.Datas.Count == 1);
            tool.Click("BtnProses");
            // Waiting longer than one detail interval shows that no second lead arrives after the
            // stop.
            await Task.Delay(1500);
            Assert.Single(tool.Result.Datas);
            Assert.True(tool.Logged(Texts.StopByUser));
            Assert.Equal(Texts.Start, tool.Get<Button>("BtnProses").Text);
        });

        [Fact]
        public Task A_result_opened_from_the_grid_shows_in_the_browser() => Ui.Run(async () =>
        {
            var tool = new Tool().Open();
            await tool.Run();
            // OpenUrl is a private handler field, read by reflection and invoked as the grid would
            // invoke it.
            var openUrl = (System.EventHandler<string>)typeof(AxScrape).GetField("OpenUrl", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(tool.Result);
            openUrl(tool.Result, tool.Result.Datas[3].Url);
            var view = tool.Get<AxBrowser>("Browser").WebView;
            Assert.Equal(tool.Result.Datas[3].Url, view.Source.ToString());
            Assert.Contains("Dewi@example.com", view.Text);
        });

        [Theory]
        [InlineData(true)]
        [InlineData(false)]
        public Task A_run_cut_off_by_closing_is_offered_on_the_next_open(bool answer) => Ui.Run(async () =>
        {
            var tool = new Tool(cfg => cfg.IntervalDetailMin = cfg.IntervalDetailMax = 1).Open();
            await tool.Plugin.Start();
            await Ui.Until(() => tool.Result.Datas.Count == 1);
            tool.Plugin.Stop();
            var saved = AppSession.Load(Tool.Account, 1256, "ClickIn");
            // The saved intervals are reset to zero so the continued run finishes quickly.
            saved.Cfg.IntervalDetailMin = saved.Cfg.IntervalDetailMax = 0;
            await saved.SaveAsync(Tool.Account, 1256, "ClickIn");
            // This is the answer given to the prompt that offers the unfinished run.
            UIFormExtensions.TestAnswer = answer;
            var next = tool.Open();
            Assert.Equal(answer, next.Get<Button>("BtnContinue").Visible);
            if (answer)
            {
                Assert.Equal(new[] { "Ani" }, next.Names);
                next.Click("BtnContinue");
                await Ui.Until(() => !next.Session.IsProcessing);
                Assert.Equal(new[] { "Ani", "Budi", "Citra", "Dewi" }, next.Names);
            }
            else
            {
                // Declining discards the saved targets and results.
                Assert.Empty(next.Session.Targets);
                Assert.Empty(next.Result.Datas);
                Assert.False(next.Session.IsProcessing);
            }
        });

        [Fact]
        public Task Settings_set_in_the_dialog_are_saved_and_Cancel_keeps_them() => Ui.Run(async () =>
        {
            var tool = new Tool().Open();
            // The handler is registered before the click so its timer is already polling when the
            // dialog appears.
            Ui.WhenShown<FrmIndonetworkCoIdSetting>(dialog =>
            {
                Ui.Field<TextBox>(dialog, "PhoneFormat").Text = "62";
                Ui.Field<NumericUpDown>(dialog, "IntervalDetailMax").Value = 3;
                Ui.Field<CheckBox>(dialog, "IsSaveOnlyHasPhone").Checked = true;
                Ui.Field<TextBox>(dialog, "FilterUrls").Text = "*/profile/*";
                dialog.AcceptButton.PerformClick();
            });
            tool.Click("BtnSetting");
            // Saving is asynchronous, so the test polls until the new format shows up.
            await Ui.Until(() => tool.Session.Cfg.PhoneFormat == "62");
            Assert.Contains("*/profile/*", tool.Get<AxBrowser>("Browser").WebView.Filters);
            Ui.WhenShown<FrmIndonetworkCoIdSetting>(dialog =>
            {
                // This edit is cancelled, so "99" must not reach the saved settings.
                Ui.Field<TextBox>(dialog, "PhoneFormat").Text = "99";
                dialog.CancelButton.PerformClick();
            });
            tool.Click("BtnSetting");
            await Task.Delay(300);
            tool.Plugin.Stop();
            // Open builds a new plugin and form, so these values come from what was saved.
            var cfg = tool.Open().Session.Cfg;
            Assert.Equal("62", cfg.PhoneFormat);
            Assert.Equal(3, cfg.IntervalDetailMax);
            Assert.True(cfg.IsSaveOnlyHasPhone);
            Assert.Equal("*/profile/*", cfg.FilterUrls);
        });

        [Fact]
        public Task The_category_and_the_options_come_back_on_the_next_open() => Ui.Run(async () =>
        {
            var tool = new Tool().Open();
            tool.Get<UIComboBox>("Category").SelectedIndex = 2;
            tool.Get<UICheckBox>("IsLoadImages").Checked = true;
            await Task.Delay(300);
            tool.Plugin.Stop();
            tool.Open();
            Assert.Equal("accounting", ((CategoryItem)tool.Get<UIComboBox>("Category").GetSelectedItem<ItemData>().Tag).Id);
            Assert.True(tool.Get<UICheckBox>("IsLoadImages").Checked);
        });

        [Fact]
        public Task Results_are_saved_to_the_chosen_list_once() => Ui.Run(async () =>
        {
            var tool = new Tool().Open();
            Ui.WhenShown<FrmAddList>(dialog =>
            {
                dialog.Controls.OfType<TextBox>().Single().Text = "Jakarta IT";
                dialog.AcceptButton.PerformClick();
            });
            tool.Click("BtnAddList");
            var lists = tool.Get<UIComboTreeView>("SaveToList");
            // Adding a list is asynchronous, and the button is enabled again only after it
            // finishes.
            await Ui.Until(() => lists.Items.Count == 1 && tool.Get<Button>("BtnAddList").Enabled);
            tool.Click("BtnRefreshList");
            await Ui.Until(() => tool.Get<Button>("BtnRefreshList").Enabled && tool.Get<Button>("BtnAddList").Enabled);
            // No list is selected yet, so this run saves no leads to it.
            await tool.Run();
            Assert.Empty(DataListHelper.DataList.Single().Leads);
            lists.SelectedIndex = 0;
            await tool.Run();
            Assert.Equal(4, tool.Session.JmlInsert);
            // A second run over unchanged people ignores all four.
            await tool.Run();
            Assert.Equal(new[] { 0, 0, 4 }, new[] { tool.Session.JmlInsert, tool.Session.JmlUpdate, tool.Session.JmlIgnored });
            // Only Ani's phone changes, so she counts as one update and the other three are
            // ignored.
            tool.Person("Ani", "0812999");
            await tool.Run();
            Assert.Equal(new[] { 0, 1, 3 }, new[] { tool.Session.JmlInsert, tool.Session.JmlUpdate, tool.Session.JmlIgnored });
            Assert.Equal("0812999", DataListHelper.DataList.Single().Leads[0].Phone);
        });

        [Fact]
        public Task Export_writes_the_results_to_an_xlsx_file() => Ui.Run(async () =>
        {
            var tool = new Tool().Open();
            await tool.Run();
            tool.Click("BtnExportToExcel");
            // Each test gets a fresh folder, so exactly one workbook is expected.
            using (var book = new XLWorkbook(Directory.GetFiles(App.PathExports, "*.xlsx").Single()))
            {
                var sheet = book.Worksheets.First();
                Assert.Equal("Name", sheet.Cell(1, 1).GetString());
                // Row 1 holds the header.
                Assert.Equal(new[] { "Ani", "Budi", "Citra", "Dewi" }, sheet.Column(1).CellsUsed().Skip(1).Select(c => c.GetString()));
            }
        });

        [Fact]
        public Task Other_options_open_for_the_tool_and_Clear_cache_closes_the_window() => Ui.Run(async () =>
        {
            var tool = new Tool().Open();
            string title = null;
            Ui.WhenShown<FrmOtherSettings>(dialog =>
            {
                title = dialog.Text;
                dialog.AcceptButton.PerformClick();
            });
            tool.Click("BtnOtherOptions");
            await Ui.Until(() => title != null);
            Assert.Contains("ClickIn", title);
            tool.Get<ToolStripMenuItem>("MnClearCache").PerformClick();
            await Ui.Until(() => tool.Form.IsDisposed);
            // The confirmation window stays open after the tool window has been disposed.
            Assert.Contains(Application.OpenForms.Cast<Form>(), f => f.Controls.OfType<Label>().Any(l => l.Text == "Berhasil dibersihkan"));
        });
    }
}
