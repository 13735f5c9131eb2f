using Xunit;

namespace EmfAddin.Tests
{
    public class MenuTests
    {
        [Fact]
        public void MainMenuOffersTheEmfSubmenuWithItsFourItems()
        {
            var addin = new EmfAddin();
            Assert.Equal("-EMF", addin.EA_GetMenuItems(null, "MainMenu", ""));
            Assert.Equal(
                new[] { "EClass integrity check", "EPackage integrity check", "Show EMF Edit View", "Validate Model" },
                addin.EA_GetMenuItems(null, "MainMenu", "-EMF"));
        }
    }
}
