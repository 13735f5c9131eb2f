using EA;
using EmfAddin.Utils;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace EmfAddin.Edit.UI
{
    /// <summary>
    /// UserControl for an Enterprise Architect UI to view and edit various Ecore elements.
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(true)]
    public class EcoreEditControl : UserControl
    {
        // MEMBERS /////////////////////////////////////////////////////////////
        /// <summary>
        /// A message that gets displayed if the selected elements is not supported.
        /// </summary>
        public const string MESSAGE_ELEMENT_NOT_SUPPORTED = "The selected element is not supported.";

        private IContainer components;

        /// <summary>
        /// The control that is displayed.
        /// </summary>
        private Control shownControl;

        /// <summary>
        /// Flag if model context changes should be ignored for a while.
        /// </summary>
        private bool ignoreContextChanges;

        /// <summary>
        /// Flag if a model context change event was ignored.
        /// </summary>
        private bool changeIgnored;
        // METHODS /////////////////////////////////////////////////////////////
        /// <summary>
        /// Initializes a new instance of the EcoreEditControl class for Enterprise Architect.
        /// </summary>
        public EcoreEditControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Initializes all members.
        /// </summary>
        private void InitializeComponent()
        {
            SuspendLayout();

            ShowNotSupportedMessage();

            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            Margin = new Padding(2);
            Name = "EcoreEditControl";
            Size = new Size(300, 200);
            ResumeLayout(false);
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing"><see langword="true"/> to release both managed and unmanaged resources;
        /// <see langword="false"/> to release only unmanaged resources.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
                components.Dispose();
            base.Dispose(disposing);
        }


        /// <summary>
        /// Displays the model element with the GUID and object type.
        /// </summary>
        /// <param name="guid">The GUID of the element of the selected item in Enterprise Architect.</param>
        /// <param name="ot">The object type of the selected item in Enterprise Architect.</param>
        public void Show(Repository repository, string guid, ObjectType ot)
        {
            // return if we currently ignore context changes
            if (ignoreContextChanges)
            {
                // Remembers that a selection change arrived while an edit was being written, so
                // the edit handler can reselect the package afterwards.
                changeIgnored = true;
                return;
            }

            // An empty or null GUID means nothing usable is selected, so the message replaces any
            // package editor still shown.
            if(guid == null || guid.Length == 0)
            {
                ShowNotSupportedMessage();
                return;
            }

            switch (ot)
            {
                case ObjectType.otPackage:
                    // Only packages carrying the "EPackage" stereotype get an editor; every other
                    // package and every other object type falls through to the message.
                    Package package = repository.GetPackageByGuid(guid);
                    if (package.HasStereotype("EPackage"))
                    {
                        ShowPackage(repository, package);
                    }
                    else
                    {
                        ShowNotSupportedMessage();
                    }
                    break;
                default:
                    ShowNotSupportedMessage();
                    break;
            }
        }

        /// <summary>
        /// Displays the message that the selected element is not supported.
        /// </summary>
        protected void ShowNotSupportedMessage()
        {
            Label lab = new Label();
            lab.Text = MESSAGE_ELEMENT_NOT_SUPPORTED;
            ShowControl(lab);
        }

        /// <summary>
        /// Displays the control to edit the properties of a package.
        /// </summary>
        /// <param name="repository">The model repository.</param>
        /// <param name="package">The package to display in the control.</param>
        protected void ShowPackage(Repository repository, Package package)
        {
            EPackagePropertiesControl packCtrl = new EPackagePropertiesControl();
            packCtrl.ContentChanged += (sender, e) =>
            {
                try
                {
                    // Writing to the model can itself raise a selection change that would call
                    // Show and replace this very control mid-edit; the flag makes Show drop those
                    // calls instead.
                    ignoreContextChanges = true;
                    changeIgnored = false;
                    packCtrl.UpdatePackage();
                }
                finally
                {
                    // Runs even if the update throws, so the flag is never left set and the panel
                    // keeps reacting to later selections.
                    if (changeIgnored)
                    {
                        // A context change was swallowed during the edit, so the package is
                        // selected again in the project view to keep it in step with this editor.
                        repository.ShowInProjectView(package);
                    }
                    repository.RefreshOpenDiagrams(false);
                    ignoreContextChanges = false;
                }
            };
            // Set after the handler is attached, but the setter sets the inner package field to
            // null before filling the boxes, so the TextChanged events it raises find no package
            // and UpdatePackage writes nothing.
            packCtrl.Package = package;
            ShowControl(packCtrl);
        }

        /// <summary>
        /// Shows the specified control in the space of this control.
        /// </summary>
        /// <param name="control">The control to display.</param>
        protected void ShowControl(Control control)
        {
            this.SuspendLayout();

            // The previous control is removed and disposed before the new one is added, so only
            // one child is shown at a time.
            DisposeShownControl();

            // create the control
            shownControl = control;
            shownControl.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            shownControl.Location = new Point(5, 5);
            shownControl.Margin = new Padding(2);
            shownControl.Name = "packageControl";
            // Leaves a 5 pixel border on each side; for the default 300 by 200 size the child gets
            // 290 by 190, then the anchors keep that border on resize.
            shownControl.Size = new Size(this.Size.Width - 10, this.Size.Height - 10);
            shownControl.TabIndex = 0;
            // add it to the controls of this control
            this.Controls.Add(shownControl);

            this.ResumeLayout(true);
        }

        /// <summary>
        /// Disposes of the shown control.
        /// </summary>
        protected void DisposeShownControl()
        {
            if (shownControl != null)
            {
                this.Controls.Remove(shownControl);
                // Disposing the old package editor also drops its ContentChanged handler, so stale
                // edits of a previous package cannot be written.
                shownControl.Dispose();
            }
        }
    }
}
