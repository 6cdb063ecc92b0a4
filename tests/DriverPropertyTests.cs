/*
 * Tests fill driver 1's data with lan and node keys, each with a value and a default, and then ask
 * NewGUI for each group's panel. Each test loads the panel from the data with
 * DoDataExchange(false). It then changes controls, either through their values or by typing raw
 * text, and saves with DoDataExchange(true). The tests check the stored dictionary, the control
 * texts and the summaries built from the data. xUnit builds a new instance for every test, so each
 * test starts from the values the constructor sets.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using ComSystem.BaseClasses.EditDriver;
using ComSystem.Drivers.CYLALIO_LETH;
using DriverProperty = ComSystem.Drivers.CYLALIO_LETH.DriverProperty;
using PortLANControl = ComSystem.Drivers.CYLALIO_LETH.PortLANControl;
using Xunit;

public class DriverPropertyTests
{
    private readonly DriverProperty property = new DriverProperty();
    /// <summary>
    /// This is the very dictionary held as data.Value, so reading it after a save shows what the
    /// panel wrote.
    /// </summary>
    private readonly Dictionary<string, string> stored;

    public DriverPropertyTests()
    {
        DriverData data = property.DriverAPIs(1);
        // Each entry is a key, a value and a default, split on spaces; for example, "[lan],txwait
        // 5 0" stores value 5 and default 0.
        string[] lines = {
            "[lan],myport 2000 1024", "[lan],timeout 30 10", "[lan],retry 3 2", "[lan],txwait 5 0",
            "[lan],portauto 1 0", "[node],model 1 4", "[node],ipaddress 127.0.0.2 127.0.0.1", "[node],portno 5000 1024" };
        foreach (string[] line in lines.Select(l => l.Split(' ')))
        {
            data.Value[line[0]] = line[1];
            data.Default[line[0]] = line[2];
        }
        stored = data.Value;
    }

    /// <summary>
    /// Loading right away makes the control texts match the stored values before a test changes
    /// anything.
    /// </summary>
    private DriverControl Panel(string group)
    {
        DriverControl panel = (DriverControl)property.NewGUI(1, group);
        panel.DoDataExchange(false);
        return panel;
    }

    private static string[] Texts(DriverControl panel, params string[] names)
    {
        return names.Select(name => panel.ControlGet(name).Text).ToArray();
    }

    private string[] Stored(params string[] keys)
    {
        return keys.Select(key => stored[key]).ToArray();
    }

    /// <summary>Types into the up-down's text box, as a person does, without validating it.</summary>
    private static void Type(DriverControl panel, string name, string text)
    {
        // Setting the inner box's text leaves Value and its range alone, so the save meets the raw
        // text just as typed.
        panel.ControlGet(name).Controls.OfType<TextBox>().Single().Text = text;
    }

    [Fact]
    public void NewGUIHandsOutEachGroupsPanelWithTheDriverData()
    {
        // Five group names map to three panel types, and all three device groups share
        // DeviceControl.
        var groups = new[] {
            Tuple.Create("guiportlan", typeof(PortLANControl)),
            Tuple.Create("guimachinelan", typeof(MachineLANControl)),
            Tuple.Create("guibitdevice", typeof(DeviceControl)),
            Tuple.Create("guiworddevice", typeof(DeviceControl)),
            Tuple.Create("guidsystemdevice", typeof(DeviceControl)) };
        foreach (var group in groups)
        {
            DriverControl panel = (DriverControl)property.NewGUI(1, group.Item1);
            Assert.IsType(group.Item2, panel);
            Assert.Equal(group.Item1, panel.Group);
            // Every panel holds the same data object that DriverAPIs returns, not a copy.
            Assert.Same(property.DriverAPIs(1), panel.DriverAPIs);
        }
        // A group without a panel gives null, which a host has to check.
        Assert.Null(property.NewGUI(1, "guiserial"));
    }

    [Fact]
    public void PortLanPanelShowsAndStoresItsFiveKeys()
    {
        DriverControl panel = Panel("guiportlan");
        CheckBox autoAlloc = (CheckBox)panel.ControlGet("chAutoAlloc");
        Assert.Equal(new[] { "2000", "30", "3", "5" }, Texts(panel, "udMyPort", "udTimeout", "udRetry", "udTxWait"));
        // The stored portauto value "1" shows as a ticked box.
        Assert.True(autoAlloc.Checked);

        ((NumericUpDown)panel.ControlGet("udMyPort")).Value = 3000;
        ((NumericUpDown)panel.ControlGet("udTimeout")).Value = 127;
        ((NumericUpDown)panel.ControlGet("udRetry")).Value = 0;
        ((NumericUpDown)panel.ControlGet("udTxWait")).Value = 255;
        autoAlloc.Checked = false;
        // A save returns 0 when it succeeds, and the cleared box is stored as "0".
        Assert.Equal(0u, ((IDriverControl)panel).DoDataExchange(true));
        Assert.Equal(new[] { "3000", "127", "0", "255", "0" }, Stored("[lan],myport", "[lan],timeout", "[lan],retry", "[lan],txwait", "[lan],portauto"));
    }

    [Fact]
    public void PortLanPanelRevertsAnInvalidEntryToTheLastLoadedOrSavedValue()
    {
        DriverControl panel = Panel("guiportlan");
        // Each of these four entries is refused on save, and both the stored value and the control
        // text go back to what was loaded.
        Type(panel, "udMyPort", "0");
        Type(panel, "udTimeout", "");
        Type(panel, "udRetry", "1e");
        Type(panel, "udTxWait", "0255");
        panel.DoDataExchange(true);
        Assert.Equal(new[] { "2000", "30", "3", "5" }, Stored("[lan],myport", "[lan],timeout", "[lan],retry", "[lan],txwait"));
        Assert.Equal(new[] { "2000", "30", "3", "5" }, Texts(panel, "udMyPort", "udTimeout", "udRetry", "udTxWait"));

        ((NumericUpDown)panel.ControlGet("udTimeout")).Value = 60;
        panel.DoDataExchange(true);
        Type(panel, "udTimeout", "128");
        Type(panel, "udMyPort", "65536");
        panel.DoDataExchange(true);
        Assert.Equal(new[] { "2000", "60" }, Stored("[lan],myport", "[lan],timeout"));
    }

    [Fact]
    public void MachineLanPanelShowsAndStoresModelAddressAndPort()
    {
        MachineLANControl panel = (MachineLANControl)Panel("guimachinelan");
        ComboBox model = (ComboBox)panel.ControlGet("cmbSeries");
        Assert.Equal(4, model.Items.Count);
        // The stored model "1" selects index 2 of the four entries.
        Assert.Equal(2, model.SelectedIndex);
        Assert.Equal(new[] { "127.0.0.2", "5000" }, Texts(panel, "ipControl", "udDestPortNo"));

        // Model codes are not the list index: index 0 stores "4", 1 stores "0", 2 stores "1" and 3
        // stores "2".
        string[] codes = { "4", "0", "1", "2" };
        for (int index = 0; index < codes.Length; index++)
        {
            model.SelectedIndex = index;
            panel.DoDataExchange(true);
            Assert.Equal(codes[index], stored["[node],model"]);
        }
        panel.ControlGet("ipControl").Text = "10.0.0.7";
        ((NumericUpDown)panel.ControlGet("udDestPortNo")).Value = 8000;
        panel.DoDataExchange(true);
        Assert.Equal(new[] { "10.0.0.7", "8000" }, Stored("[node],ipaddress", "[node],portno"));

        // Text that is not a number leaves the port at the last saved 8000.
        Type(panel, "udDestPortNo", "x");
        panel.DoDataExchange(true);
        Assert.Equal("8000", stored["[node],portno"]);
    }

    [Fact]
    public void MachineLanDefaultButtonPutsTheDefaultsBack()
    {
        // The panel goes on a shown form because PerformClick acts only on a button that can be
        // selected.
        using (Form form = new Form())
        {
            MachineLANControl panel = (MachineLANControl)Panel("guimachinelan");
            form.Controls.Add(panel);
            form.Show();
            panel.bnDefault.PerformClick();
            // The button writes the node defaults into the stored data and back into the controls,
            // so "4" selects index 0; the lan keys stay as they were.
            Assert.Equal(new[] { "4", "127.0.0.1", "1024" }, Stored("[node],model", "[node],ipaddress", "[node],portno"));
            Assert.Equal(0, ((ComboBox)panel.ControlGet("cmbSeries")).SelectedIndex);
            Assert.Equal(new[] { "127.0.0.1", "1024" }, Texts(panel, "ipControl", "udDestPortNo"));
            Assert.Equal(new[] { "2000", "30" }, Stored("[lan],myport", "[lan],timeout"));
        }
    }

    [Fact]
    public void DestinationIpEntryTakesOnlyDigitsDotsAndBackspace()
    {
        using (Form form = new Form())
        {
            DriverControl panel = Panel("guimachinelan");
            form.Controls.Add(panel);
            form.Show();
            Control ip = panel.ControlGet("ipControl");
            // Clearing the text first means the typed characters make up the whole result.
            ip.Text = "";
            TextBox edit = ip.Controls.OfType<TextBox>().Single();
            edit.Focus();
            // WndProc is protected, so it is reached by reflection, and WM_CHAR messages sent
            // straight to the edit box pass through any key filter as real key presses would.
            MethodInfo wndProc = typeof(Control).GetMethod("WndProc", BindingFlags.NonPublic | BindingFlags.Instance);
            // The box keeps 1, 2, the dot and 3, drops the letter, the space and the dash, lets
            // backspace remove the 3, then adds 4, which gives "12.4".
            foreach (char key in "1a2.3 -\b4")
                wndProc.Invoke(edit, new object[] { Message.Create(edit.Handle, 0x0102 /* WM_CHAR */, (IntPtr)key, IntPtr.Zero) });
            Assert.Equal("12.4", ip.Text);
        }
    }

    [Fact]
    public void SummariesListEachGroupsTitledSettingsAsStored()
    {
        DriverControl panel = Panel("guiportlan");
        ((NumericUpDown)panel.ControlGet("udTimeout")).Value = 45;
        panel.DoDataExchange(true);

        // Each line pairs a title with the stored value and shows the saved 45, not the loaded 30;
        // the model appears as its stored code.
        Assert.Equal(string.Join(Environment.NewLine, "Local port: 2000", "Timeout: 45", "Retry: 3", "Send wait: 5",
            "Automatic port allocation: 1"), property.GetPropertySummary(1, "[lan,summary]"));
        Assert.Equal(string.Join(Environment.NewLine, "Model: 1", "Destination IP address: 127.0.0.2",
            "Destination port: 5000"), property.GetPropertySummary(1, "[node,summary]"));
        // A key without ",summary" has no summary.
        Assert.Null(property.GetPropertySummary(1, "[node]"));
    }

    [Fact]
    public void NameAndMakerNameComeFromTheStringResource()
    {
        Assert.Equal("CYLALIO_LETH", property.GetPropertyName(1));
        Assert.Equal("ComSystem", property.GetPropertyMakerName(1));
    }

    [Fact]
    public void InQuiryHandsOnToTheBase()
    {
        // A key the constructor set gives 1, while an unset key or driver 2 gives 0.
        Assert.Equal(1u, property.InQuiry(1, "[node],portno"));
        Assert.Equal(0u, property.InQuiry(1, "[node],retry"));
        Assert.Equal(0u, property.InQuiry(2, "[node],portno"));
    }
}
