namespace Obsalin
{
    using Sunny.UI;
    using System.Drawing;
    using System.Windows.Forms;

    partial class FrmGartaRelSetting
    {
        /// <summary>
        /// 界面布局
        /// </summary>
        private void InitializeComponent()
        {
            Tab1 = new UITabControl { Name = "Tab1", Dock = DockStyle.Fill };
            TabOptions = new TabPage { Name = "TabOptions" };
            TabFilters = new TabPage { Name = "TabFilters" };

            LblLogin = new UILabel { Name = "LblLogin", Location = new Point(10, 10), Size = new Size(300, 23), Font = new Font(Font, FontStyle.Bold) };
            LblUsername = new UILabel { Name = "LblUsername", Location = new Point(20, 40), Size = new Size(120, 23) };
            Username = new UITextBox { Name = "Username", Location = new Point(150, 40), Size = new Size(220, 23) };
            LblPassword = new UILabel { Name = "LblPassword", Location = new Point(20, 70), Size = new Size(120, 23) };
            Password = new UITextBox { Name = "Password", Location = new Point(150, 70), Size = new Size(220, 23), UseSystemPasswordChar = true };

            LblOptions = new UILabel { Name = "LblOptions", Location = new Point(10, 105), Size = new Size(300, 23), Font = new Font(Font, FontStyle.Bold) };
            IsSaveOnlyHasPhone = new UICheckBox { Name = "IsSaveOnlyHasPhone", Location = new Point(20, 132), Size = new Size(350, 23) };
            LblPhoneFormat = new UILabel { Name = "LblPhoneFormat", Location = new Point(20, 162), Size = new Size(120, 23), Text = "Phone format" };
            PhoneFormat = new UIComboBox { Name = "PhoneFormat", Location = new Point(150, 162), Size = new Size(120, 23), DropDownStyle = ComboBoxStyle.DropDownList };
            PhoneFormat.Items.AddRange(new object[] { "+{62}", "{62}", "0" });
            LblFilterPhoneInitial = new UILabel { Name = "LblFilterPhoneInitial", Location = new Point(20, 192), Size = new Size(120, 23), Text = "Phone initials" };
            FilterPhoneInitial = new UITextBox { Name = "FilterPhoneInitial", Location = new Point(150, 192), Size = new Size(220, 23) };
            FilterPhoneInitialInfo = new UILabel { Name = "FilterPhoneInitialInfo", Location = new Point(150, 220), Size = new Size(340, 23) };

            LblInterval = new UILabel { Name = "LblInterval", Location = new Point(10, 252), Size = new Size(300, 23), Font = new Font(Font, FontStyle.Bold) };
            LblIntervalList = new UILabel { Name = "LblIntervalList", Location = new Point(20, 282), Size = new Size(120, 23) };
            IntervalListMin = new UITextBox { Name = "IntervalListMin", Location = new Point(150, 282), Size = new Size(50, 23) };
            uiLabel11 = new UILabel { Name = "uiLabel11", Location = new Point(205, 282), Size = new Size(20, 23), Text = "~" };
            IntervalListMax = new UITextBox { Name = "IntervalListMax", Location = new Point(230, 282), Size = new Size(50, 23) };
            LblSecond1 = new UILabel { Name = "LblSecond1", Location = new Point(290, 282), Size = new Size(100, 23) };
            LblIntervalNextPage = new UILabel { Name = "LblIntervalNextPage", Location = new Point(20, 312), Size = new Size(120, 23) };
            IntervalNextPageMin = new UITextBox { Name = "IntervalNextPageMin", Location = new Point(150, 312), Size = new Size(50, 23) };
            uiLabel7 = new UILabel { Name = "uiLabel7", Location = new Point(205, 312), Size = new Size(20, 23), Text = "~" };
            IntervalNextPageMax = new UITextBox { Name = "IntervalNextPageMax", Location = new Point(230, 312), Size = new Size(50, 23) };
            LblSecond2 = new UILabel { Name = "LblSecond2", Location = new Point(290, 312), Size = new Size(100, 23) };
            LblIntervalDetail = new UILabel { Name = "LblIntervalDetail", Location = new Point(20, 342), Size = new Size(120, 23) };
            IntervalDetailMin = new UITextBox { Name = "IntervalDetailMin", Location = new Point(150, 342), Size = new Size(50, 23) };
            uiLabel1 = new UILabel { Name = "uiLabel1", Location = new Point(205, 342), Size = new Size(20, 23), Text = "~" };
            IntervalDetailMax = new UITextBox { Name = "IntervalDetailMax", Location = new Point(230, 342), Size = new Size(50, 23) };
            LblSecond3 = new UILabel { Name = "LblSecond3", Location = new Point(290, 342), Size = new Size(100, 23) };

            LblFilterUrls = new UILabel { Name = "LblFilterUrls", Location = new Point(10, 10), Size = new Size(460, 23) };
            FilterUrls = new UITextBox { Name = "FilterUrls", Location = new Point(10, 38), Size = new Size(470, 270), Multiline = true, ScrollBars = ScrollBars.Vertical };
            BtnReset = new UISymbolButton { Name = "BtnReset", Location = new Point(10, 318), Size = new Size(140, 30) };

            TabOptions.Controls.AddRange(new Control[]
            {
                LblLogin, LblUsername, Username, LblPassword, Password,
                LblOptions, IsSaveOnlyHasPhone, LblPhoneFormat, PhoneFormat, LblFilterPhoneInitial, FilterPhoneInitial, FilterPhoneInitialInfo,
                LblInterval, LblIntervalList, IntervalListMin, uiLabel11, IntervalListMax, LblSecond1,
                LblIntervalNextPage, IntervalNextPageMin, uiLabel7, IntervalNextPageMax, LblSecond2,
                LblIntervalDetail, IntervalDetailMin, uiLabel1, IntervalDetailMax, LblSecond3
            });
            TabFilters.Controls.AddRange(new Control[] { LblFilterUrls, FilterUrls, BtnReset });
            Tab1.TabPages.AddRange(new[] { TabOptions, TabFilters });
            Controls.Add(Tab1);
            Tab1.BringToFront();

            Name = "FrmGartaRelSetting";
            ClientSize = new Size(510, 460);
            StartPosition = FormStartPosition.CenterParent;

            Load += FrmGartaRelSetting_Load;
            PhoneFormat.SelectedIndexChanged += PhoneFormat_SelectedIndexChanged;
            BtnReset.Click += BtnReset_Click;
            IsSaveOnlyHasPhone.CheckedChanged += IsSaveOnlyHasPhone_CheckedChanged;
            FilterPhoneInitial.TextChanged += FilterPhoneInitial_TextChanged;
            btnOK.Click += btnOK_Click;
        }
    }
}
