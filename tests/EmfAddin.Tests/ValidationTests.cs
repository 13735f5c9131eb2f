using EA;
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace EmfAddin.Tests
{
    public class ValidationTests
    {
        private const string OUTPUT = "EMF Model Validation";
        private static readonly string Validator = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "EMFHeadlessValidator.exe");

        private static string[] Validate(SampleModel model, string validator)
        {
            // The add-in first asks for the validator in a modal dialog: the path is typed and
            // accepted, while a null path cancels the dialog.
            SampleModel.AnswerNextDialog(validator, validator != null);
            model.Addin.EA_MenuClick(model.Repository, "-EMF", "Validate Model");
            return Lines(model);
        }

        private static string[] Lines(SampleModel model)
        {
            ListBox output = model.Window.Output(OUTPUT);
            return output.Items.Cast<object>().Select(output.GetItemText).ToArray();
        }

        [Fact]
        public void ValidationListsEachFaultAndADoubleClickSelectsItsPackageUntilTheFileCloses()
        {
            using (SampleModel model = new SampleModel())
            {
                // Each line is a diagnostic's severity, a colon and its message, in the order the
                // validator printed them.
                Assert.Equal(new[]
                {
                    "ERROR: EPackage 'orders' has no NS_Prefix.",
                    "ERROR: The name of EPackage '2nd-shop' is not a well-formed Java identifier.",
                    "ERROR: The NS_URI 'shop model' of EPackage '2nd-shop' is not a well-formed absolute URI.",
                }, Validate(model, Validator));
                model.Addin.EA_OnOutputItemDoubleClicked(model.Repository, OUTPUT, Lines(model)[0], 3);
                Assert.Equal("orders", SampleModel.Text(model.Find<GroupBox>("EMF"), "nameTextBox"));

                model.Addin.EA_FileClose(model.Repository);
                Assert.Empty(Lines(model));
                model.Select(1);
                // After the file closes, a double-click no longer selects a package, so the
                // context item stays package 1.
                model.Addin.EA_OnOutputItemDoubleClicked(model.Repository, OUTPUT, "", 3);
                Assert.Equal(1, ((Package)model.Repository.ContextItem).PackageID);
            }
        }

        [Fact]
        public void AModelWithoutFaultsIsValidAndACancelledRunLeavesTheTabEmpty()
        {
            using (SampleModel model = new SampleModel())
            {
                // Removing the stereotype links of packages 3 and 4 leaves no faulty EPackage, so
                // the validator gives one OK diagnostic, shown as a single line.
                model.Repository.Execute("DELETE FROM t_xref WHERE Client IN ('{P3}', '{P4}')");
                Assert.Equal(new[] { "The model is valid." }, Validate(model, Validator));
                // A cancelled run clears the tab instead of keeping the previous result.
                Assert.Empty(Validate(model, null));
            }
        }

        [Fact]
        public void PickingNoValidatorEndsInAnError()
        {
            using (SampleModel model = new SampleModel())
            {
                SampleModel.AnswerNextDialog(model.File, true);
                // Both answers are set up before the blocking click. AnswerNextDialog skips the
                // dialog it last answered, so this call takes the error box that follows the file
                // dialog.
                Func<Form> error = SampleModel.AnswerNextDialog(null, true);
                model.Addin.EA_MenuClick(model.Repository, "-EMF", "Validate Model");
                Assert.Equal("Error", error().Text);
                Assert.Empty(Lines(model));
            }
        }
    }
}
