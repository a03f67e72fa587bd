using System.Drawing;
using System.Windows.Forms;

namespace Obsalin
{
    /// <summary>
    /// The main window: one tab holding the tool window.
    /// </summary>
    public class FrmMenu : Form
    {
        private static TabPage TabTool;

        public FrmMenu()
        {
            var tool = new FrmGartaRel { TopLevel = false, FormBorderStyle = FormBorderStyle.None, Dock = DockStyle.Fill, Visible = true };
            TabTool = new TabPage(tool.Account);
            TabTool.Controls.Add(tool);
            var tabs = new TabControl { Dock = DockStyle.Fill };
            tabs.TabPages.Add(TabTool);
            Controls.Add(tabs);
            Text = tool.ToolName;
            ClientSize = new Size(920, 660);
        }

        /// <summary>
        /// Shows the account and its count of leads on the tool's tab.
        /// </summary>
        public static void UpdateTabMenu(string account, string count)
        {
            TabTool.Text = account + " (" + count + ")";
        }
    }
}
