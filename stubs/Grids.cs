// Stand-ins for the host's grids AxLog (the log) and AxScrape (the results): each shows its Datas again when
// AdaPerubahan is set. AxScrape's Excel export hands on to ClosedXML.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Windows.Forms;
using ClosedXML.Excel;

namespace Obsalin
{
    public class AxGrid<T> : UserControl
    {
        protected readonly DataGridView Grid = new DataGridView
        {
            Dock = DockStyle.Fill,
            ReadOnly = true,
            AllowUserToAddRows = false,
            AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill,
        };

        private bool adaPerubahan;

        public List<T> Datas { get; set; } = new List<T>();

        public AxGrid()
        {
            Controls.Add(Grid);
        }

        /// <summary>Set it to true when Datas changed: the grid shows them again.</summary>
        public bool AdaPerubahan
        {
            get => adaPerubahan;
            set
            {
                adaPerubahan = value;
                if (value)
                    Stop();
            }
        }

        /// <summary>Shows Datas as they are now and ends the pending change.</summary>
        public void Stop()
        {
            adaPerubahan = false;
            Grid.DataSource = new BindingList<T>(Datas);
        }
    }

    public class AxLog : AxGrid<Log>
    {
    }

    public class AxScrape : AxGrid<Lead>
    {
        private readonly List<string> filterItems = new List<string>();
        private readonly List<DateTime> filterDateItems = new List<DateTime>();

        /// <summary>A result's url, asked for by a double click on its row.</summary>
        public event EventHandler<string> OpenUrl;

        public AxScrape()
        {
            Grid.CellDoubleClick += (s, e) =>
            {
                if (e.RowIndex >= 0)
                    OpenUrl?.Invoke(this, Datas[e.RowIndex].Url);
            };
        }

        public void ClearFilterItems() => filterItems.Clear();

        public void ClearFilterDateItems() => filterDateItems.Clear();

        /// <summary>Writes Datas to App.PathExports\fileName.xlsx: a header row, then one row a lead.</summary>
        public string ExportData(string fileName)
        {
            Directory.CreateDirectory(App.PathExports);
            var path = Path.Combine(App.PathExports, fileName + ".xlsx");
            using (var book = new XLWorkbook())
            {
                book.AddWorksheet("Results").Cell(1, 1).InsertTable(Datas);
                book.SaveAs(path);
            }
            return path;
        }
    }
}
