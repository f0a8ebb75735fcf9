using System.Drawing;
using System.Windows.Forms;

namespace Obsalin
{
    partial class FrmIndonetworkCoIdSetting
    {
        private TableLayoutPanel Fields;
        private TextBox PhoneFormat;
        private TextBox FilterPhoneInitial;
        private TextBox Username;
        private TextBox Password;
        private CheckBox IsSaveOnlyHasPhone;
        private NumericUpDown IntervalListMin;
        private NumericUpDown IntervalListMax;
        private NumericUpDown IntervalNextPageMin;
        private NumericUpDown IntervalNextPageMax;
        private NumericUpDown IntervalDetailMin;
        private NumericUpDown IntervalDetailMax;
        private TextBox FilterUrls;

        private void InitializeComponent()
        {
            this.Fields = new TableLayoutPanel { Dock = DockStyle.Fill, ColumnCount = 2, AutoScroll = true, Padding = new Padding(8) };
            this.PhoneFormat = new TextBox();
            this.FilterPhoneInitial = new TextBox();
            this.Username = new TextBox();
            this.Password = new TextBox { UseSystemPasswordChar = true };
            this.IsSaveOnlyHasPhone = new CheckBox();
            this.IntervalListMin = new NumericUpDown { Maximum = 3600 };
            this.IntervalListMax = new NumericUpDown { Maximum = 3600 };
            this.IntervalNextPageMin = new NumericUpDown { Maximum = 3600 };
            this.IntervalNextPageMax = new NumericUpDown { Maximum = 3600 };
            this.IntervalDetailMin = new NumericUpDown { Maximum = 3600 };
            this.IntervalDetailMax = new NumericUpDown { Maximum = 3600 };
            this.FilterUrls = new TextBox { Multiline = true, Height = 60 };
            this.AddField("Phone format (replaces the leading 0)", this.PhoneFormat);
            this.AddField("Only phones starting with", this.FilterPhoneInitial);
            this.AddField("Username", this.Username);
            this.AddField("Password", this.Password);
            this.AddField("Save only leads with a phone", this.IsSaveOnlyHasPhone);
            this.AddField("List interval min (s)", this.IntervalListMin);
            this.AddField("List interval max (s)", this.IntervalListMax);
            this.AddField("Next page interval min (s)", this.IntervalNextPageMin);
            this.AddField("Next page interval max (s)", this.IntervalNextPageMax);
            this.AddField("Detail interval min (s)", this.IntervalDetailMin);
            this.AddField("Detail interval max (s)", this.IntervalDetailMax);
            this.AddField("Filter urls", this.FilterUrls);
            this.Controls.Add(this.Fields);
            this.Fields.BringToFront();
            this.ClientSize = new Size(460, 470);
            this.Text = "Settings";
            this.btnOK.Click += this.BtnOK_Click;
        }

        private void AddField(string text, Control field)
        {
            field.Dock = DockStyle.Fill;
            this.Fields.Controls.Add(new Label { Text = text, AutoSize = true, Anchor = AnchorStyles.Left });
            this.Fields.Controls.Add(field);
        }
    }
}
