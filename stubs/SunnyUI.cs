// Stand-in for the SunnyUI library (not served for net48): the UI* controls as thin subclasses of the
// WinForms ones, UIEditForm, the styles, BaseConfig<T> and the dialog extensions that the plug-in calls.
using System;
using System.Windows.Forms;

namespace Sunny.UI
{
    public class UISplitContainer : SplitContainer { }
    public class UITabControl : TabControl { }
    public class UIButton : Button { }
    public class UISymbolButton : Button { }
    public class UICheckBox : CheckBox { }
    public class UILabel : Label { }
    public class UITextBox : TextBox { }
    public class UIComboBox : ComboBox { }
    public class UIContextMenuStrip : ContextMenuStrip { }
    public class UIProgressIndicator : Label { }

    public class UIProcessBar : ProgressBar
    {
        public new int Value
        {
            get => base.Value;
            set => base.Value = Math.Min(Math.Max(value, Minimum), Maximum);
        }
    }

    public class UIComboTreeView : ComboBox
    {
        public new UIDropDownStyle DropDownStyle
        {
            get => base.DropDownStyle == ComboBoxStyle.DropDownList ? UIDropDownStyle.DropDownList : UIDropDownStyle.DropDown;
            set => base.DropDownStyle = value == UIDropDownStyle.DropDownList ? ComboBoxStyle.DropDownList : ComboBoxStyle.DropDown;
        }
    }

    public enum UIDropDownStyle { DropDown, DropDownList }

    public enum UIStyle { Blue, Green, Orange, Red }

    public class BaseConfig<T> where T : new()
    {
        public static T Current { get; } = new T();
    }

    /// <summary>A dialog with OK and Cancel; IsOK tells that it was closed with OK.</summary>
    public class UIEditForm : Form
    {
        protected readonly Button btnOK = new Button { Text = "OK", DialogResult = DialogResult.OK };
        protected readonly Button btnCancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel };

        public bool IsOK { get; private set; }

        public UIEditForm()
        {
            var buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, FlowDirection = FlowDirection.RightToLeft, Height = 36 };
            buttons.Controls.AddRange(new Control[] { btnCancel, btnOK });
            Controls.Add(buttons);
            AcceptButton = btnOK;
            CancelButton = btnCancel;
            StartPosition = FormStartPosition.CenterParent;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = MinimizeBox = false;
            btnOK.Click += (s, e) => IsOK = true;
        }
    }

    public static class UIFormExtensions
    {
        /// <summary>The answer a test gives in place of the user; while it is null the dialogs are shown.</summary>
        public static bool? TestAnswer;

        public static bool ShowAskDialog(this Form form, string title, string message, UIStyle style, bool showMask)
            => TestAnswer ?? MessageBox.Show(message, title, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes;

        public static void ShowWarningDialog(this Form form, string message, bool showMask)
        {
            if (TestAnswer == null)
                MessageBox.Show(message, "", MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }

        public static void ShowContextMenuStrip(this Control control, ContextMenuStrip menu, int x, int y)
            => menu.Show(control, x, y);
    }
}
