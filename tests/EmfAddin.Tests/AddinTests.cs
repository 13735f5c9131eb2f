/*
 * Checks what the add-in offers once started: the Ecore Profile technology in the repository, the
 * EMF submenu, and a tree-view item only for EPackages.
 */
using Xunit;

namespace EmfAddin.Tests
{
    public class AddinTests
    {
        [Fact]
        public void ConnectingLoadsTheEcoreTechnology()
        {
            using (SampleModel model = new SampleModel())
            {
                Assert.Contains("name=\"Ecore Profile\"", model.Repository.Technology);
            }
        }

        [Fact]
        public void MainMenuOffersTheEmfSubmenuWithItsFourItems()
        {
            var addin = new EmfAddin();
            // An empty parent name asks for the top menu. The leading dash marks "EMF" as a
            // submenu, whose items come from asking again with "-EMF".
            Assert.Equal("-EMF", addin.EA_GetMenuItems(null, "MainMenu", ""));
            Assert.Equal(
                new[] { "EClass integrity check", "EPackage integrity check", "Show EMF Edit View", "Validate Model" },
                addin.EA_GetMenuItems(null, "MainMenu", "-EMF"));
        }

        [Fact]
        public void TreeViewOffersThePropertiesDialogForEPackagesOnly()
        {
            using (SampleModel model = new SampleModel())
            {
                model.Window.ShowInBrowser(model.Repository.GetPackageByID(2));
                Assert.Equal("Edit EMF Properties...", model.Addin.EA_GetMenuItems(model.Repository, "TreeView", ""));
                // Package 1 is no EPackage, so the add-in returns null and the tree view offers
                // nothing.
                model.Window.ShowInBrowser(model.Repository.GetPackageByID(1));
                Assert.Null(model.Addin.EA_GetMenuItems(model.Repository, "TreeView", ""));
            }
        }
    }
}
