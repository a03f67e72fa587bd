/*
 * Settings dialog that loads an AppSettings object into its controls, lets the user edit login,
 * phone filtering, delay intervals and blocked URLs, and writes the values back into Session.Cfg
 * when OK is clicked. Load fills the controls through SetCfg and only then sets SdhInit, so the
 * change handlers fired during that fill skip rebuilding the phone-prefix preview. Reset feeds a
 * fresh AppSettings to the same SetCfg. The phone format combo and the checkbox write to
 * Session.Cfg as soon as they change, before OK.
 */
namespace Obsalin
{
    using Sunny.UI;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Windows.Forms;

    /// <summary>
    /// 配置专用窗口
    /// </summary>
    public partial class FrmGartaRelSetting : UIEditForm
    { 
        #region 初始化变量
        AppSession Session;
        /// <summary>
        /// Stays false until Load has filled the controls, so handlers fired by SetCfg do not
        /// rebuild the preview part-way through.
        /// </summary>
        bool SdhInit = false;
        #endregion

        #region UI自动生成组件
        private IContainer components = null;

        private UITabControl Tab1;
        private System.Windows.Forms.TabPage TabOptions;
        private System.Windows.Forms.TabPage TabFilters;
        private UITextBox FilterUrls;
        private UILabel LblFilterUrls;
        private UILabel LblSecond1;
        private UITextBox IntervalListMin;
        private UILabel LblIntervalList;
        private UILabel uiLabel11;
        private UITextBox IntervalListMax;
        private UILabel uiLabel7;
        private UITextBox IntervalNextPageMax;
        private UILabel LblSecond2;
        private UITextBox IntervalNextPageMin;
        private UILabel LblIntervalNextPage;
        private UILabel uiLabel1;
        private UITextBox IntervalDetailMax;
        private UILabel LblSecond3;
        private UITextBox IntervalDetailMin;
        private UILabel LblIntervalDetail;
        private UISymbolButton BtnReset;
        private UITextBox Password;
        private UILabel LblPassword;
        private UITextBox Username;
        private UILabel LblUsername;
        private UILabel LblLogin;
        private UILabel LblInterval;
        private UILabel LblOptions;
        private UICheckBox IsSaveOnlyHasPhone;
        private UILabel FilterPhoneInitialInfo;
        private UITextBox FilterPhoneInitial;
        private UILabel LblPhoneFormat;
        private UILabel LblFilterPhoneInitial;
        private UIComboBox PhoneFormat;

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="session"></param>
        public FrmGartaRelSetting(AppSession session)
        {
            //初始化插件启动参数
            components = null;

            // Must run before the controls are touched below; until it runs the tab pages and
            // labels are null.
            InitializeComponent();

            Session = session;

            //固定颜色
            TabOptions.BackColor = BackColor;
            TabFilters.BackColor = BackColor;
            //固定显示语言
            App.TranslateForms.Add(this); 
            // Sets every visible caption from BaseConfig<CT>.Current, so the form opens in the
            // current language.
            TranslateForm();
        }

        private void PhoneFormat_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Written at once, so changing the combo alters Session.Cfg even if the dialog is then
            // cancelled.
            Session.Cfg.PhoneFormat = PhoneFormat.Text; 
            if (SdhInit) SetFilterPhoneInitial();
        }

        /// <summary>
        /// FrmGartaRelSetting
        /// </summary>
        private void FrmGartaRelSetting_Load(object sender, EventArgs e)
        {
            // Fills the controls while SdhInit is still false; the single call below then builds
            // the preview once from the finished values.
            SetCfg(Session.Cfg);

            SdhInit = true;
            SetFilterPhoneInitial();
        }

        /// <summary>
        /// 重置
        /// </summary>
        private void BtnReset_Click(object sender, EventArgs e)
        {
            //这里只是重新生成了AppSettings配置信息对象，是给界面用的，然后走SetCfg方法对话设置给界面，
            //注意：这里并不涉及到读取文件，因此在调用前不需要清空文件，只有当调用保存的时候才需要重新写入相应的文件。
            AppSettings cfg = new AppSettings();

            //对应窗口内对象赋值
            SetCfg(cfg);
        }

        /// <summary>
        /// 点击控件事件
        /// </summary>
        private void IsSaveOnlyHasPhone_CheckedChanged(object sender, EventArgs e)
        {
            // Like the phone format, this goes straight into Session.Cfg without waiting for OK.
            Session.Cfg.IsSaveOnlyHasPhone = IsSaveOnlyHasPhone.Checked;
        }
        #endregion

        /// <summary>
        /// 确定按钮的点击
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            // Progress marker for the log: 0 means the phone assignments failed, 2 means the
            // default filling failed, 3 means a number conversion or a later assignment failed.
            // For example, "abc" in IntervalListMin throws FormatException and is logged as (3).
            int err = 0;

            try
            {
                //注意：这里统一不调用BaseXXX类，直接赋值，省去循环赋值提高速度
                Session.Cfg.PhoneFormat = PhoneFormat.Text;
                Session.Cfg.FilterPhoneInitial = FilterPhoneInitial.Text; err += 2;

                //过滤异常内容
                if (IntervalListMin.Text == "") IntervalListMin.Text = "5";
                // Blank interval boxes get fixed fallback values, so Convert.ToInt32 below only
                // throws on non-numeric or out-of-range text.
                if (IntervalListMax.Text == "") IntervalListMax.Text = "9";
                if (IntervalNextPageMin.Text == "") IntervalNextPageMin.Text = "10";
                if (IntervalNextPageMax.Text == "") IntervalNextPageMax.Text = "20";
                if (IntervalDetailMin.Text == "") IntervalDetailMin.Text = "10";
                if (IntervalDetailMax.Text == "") IntervalDetailMax.Text = "30";
                // When Right(1) yields a comma, the text is cut to Left(Length - 1), so one
                // trailing comma is dropped; "a,b,," becomes "a,b,".
                if (FilterUrls.Text.Right(1) == ",") FilterUrls.Text = FilterUrls.Text.Left(FilterUrls.Text.Length - 1);
                err += 1;

                Session.Cfg.Username = Username.Text;
                // The password is stored only in the form EncryptRSA returns; SetCfg reverses it
                // with DecryptRSA.
                Session.Cfg.Password = Password.Text.EncryptRSA("");
                Session.Cfg.IsSaveOnlyHasPhone = IsSaveOnlyHasPhone.Checked;

                // Session.Cfg is written field by field, so a throw here leaves the fields
                // assigned above already updated.
                Session.Cfg.IntervalListMin = Convert.ToInt32(IntervalListMin.Text);
                Session.Cfg.IntervalListMax = Convert.ToInt32(IntervalListMax.Text);
                Session.Cfg.IntervalNextPageMin = Convert.ToInt32(IntervalNextPageMin.Text);
                Session.Cfg.IntervalNextPageMax = Convert.ToInt32(IntervalNextPageMax.Text);
                Session.Cfg.IntervalDetailMin = Convert.ToInt32(IntervalDetailMin.Text);
                Session.Cfg.IntervalDetailMax = Convert.ToInt32(IntervalDetailMax.Text);

                Session.Cfg.FilterUrls = FilterUrls.Text;
                Session.LastUpdate = DateTime.Now;
            }
            catch (Exception ex)
            {
                App.Debug(string.Format("例外于界面操作({0})：\n{1}", err, ex.Message), "FrmGartaRelSetting");
                // Resetting DialogResult keeps the dialog open after the error so the user can
                // correct the input.
                DialogResult = DialogResult.None;
                MessageBox.Show(this, ex.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        private void FilterPhoneInitial_TextChanged(object sender, EventArgs e)
        {
            // Rebuilds the preview on every edit after Load.
            if (SdhInit) SetFilterPhoneInitial();
        }

        /// <summary>
        /// 对象赋值
        /// </summary>
        public void SetCfg(AppSettings cfg)
        {
            Username.Text = cfg.Username;
            // Cleared first so a setting with no stored password leaves the box empty rather than
            // showing the previous text.
            Password.Text = "";
            FilterPhoneInitial.Text = cfg.FilterPhoneInitial;
            // FindStringExact returns -1 when the stored format is not in the list, which clears
            // the selection. This assignment can raise SelectedIndexChanged, which writes the
            // combo text back to Session.Cfg.PhoneFormat.
            PhoneFormat.SelectedIndex = PhoneFormat.FindStringExact(cfg.PhoneFormat);
            if (!string.IsNullOrEmpty(cfg.Password)) Password.Text = cfg.Password.DecryptRSA("");
            IsSaveOnlyHasPhone.Checked = cfg.IsSaveOnlyHasPhone;
            IntervalListMin.Text = cfg.IntervalListMin.ToString();
            IntervalListMax.Text = cfg.IntervalListMax.ToString();
            IntervalNextPageMin.Text = cfg.IntervalNextPageMin.ToString();
            IntervalNextPageMax.Text = cfg.IntervalNextPageMax.ToString();
            IntervalDetailMin.Text = cfg.IntervalDetailMin.ToString();
            IntervalDetailMax.Text = cfg.IntervalDetailMax.ToString();
            FilterUrls.Text = cfg.FilterUrls;
        }

        /// <summary>
        /// 翻译
        /// </summary>
        public void TranslateForm()
        {
            // All captions come from this one instance, so re-running the method after a language
            // change refreshes the form.
            CT ct = BaseConfig<CT>.Current;

            Text = ct.Options;

            //TabList
            TabOptions.Text = ct.Options;
            TabFilters.Text = ct.Filters;

            //TabOptions
            LblLogin.Text = ct.Login;
            LblUsername.Text = ct.Username;
            LblPassword.Text = ct.Password;
            LblOptions.Text = ct.Options;
            IsSaveOnlyHasPhone.Text = ct.IsSaveOnlyHasPhone;
            LblInterval.Text = ct.Interval;
            LblIntervalList.Text = ct.GetList;
            LblIntervalNextPage.Text = ct.NextPage;
            LblIntervalDetail.Text = ct.GetDetail;
            LblSecond1.Text = ct.Seconds;
            LblSecond2.Text = ct.Seconds;
            LblSecond3.Text = ct.Seconds;

            //TabFilters
            LblFilterUrls.Text = ct.FilterBlockedUrls;
            BtnReset.Text = ct.ResetDefault;
        }

        /// <summary>
        /// SetFilterPhoneInitial
        /// </summary>
        public void SetFilterPhoneInitial()
        {
            // Stays empty when the format or the filter is blank or parsing throws, so the label
            // then shows only the comma and the PhoneInitial text.
            string str = "";

            try
            {
                //过滤不需要的字符
                FilterPhoneInitial.Text = FilterPhoneInitial.Text.Replace(" ", "");
                // Saved after stripping spaces, so Session.Cfg holds the cleaned list even before
                // OK.
                Session.Cfg.FilterPhoneInitial = FilterPhoneInitial.Text;

                //先过滤出 { 内部的 部份
                if (PhoneFormat.Text != "" && FilterPhoneInitial.Text != "")
                {
                    //过滤 { } 內容
                    string substr = PhoneFormat.Text.GetBetween("{", "}");

                    //再循环后插入内容
                    if (FilterPhoneInitial.Text != "")
                    {
                        List<string> items = new List<string>();
                        // StringSplitOptions.None keeps empty pieces. If GetBetween returned "X",
                        // filter "13,15," becomes "X13揃,X15揃,X揃".
                        foreach (string line in FilterPhoneInitial.Text.Split(",", StringSplitOptions.None))
                        {
                            items.Add(substr + line + "揃");
                        }
                        str = string.Join(",", items);
                    }
                }
            }
            catch (Exception ex)
            {
                // Errors are only logged; the label is still updated below with whatever str
                // holds.
                App.Debug("窗口操作解析号码段出错：" + ex.Message, "");
            }

            //显示效果
            FilterPhoneInitialInfo.Text = (str) + "，" + BaseConfig<CT>.Current.PhoneInitial;
        }
        #region 释放资源
        protected override void Dispose(bool disposing)
        {
            // Releases the designer container only on explicit disposal; finalizer calls skip
            // managed objects.
            if (disposing && (components != null)) components.Dispose();
             
            base.Dispose(disposing);
        }
        #endregion

    }
}
