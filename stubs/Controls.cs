// Stand-in for the host editor's base library (ComSystem.BaseClasses.EditDriver), which can't be had:
// the LAN port panel and the IP address entry that the plug-in builds on.
namespace ComSystem.BaseClasses.EditDriver
{
    using System.Drawing;
    using System.Windows.Forms;

    public enum enMode
    {
        disable
    }

    /// <summary>The host's LAN port panel: local port, timeout, retry, send wait and automatic allocation.</summary>
    public class PortLANControl : DriverControl
    {
        protected enMode TcpMode;
        protected enMode UdpMode;

        public PortLANControl()
        {
            AddUpDown("udMyPort", "Local port", "myport", 1, 65535);
            AddUpDown("udTimeout", "Timeout", "timeout", 1, 127);
            AddUpDown("udRetry", "Retry", "retry", 0, 255);
            AddUpDown("udTxWait", "Send wait", "txwait", 0, 255);
            CheckBox chAutoAlloc = new CheckBox();
            chAutoAlloc.Name = "chAutoAlloc";
            AddRow(chAutoAlloc, "Automatic port allocation", "portauto");
            Button bnDefault = new Button();
            bnDefault.Name = "bnDefault";
            bnDefault.Text = "Default";
            bnDefault.Size = new Size(75, 23);
            bnDefault.Click += delegate { SetDefaultValue(true); };
            Controls.Add(bnDefault);
        }

        private void AddUpDown(string name, string title, string key, int min, int max)
        {
            NumericUpDown ud = new NumericUpDown();
            ud.Name = name;
            ud.Minimum = min;
            ud.Maximum = max;
            AddRow(ud, title, key);
        }

        /// <summary>Adds the control in a row of its own, its title on a label beside it.</summary>
        private void AddRow(Control control, string title, string key)
        {
            Label label = new Label();
            label.Text = title;
            label.Location = new Point(8, 12 + Controls.Count * 14);
            label.Width = 150;
            control.Location = new Point(160, label.Top - 3);
            Controls.Add(label);
            Controls.Add(control);
            m_TitleTbl["[lan]," + key] = title;
        }
    }

    /// <summary>An IP address entry: the dotted address is its Text, and the keys typed in it reach its KeyPress.</summary>
    public class IPControl : UserControl
    {
        private TextBox edit = new TextBox();

        public IPControl()
        {
            edit.Dock = DockStyle.Fill;
            edit.KeyPress += delegate(object sender, KeyPressEventArgs e) { OnKeyPress(e); };
            Controls.Add(edit);
        }

        public override string Text
        {
            get { return edit.Text; }
            set { edit.Text = value; }
        }
    }
}
