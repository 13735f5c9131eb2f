using EAStandIn;
using Mono.Data.Sqlite;
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace EmfAddin.Tests
{
    /// <summary>
    /// The model of stubs/EA/sample.sql in a temporary file, opened in the EA stand-in's window, which
    /// starts the add-in as EA does.
    /// </summary>
    public sealed class SampleModel : IDisposable
    {
        public readonly string File = Path.GetTempFileName();
        public readonly MainWindow Window;

        /// <summary>
        /// Closes each dialog that has stayed open for two of its ticks, so that a test whose job
        /// opens a dialog that it does not answer fails instead of waiting.
        /// </summary>
        private readonly Timer watchdog = new Timer { Interval = 5000 };

        public SampleModel()
        {
            using (SqliteConnection connection = new SqliteConnection("Data Source=" + File))
            {
                connection.Open();
                string script = System.IO.File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "sample.sql"));
                new SqliteCommand(script, connection).ExecuteNonQuery();
            }
            Window = new MainWindow(File);
            Window.Show();
            Form[] open = new Form[0];
            watchdog.Tick += (sender, e) =>
            {
                Form[] stuck = open;
                open = Application.OpenForms.Cast<Form>().Where(form => form.Modal).ToArray();
                foreach (Form dialog in open.Intersect(stuck))
                {
                    dialog.Close();
                }
            };
            watchdog.Start();
        }

        public EmfAddin Addin => Window.Addin;
        public ModelRepository Repository => Window.Repository;

        /// <summary>
        /// Selects the package in the project browser.
        /// </summary>
        public void Select(int packageID)
        {
            Window.ShowInBrowser(Repository.GetPackageByID(packageID));
        }

        /// <summary>
        /// The control of that name in the window: "EMF" is the EMF tab and the docked EMF window.
        /// </summary>
        public T Find<T>(string name) where T : Control
        {
            return Window.Controls.Find(name, true).OfType<T>().Single();
        }

        public static string Text(Control control, string name)
        {
            return control.Controls.Find(name, true).Single().Text;
        }

        /// <summary>
        /// The last dialog that AnswerNextDialog answered.
        /// </summary>
        private static Form answered;

        /// <summary>
        /// Answers the next dialog that opens as its user would: types the text, if any, into the
        /// control that has the focus, then presses the dialog's accept or cancel button. Gives the
        /// dialog once answered.
        /// </summary>
        public static Func<Form> AnswerNextDialog(string text, bool accept)
        {
            Form dialog = null;
            Timer timer = new Timer { Interval = 200 };
            timer.Tick += (sender, e) =>
            {
                Form last = Application.OpenForms.Cast<Form>().Last();
                if (last.Modal && last != answered)
                {
                    timer.Dispose();
                    answered = dialog = last;
                    Control focused = dialog;
                    while (focused is ContainerControl container && container.ActiveControl != null)
                    {
                        focused = container.ActiveControl;
                    }
                    if (text != null)
                    {
                        focused.Text = text;
                    }
                    (accept ? dialog.AcceptButton : dialog.CancelButton).PerformClick();
                }
            };
            timer.Start();
            return () => dialog;
        }

        public void Dispose()
        {
            watchdog.Dispose();
            Window.Dispose();
            System.IO.File.Delete(File);
        }
    }
}
