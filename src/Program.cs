using System;
using System.Reflection;
using System.Windows.Forms;
using System.Xml;

namespace AllCharsNS
{
    /// <summary>
    /// Edits the macros of the settings file named by the one argument in a grid, and saves the
    /// file when the window closes.
    /// </summary>
    static class Program
    {
        [STAThread]
        static void Main(string[] args)
        {
            ApplicationExpiry expiry = (ApplicationExpiry)Attribute.GetCustomAttribute(
                Assembly.GetExecutingAssembly(), typeof(ApplicationExpiry));
            if (expiry != null && DateTime.Today > expiry.ExpiryDate)
            {
                MessageBox.Show(string.Format("This version expired on {0:d}.", expiry.ExpiryDate));
                return;
            }

            XmlDocument document = new XmlDocument();
            document.Load(args[0]);
            DataGrid grid = new DataGrid();
            grid.Dock = DockStyle.Fill;
            grid.DataSource = new MacroDefinitions(document.DocumentElement);
            Form form = new Form();
            form.Controls.Add(grid);
            Application.Run(form);
            document.Save(args[0]);
        }
    }
}
