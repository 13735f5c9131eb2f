/*
 * Drives the EMF tab, the docked EMF window and the properties dialog through the add-in's menu
 * and notification calls. It checks that what they show follows the selected package, and that
 * what is typed or accepted reaches the repository.
 */
using EA;
using EmfAddin.Utils;
using System.Windows.Forms;
using Xunit;

namespace EmfAddin.Tests
{
    public class EditTests
    {
        [Fact]
        public void EditTabShowsTheSelectedEPackageAndWritesWhatIsTyped()
        {
            using (SampleModel model = new SampleModel())
            {
                model.Select(2);
                model.Addin.EA_MenuClick(model.Repository, "-EMF", "Show EMF Edit View");
                TabPage tab = model.Find<TabPage>("EMF");
                Assert.Equal("library", SampleModel.Text(tab, "nameTextBox"));
                Assert.Equal("lib", SampleModel.Text(tab, "nsPrefixTextBox"));
                // No save step follows: setting the text box alone writes the NS_URI tagged value
                // to package 2.
                tab.Controls.Find("nsUriTextBox", true)[0].Text = "http://example.org/books";
                Assert.Equal("http://example.org/books", model.Repository.GetPackageByID(2).Element.GetFirstTaggedValueValue("NS_URI"));
            }
        }

        [Fact]
        public void DockedWindowFollowsTheSelectionAndBothEditorsRedrawARename()
        {
            using (SampleModel model = new SampleModel())
            {
                // The docked window already exists, and selecting package 3 fills it without any
                // menu click.
                GroupBox window = model.Find<GroupBox>("EMF");
                model.Select(3);
                Assert.Equal("orders", SampleModel.Text(window, "nameTextBox"));
                model.Addin.ShowTabEMF(model.Repository);
                Package package = model.Repository.GetPackageByID(3);
                package.Name = "sales";
                package.Update();
                // The rename went through the repository, not the editors; after this
                // notification, carrying package 3's GUID, both editors show the new name.
                model.Addin.EA_OnNotifyContextItemModified(model.Repository, "{P3}", ObjectType.otPackage);
                Assert.Equal("sales", SampleModel.Text(window, "nameTextBox"));
                Assert.Equal("sales", SampleModel.Text(model.Find<TabPage>("EMF"), "nameTextBox"));
                model.Select(1);
                Assert.Equal("The selected element is not supported.", SampleModel.Text(window, "packageControl"));
            }
        }

        [Fact]
        public void PropertiesDialogSavesOnOkOnlyAndOnlyForEPackages()
        {
            using (SampleModel model = new SampleModel())
            {
                model.Select(2);
                // The dialog is modal and blocks EA_MenuClick, so its answer is set up first.
                // Typing "catalog" and then cancelling leaves the name unchanged.
                SampleModel.AnswerNextDialog("catalog", false);
                model.Addin.EA_MenuClick(model.Repository, "", "Edit EMF Properties...");
                Assert.Equal("library", model.Repository.GetPackageByID(2).Name);
                SampleModel.AnswerNextDialog("catalog", true);
                model.Addin.EA_MenuClick(model.Repository, "", "Edit EMF Properties...");
                Assert.Equal("catalog", model.Repository.GetPackageByID(2).Name);
                Assert.Equal("catalog", SampleModel.Text(model.Find<GroupBox>("EMF"), "nameTextBox"));

                model.Select(1);
                // For package 1, which is no EPackage, the menu item opens an error box instead of
                // the dialog; it is accepted and its title checked.
                System.Func<Form> dialog = SampleModel.AnswerNextDialog(null, true);
                model.Addin.EA_MenuClick(model.Repository, "", "Edit EMF Properties...");
                Assert.Equal("Error", dialog().Text);
            }
        }
    }
}
