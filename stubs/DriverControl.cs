// Stand-in for the host editor's base library (ComSystem.BaseClasses.EditDriver), which can't be had:
// only the members that the plug-in calls, doing the real exchange with each driver's data.
namespace ComSystem.BaseClasses.EditDriver
{
    using System;
    using System.Collections.Generic;
    using System.Windows.Forms;

    /// <summary>What NewGUI hands out; the host exchanges the panel's data through it.</summary>
    public interface IDriverControl
    {
        uint DoDataExchange(bool bSave);
    }

    /// <summary>The data of one driver: for each key its stored value and its default.</summary>
    public class DriverData
    {
        public Dictionary<string, string> Value = new Dictionary<string, string>();
        public Dictionary<string, string> Default = new Dictionary<string, string>();
    }

    /// <summary>A settings panel that exchanges its controls with the driver data.</summary>
    public class DriverControl : UserControl, IDriverControl
    {
        public string Group;
        public DriverData DriverAPIs;
        /// <summary>Key to title of each setting that the panel edits.</summary>
        protected Dictionary<string, string> m_TitleTbl = new Dictionary<string, string>();

        public virtual uint DoDataExchange(bool bSave)
        {
            return 0;
        }

        public Control ControlGet(string name)
        {
            return Controls[name];
        }

        /// <summary>bSave stores the control's Text under key, else the stored value becomes its Text.</summary>
        protected void DDX_Text(bool bSave, Control control, string key)
        {
            if (bSave)
                DriverAPIs.Value[key] = control.Text;
            else
            {
                control.Text = DriverAPIs.Value[key];
                // Mono's NumericUpDown may leave a written text unparsed: its value follows the
                // text here, kept within its range, as a read of Value does on .NET.
                NumericUpDown ud = control as NumericUpDown;
                decimal number;
                if (ud != null && decimal.TryParse(ud.Text, out number))
                    ud.Value = Math.Max(ud.Minimum, Math.Min(ud.Maximum, number));
            }
        }

        /// <summary>The check box as "1" or "0".</summary>
        protected void DDX_Check(bool bSave, CheckBox box, string key)
        {
            if (bSave)
                DriverAPIs.Value[key] = box.Checked ? "1" : "0";
            else
                box.Checked = DriverAPIs.Value[key] == "1";
        }

        /// <summary>The combo box's item i as codes[i].</summary>
        protected void DDX_Combo(bool bSave, ComboBox combo, string key, string[] codes)
        {
            if (bSave)
                DriverAPIs.Value[key] = codes[combo.SelectedIndex];
            else
                combo.SelectedIndex = Array.IndexOf(codes, DriverAPIs.Value[key]);
        }

        /// <summary>bSave stores the default of each titled key; the panel then shows the stored values.</summary>
        public void SetDefaultValue(bool bSave)
        {
            if (bSave)
                foreach (string key in m_TitleTbl.Keys)
                    DriverAPIs.Value[key] = DriverAPIs.Default[key];
            DoDataExchange(false);
        }

        /// <summary>One "title: stored value" line for each titled key.</summary>
        public string GetSummary()
        {
            List<string> lines = new List<string>();
            foreach (KeyValuePair<string, string> title in m_TitleTbl)
                lines.Add(title.Value + ": " + DriverAPIs.Value[title.Key]);
            return string.Join(Environment.NewLine, lines);
        }
    }

    /// <summary>The host's device panel, shared by the device groups.</summary>
    public class DeviceControl : DriverControl
    {
    }

    /// <summary>Hands out a driver's panels and holds each driver's data.</summary>
    public abstract class DriverProperty
    {
        private Dictionary<uint, DriverData> drivers = new Dictionary<uint, DriverData>();

        public abstract IDriverControl NewGUI(uint DriverID, string Group);
        public abstract object GetPropertySummary(uint DriverID, string strKey);
        public abstract object GetPropertyName(uint DriverID);
        public abstract object GetPropertyMakerName(uint DriverID);

        /// <summary>1 when the driver holds Key, else 0.</summary>
        public virtual uint InQuiry(uint DriverID, string Key)
        {
            return DriverAPIs(DriverID).Value.ContainsKey(Key) ? 1u : 0u;
        }

        /// <summary>The data of the driver, the same object for the same id.</summary>
        public DriverData DriverAPIs(uint DriverID)
        {
            DriverData data;
            if (!drivers.TryGetValue(DriverID, out data))
                drivers[DriverID] = data = new DriverData();
            return data;
        }
    }
}
