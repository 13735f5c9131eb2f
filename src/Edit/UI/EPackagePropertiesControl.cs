using EA;
using EmfAddin.Utils;
using System;
using System.Windows.Forms;

namespace EmfAddin.Edit.UI
{
    /// <summary>
    /// User control to edit the properties of a Package referring to an EPackage.
    /// </summary>
    public partial class EPackagePropertiesControl : UserControl
    {
        // MEMBERS /////////////////////////////////////////////////////////////
        /// <summary>
        /// Notifies receivers when content of this control changed.
        /// </summary>
        public event EventHandler<EventArgs> ContentChanged;

        /// <summary>
        /// The package to edit in this control.
        /// </summary>
        private Package package;

        /// <summary>
        /// The package to edit in this control.
        /// </summary>
        public Package Package
        {
            get { return package; }
            set
            {
                package = null;
                if (value != null)
                {
                    nameTextBox.Enabled = true;
                    nsPrefixTextBox.Enabled = true;
                    nsUriTextBox.Enabled = true;

                    nameTextBox.Text = value.Name;
                    // The tagged values are read from the package's element, not the package
                    // itself; the same element is written in UpdatePackage.
                    nsPrefixTextBox.Text = value.Element.GetFirstTaggedValueValue("NS_Prefix");
                    nsUriTextBox.Text = value.Element.GetFirstTaggedValueValue("NS_URI");

                    package = value;
                }
                else
                {
                    nameTextBox.Enabled = false;
                    nsPrefixTextBox.Enabled = false;
                    nsUriTextBox.Enabled = false;

                    nameTextBox.Text = "";
                    nsPrefixTextBox.Text = "";
                    nsUriTextBox.Text = "";
                }
            }
        }

        // METHODS /////////////////////////////////////////////////////////////
        /// <summary>
        /// Creates a new properties control.
        /// </summary>
        public EPackagePropertiesControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Listens to the text changed event of the name text box.
        /// </summary>
        private void NameTextChanged(object sender, EventArgs e)
        {
            // Each keystroke in any box raises ContentChanged, so the model is written once per
            // character typed.
            OnContentChanged(e);
        }

        /// <summary>
        /// Listens to the text changed event of the NS prefix text box.
        /// </summary>
        private void NsPrefixTextChanged(object sender, EventArgs e)
        {
            OnContentChanged(e);
        }

        /// <summary>
        /// Listens to the text changed event of the NS URI text box.
        /// </summary>
        private void NsUriTextChanged(object sender, EventArgs e)
        {
            OnContentChanged(e);
        }

        /// <summary>
        /// Notifies receivers that the package was changed.
        /// </summary>
        private void OnContentChanged(EventArgs e)
        {
            // Copied to a local so a handler detached between the null check and the call cannot
            // cause a null dereference.
            var handler = ContentChanged;
            if (handler != null)
            {
                handler(this, e);
            }
        }

        /// <summary>
        /// Updates the changed values of the package.
        /// <para>This method does not refresh the Enterprise Architect model view.</para> 
        /// </summary>
        public void UpdatePackage()
        {
            if (package != null)
            {
                bool changed = false;

                // Only a value that differs from the stored one is written, so unchanged fields
                // cause no model write and no error message.
                if (!Object.Equals(package.Element.GetFirstTaggedValueValue("NS_Prefix"), nsPrefixTextBox.Text))
                {
                    if (package.Element.SetFirstTaggedValueValue("NS_Prefix", nsPrefixTextBox.Text))
                    {
                        changed = true;
                    }
                    else
                    {
                        // A failed tag write is reported but does not stop the remaining fields
                        // from being written.
                        MessageBox.Show(
                            this,
                            "Failed to update tagged value 'NS_Prefix' of package '" + package.Name + "' with ID " + package.PackageID + ".",
                            "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }

                if (!Object.Equals(package.Element.GetFirstTaggedValueValue("NS_URI"), nsUriTextBox.Text))
                {
                    if (package.Element.SetFirstTaggedValueValue("NS_URI", nsUriTextBox.Text))
                    {
                        changed = true;
                    }
                    else
                    {
                        MessageBox.Show(
                            this,
                            "Failed to update tagged value 'NS_URI' of package '" + package.Name + "' with ID " + package.PackageID + ".",
                            "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }

                // also check name here, since each time the package must also be updated in Enterprise Architect to make the tagged values appear
                if(!Object.Equals(package.Name, nameTextBox.Text))
                {
                    package.Name = nameTextBox.Text;
                    changed = true;
                }

                // Update runs only when something was changed, and it is needed for the tag writes
                // as well as the name to show up in the model.
                if(changed && !package.Update())
                {
                    // This message names the package name, but Update also covers the tag changes
                    // made above.
                    MessageBox.Show(
                        this,
                        "Failed to update name of package '" + package.Name + "' with ID " + package.PackageID + ".",
                        "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }
    }
}
