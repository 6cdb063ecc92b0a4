// The host's part, no more: makes the plug-in's DriverProperty, reads driver 1's data from a file,
// shows the panel of the group named on the command line and prints what it stored.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using ComSystem.BaseClasses.EditDriver;
using DriverProperty = ComSystem.Drivers.CYLALIO_LETH.DriverProperty;

static class Program
{
    [STAThread]
    static int Main(string[] args)
    {
        // The first argument names the panel's group and the second the data file, which otherwise
        // is driver.txt beside the executable.
        string group = args.Length > 0 ? args[0] : "";
        string file = args.Length > 1 ? args[1] : Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "driver.txt");
        DriverProperty property = new DriverProperty();
        // Every call for driver 1 hands back the same data object the panels read and write, so
        // filling its Value and Default here is what the panel later shows.
        DriverData data = property.DriverAPIs(1);
        // One line a key: key, value, default, tab-separated.
        foreach (string line in File.ReadAllLines(file))
        {
            // Each line needs at least three tab-separated fields; a key repeated in the file
            // keeps its last line's value and default.
            string[] fields = line.Split('\t');
            data.Value[fields[0]] = fields[1];
            data.Default[fields[0]] = fields[2];
        }

        IDriverControl control = property.NewGUI(1, group);
        if (control == null)
        {
            Console.WriteLine("No panel for the group \"{0}\".", group);
            return 1;
        }
        Control panel = (Control)control;
        using (Form dialog = new Form())
        {
            Button ok = new Button();
            ok.Text = "OK";
            ok.DialogResult = DialogResult.OK;
            // The buttons sit 8 pixels under the panel; for a panel 200 high they land at y 208,
            // and the client height of 240 leaves 32 pixels for that row.
            ok.Location = new Point(8, panel.Height + 8);
            Button cancel = new Button();
            cancel.Text = "Cancel";
            cancel.DialogResult = DialogResult.Cancel;
            cancel.Location = new Point(88, panel.Height + 8);
            dialog.Controls.AddRange(new Control[] { panel, ok, cancel });
            dialog.AcceptButton = ok;
            dialog.CancelButton = cancel;
            // The width never drops below 170, so Cancel, placed at x 88, still fits next to OK.
            dialog.ClientSize = new Size(Math.Max(panel.Width, 170), panel.Height + 40);
            dialog.Text = group;
            // Loading the controls from the stored values must come before the dialog opens;
            // saving runs only on OK, so Cancel leaves the data as read from the file.
            control.DoDataExchange(false);
            if (dialog.ShowDialog() == DialogResult.OK)
                control.DoDataExchange(true);
        }

        foreach (KeyValuePair<string, string> entry in data.Value)
            Console.WriteLine("{0}\t{1}", entry.Key, entry.Value);
        Console.WriteLine(property.GetPropertySummary(1, "[node,summary]"));
        Console.WriteLine(property.GetPropertySummary(1, "[lan,summary]"));
        Console.WriteLine(property.GetPropertyName(1));
        Console.WriteLine(property.GetPropertyMakerName(1));
        return 0;
    }
}
