using EA;
using System;
using System.Windows.Forms;

namespace EmfAddin.Edit.UI
{
    /// <summary>
    /// Dialog to edit the properties of a Package referring to an EPackage.
    /// </summary>
    public partial class EPackagePropertiesDialog : Form
    {
        /// <summary>
        /// Shows the package in the properties control; nothing is written before OK.
        /// </summary>
        public EPackagePropertiesDialog(Package package)
        {
            InitializeComponent();
            propertiesControl.Package = package;
        }

        /// <summary>
        /// Writes the edits to the package. The Cancel button returns Cancel through its designer
        /// DialogResult and writes nothing.
        /// </summary>
        private void okButton_Click(object sender, EventArgs e)
        {
            propertiesControl.UpdatePackage();
            DialogResult = DialogResult.OK;
            Close();
        }
    }
}
