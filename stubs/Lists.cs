// Stand-in for the host's server that keeps the user's lists and their saved leads: a local JSON file a user under
// App.PathData; and FrmAddList, the host's dialog that adds a list.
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
    public class DataListItem
    {
        public int Id { get; set; }
        public string Name { get; set; }
        public List<Lead> Leads { get; set; } = new List<Lead>();
    }

    public static class DataListHelper
    {
        public static List<DataListItem> DataList = new List<DataListItem>();

        private static string StoreFile(Account account) => $"{App.PathData}lists{account.Code}{account.Id}.json";

        public static Task LoadAsync(Account account)
        {
            DataList = File.Exists(StoreFile(account))
                ? JsonConvert.DeserializeObject<List<DataListItem>>(File.ReadAllText(StoreFile(account)))
                : new List<DataListItem>();
            return Task.CompletedTask;
        }

        public static DataListItem Add(Account account, string name)
        {
            var list = new DataListItem { Id = DataList.Select(l => l.Id).DefaultIfEmpty().Max() + 1, Name = name };
            DataList.Add(list);
            Save(account);
            return list;
        }

        /// <summary>Saves leads to a list: a new url is inserted, a known one with other details updated, an unchanged one ignored.</summary>
        public static Task<(int Inserted, int Updated, int Ignored)> SaveLeadsAsync(Account account, int listId, IEnumerable<Lead> leads)
        {
            var list = DataList.Single(l => l.Id == listId);
            int inserted = 0, updated = 0, ignored = 0;
            foreach (var lead in leads)
            {
                var index = list.Leads.FindIndex(l => l.Url == lead.Url);
                if (index < 0)
                {
                    list.Leads.Add(lead);
                    inserted++;
                }
                else if (JsonConvert.SerializeObject(list.Leads[index]) != JsonConvert.SerializeObject(lead))
                {
                    list.Leads[index] = lead;
                    updated++;
                }
                else
                    ignored++;
            }
            Save(account);
            return Task.FromResult((inserted, updated, ignored));
        }

        private static void Save(Account account)
        {
            Directory.CreateDirectory(App.PathData);
            File.WriteAllText(StoreFile(account), JsonConvert.SerializeObject(DataList));
        }
    }

    public class FrmAddList : UIEditForm
    {
        private readonly TextBox ListName = new TextBox { Dock = DockStyle.Top };

        public FrmAddList()
        {
            Text = "Add a list";
            ClientSize = new Size(320, 80);
            Controls.Add(ListName);
        }

        /// <summary>Asks a new list's name; with OK and a name it adds the list and hands it to added.</summary>
        public static Task TryShow(Account account, int selectedId, Action<DataListItem> added)
        {
            using (var form = new FrmAddList())
                if (form.ShowDialog() == DialogResult.OK && !form.ListName.Text.IsNullOrEmpty())
                    added(DataListHelper.Add(account, form.ListName.Text));
            return Task.CompletedTask;
        }
    }
}
