/*
 * Runs both integrity checks from the EMF menu and answers their issue dialogs. It compares the
 * listed issues, and the model afterwards, with what the check classes find when called directly.
 */
using EmfAddin.IntegrityChecks.Core;
using System;
using System.Windows.Forms;
using Xunit;

namespace EmfAddin.Tests
{
    public class IntegrityCheckTests
    {
        [Fact]
        public void EPackageCheckListsMissingTagsThatOnlyResolveAdds()
        {
            using (SampleModel model = new SampleModel())
            {
                // Cancelling the issue dialog resolves nothing, so a direct check afterwards still
                // finds the one issue.
                Func<Form> dialog = SampleModel.AnswerNextDialog(null, false);
                model.Addin.EA_MenuClick(model.Repository, "-EMF", "EPackage integrity check");
                Assert.Equal("EPackage Issues to Resolve", dialog().Text);
                Assert.Equal("1 Tagged value 'NS_Prefix' will be added to EPackage 'orders'." + Environment.NewLine, SampleModel.Text(dialog(), "problemTextBox"));
                Assert.Single(new EPackageTaggedValuesIntegerityCheck(model.Repository).Check());

                SampleModel.AnswerNextDialog(null, true);
                model.Addin.EA_MenuClick(model.Repository, "-EMF", "EPackage integrity check");
                // Once the accepted run has added the tag, a third run finds no issue and shows an
                // Information box instead of the issue list.
                dialog = SampleModel.AnswerNextDialog(null, true);
                model.Addin.EA_MenuClick(model.Repository, "-EMF", "EPackage integrity check");
                Assert.Equal("Information", dialog().Text);
            }
        }

        [Fact]
        public void EClassCheckListsNonClassesAndResolveRemovesOnlyTheirEClass()
        {
            using (SampleModel model = new SampleModel())
            {
                Func<Form> dialog = SampleModel.AnswerNextDialog(null, true);
                model.Addin.EA_MenuClick(model.Repository, "-EMF", "EClass integrity check");
                Assert.Equal("1: Stereotype 'EClass' will be removed from Enumeration 'Genre' with ID 6." + Environment.NewLine, SampleModel.Text(dialog(), "problemTextBox"));
                // Only the EClass stereotype is removed: the enumeration keeps its own stereotype,
                // and class 5 keeps EClass.
                Assert.Equal("enumeration", model.Repository.GetElementByID(6).StereotypeEx);
                Assert.Equal("EClass", model.Repository.GetElementByID(5).StereotypeEx);
                Assert.Empty(new EClassStereotypeIntegrityCheck(model.Repository).Check());
            }
        }
    }
}
