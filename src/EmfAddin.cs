/*
 * Runs inside Enterprise Architect as an add-in: the public EA_* methods are the entry points EA
 * calls, and they build an EMF main menu and a package context-menu entry, send clicks to two
 * integrity checks, an edit view and model validation, and keep the edit views in step with the
 * selection. EA_OnContextItemChanged stores the current selection in the context fields so that a
 * tab opened later by ShowTabEMF can show it at once. ValidateModel runs an external validator,
 * writes its diagnostics to an output tab and fills outputItemIdToTypeMapping, which
 * EA_OnOutputItemDoubleClicked reads to select the reported item and EA_FileClose discards.
 */
using EA;
using EmfAddin.Edit.UI;
using EmfAddin.IntegrityChecks.Core;
using EmfAddin.IntegrityChecks.UI;
using EmfAddin.Utils;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows.Forms;
using System.Xml;

namespace EmfAddin
{
    /// <summary>
    /// COM-visible so that EA can create the add-in through COM.
    /// </summary>
    [ComVisible(true)]
    public class EmfAddin
    {
        /// <summary>
        /// Returned from EA_Connect; the add-in is not tied to one technology.
        /// </summary>
        public const string NON_SPECIALIZED_ADD_IN = "";
        public const string NO_TECHNOLOGY = null;

        /// <summary>
        /// Menu location names that EA passes to EA_GetMenuItems and EA_GetMenuState.
        /// </summary>
        public const string EA_MENU_LOCATION_MAIN_MENU = "MainMenu";
        public const string EA_MENU_LOCATION_TREE_VIEW = "TreeView";
        public const string EA_MENU_LOCATION_DIAGRAM = "Diagram";
        /// <summary>
        /// EA asks for the top-level entries with this menu name, and EA_GetMenuItems answers with
        /// EMF_MAIN_MENU.
        /// </summary>
        public const string EA_TOP_LEVEL_MENU = "";

        /// <summary>
        /// Returned as the single top-level entry; EA then calls again with this value as menuName,
        /// and the four EMF items are returned.
        /// </summary>
        public const string EMF_MAIN_MENU = "-EMF";
        public const string E_CLASS_STEREOTYPE_INTEGRITY_CHECK = "EClass integrity check";
        public const string E_PACKAGE_STEREOTYPE_INTEGRITY_CHECK = "EPackage integrity check";
        public const string SHOW_EMF_EDIT_VIEW = "Show EMF Edit View";
        public const string VALIDATE_MODEL = "Validate Model";
        public const string EDIT_EMF_DIALOG = "Edit EMF Properties...";

        /// <summary>
        /// IsTabOpen result that ShowTabEMF treats as "no such tab", so the tab is created rather
        /// than activated.
        /// </summary>
        public const int TAB_NOT_VISIBLE_AT_ALL = 0;
        public const string EMF_TAB_NAME = "EMF";
        public const string EMF_VALIDATION_OUTPUT_TAB = "EMF Model Validation";

        /// <summary>
        /// Edit view hosted in the EMF tab; it is replaced each time ShowTabEMF has to create the
        /// tab again.
        /// </summary>
        private EcoreEditControl emfControl;
        /// <summary>
        /// Edit view hosted in a separate add-in window, created once by EA_FileOpen and then
        /// reused.
        /// </summary>
        private EcoreEditControl emfControlWindow;

        /// <summary>
        /// Last selection reported by EA_OnContextItemChanged; ShowTabEMF replays it into a newly
        /// created tab.
        /// </summary>
        private Repository contextRepository;
        private string contextGuid;
        private ObjectType contextObjectType;

        /// <summary>
        /// Maps an output line id to the kind of object it refers to; null before the first
        /// validation and after EA_FileClose.
        /// </summary>
        private IDictionary<long, ObjectType> outputItemIdToTypeMapping;

        public virtual string EA_Connect(Repository repository)
        {
            return NON_SPECIALIZED_ADD_IN;
        }

        public virtual void EA_Disconnect()
        {
            // Drops the tab view and the stored selection so that nothing from the closed session
            // is replayed later.
            if (emfControl != null)
            {
                emfControl.Dispose();
                emfControl = null;
            }
            contextRepository = null;
            contextGuid = null;
        }

        public virtual string EA_OnInitializeTechnologies(Repository repository)
        {
            // Looks for "MDG/EMF MDG Technology.xml" beside the add-in assembly and hands its XML
            // to EA; with no file, null is returned and no technology is loaded.
            Assembly assembly = Assembly.GetAssembly(GetType());
            FileVersionInfo versionInfo = FileVersionInfo.GetVersionInfo(assembly.Location);
            String technologyFile = Path.Combine(Path.GetDirectoryName(versionInfo.FileName), "MDG", "EMF MDG Technology.xml");
            if (File.Exists(technologyFile))
            {
                return File.ReadAllText(technologyFile);
            }
            else
            {
                return null;
            }
        }

        public virtual object EA_GetMenuItems(Repository repository, string menuLocation, string menuName)
        {
            // This local hides the field of the same name, so the stored selection is left
            // unchanged here.
            ObjectType contextObjectType;
            object contextObject;
            if (EA_MENU_LOCATION_MAIN_MENU.Equals(menuLocation))
            {
                switch (menuName)
                {
                    case EA_TOP_LEVEL_MENU:
                        return EMF_MAIN_MENU;
                    case EMF_MAIN_MENU:
                        string[] emfMenu = { E_CLASS_STEREOTYPE_INTEGRITY_CHECK, E_PACKAGE_STEREOTYPE_INTEGRITY_CHECK, SHOW_EMF_EDIT_VIEW, VALIDATE_MODEL };
                        return emfMenu;
                }
            }
            else if (EA_MENU_LOCATION_TREE_VIEW.Equals(menuLocation) || EA_MENU_LOCATION_DIAGRAM.Equals(menuLocation))
            {
                // Tree view and diagram context menus get the single edit entry, and only when the
                // selection is a package with the EPackage stereotype.
                contextObjectType = repository.GetContextItem(out contextObject);
                if (ObjectType.otPackage == contextObjectType)
                {
                    if (EAUtils.HasStereotype(contextObject as Package, "EPackage"))
                    {
                        return EDIT_EMF_DIALOG;
                    }
                }
            }
            return null;
        }

        public virtual void EA_GetMenuState(Repository repository, String menuLocation, String menuName, String itemName, ref bool isEnabled, ref bool isChecked)
        {
            // The three items that work on the repository are enabled only when its connection
            // string has at least one character; other items keep the state EA passed in.
            if (EA_MENU_LOCATION_MAIN_MENU.Equals(menuLocation) && EMF_MAIN_MENU.Equals(menuName) && E_CLASS_STEREOTYPE_INTEGRITY_CHECK.Equals(itemName))
            {
                // define the state of the menu item
                isEnabled = (repository.ConnectionString != null) && (repository.ConnectionString.Count() >= 1);
                isChecked = false;
            }
            else if (EA_MENU_LOCATION_MAIN_MENU.Equals(menuLocation) && EMF_MAIN_MENU.Equals(menuName) && E_PACKAGE_STEREOTYPE_INTEGRITY_CHECK.Equals(itemName))
            {
                // define the state of the menu item
                isEnabled = (repository.ConnectionString != null) && (repository.ConnectionString.Count() >= 1);
                isChecked = false;
            }
            else if (EA_MENU_LOCATION_MAIN_MENU.Equals(menuLocation) && EMF_MAIN_MENU.Equals(menuName) && VALIDATE_MODEL.Equals(itemName))
            {
                // define the state of the menu item
                isEnabled = (repository.ConnectionString != null) && (repository.ConnectionString.Count() >= 1);
                isChecked = false;
            }
        }

        public virtual void EA_MenuClick(Repository repository, String menuName, String itemName)
        {
            if (EMF_MAIN_MENU.Equals(menuName) && E_CLASS_STEREOTYPE_INTEGRITY_CHECK.Equals(itemName))
            {
                RunEClassStereotypeIntegrityCheck(repository);
            }
            else if (EMF_MAIN_MENU.Equals(menuName) && E_PACKAGE_STEREOTYPE_INTEGRITY_CHECK.Equals(itemName))
            {
                RunEPackageTaggedValuesIntegerityCheck(repository);
            }
            else if (EMF_MAIN_MENU.Equals(menuName) && SHOW_EMF_EDIT_VIEW.Equals(itemName))
            {
                ShowTabEMF(repository);
            }
            else if (EMF_MAIN_MENU.Equals(menuName) && VALIDATE_MODEL.Equals(itemName))
            {
                ValidateModel(repository);
            }
            else if (EDIT_EMF_DIALOG.Equals(itemName))
            {
                OpenEditEmfPropertiesDialog(repository);
            }
        }

        /// <summary>
        /// Lists packages that lack required tagged values and, if the user confirms, repairs them;
        /// any exception from the check or the repair is shown as an error box.
        /// </summary>
        public virtual void RunEPackageTaggedValuesIntegerityCheck(Repository repository)
        {
            try
            {
                EPackageTaggedValuesIntegerityCheck epackageIntegerityCheck = new EPackageTaggedValuesIntegerityCheck(repository);
                IList<EPackageTaggedValueProblem> problems = epackageIntegerityCheck.Check();
                if (problems.Count >= 1)
                {
                    EPackageIssueForm form = new EPackageIssueForm(problems);
                    if (System.Windows.Forms.DialogResult.OK == form.ShowDialog(Win32Window.GetMainWindowHandle()))
                    {
                        // Resolve takes no problem list; it synchronises the profile for every
                        // EPackage, not just the listed ones.
                        epackageIntegerityCheck.Resolve();
                    }
                }
                else
                {
                    System.Windows.Forms.MessageBox.Show(
                        Win32Window.GetMainWindowHandle(),
                        "No problems found.",
                        "Information",
                        System.Windows.Forms.MessageBoxButtons.OK,
                        System.Windows.Forms.MessageBoxIcon.Information);
                }
            }
            catch (Exception e)
            {
                System.Windows.Forms.MessageBox.Show(
                    Win32Window.GetMainWindowHandle(),
                    e.Message,
                    "Error",
                    System.Windows.Forms.MessageBoxButtons.OK,
                    System.Windows.Forms.MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Lists non-class elements that carry the EClass stereotype and, if the user confirms,
        /// removes that stereotype from each; any exception, including a failed save, is shown as
        /// an error box.
        /// </summary>
        public virtual void RunEClassStereotypeIntegrityCheck(Repository repository)
        {
            try
            {
                EClassStereotypeIntegrityCheck eClassIntegerityCheck = new EClassStereotypeIntegrityCheck(repository);
                IList<EClassStereotypeProblem> problems = eClassIntegerityCheck.Check();
                if (problems.Count >= 1)
                {
                    EClassIssueForm form = new EClassIssueForm(problems);
                    if (System.Windows.Forms.DialogResult.OK == form.ShowDialog(Win32Window.GetMainWindowHandle()))
                    {
                        eClassIntegerityCheck.Resolve(problems);
                    }
                }
                else
                {
                    System.Windows.Forms.MessageBox.Show(
                        Win32Window.GetMainWindowHandle(),
                        "No problems found.",
                        "Information",
                        System.Windows.Forms.MessageBoxButtons.OK,
                        System.Windows.Forms.MessageBoxIcon.Information);
                }
            }
            catch (Exception e)
            {
                System.Windows.Forms.MessageBox.Show(
                    Win32Window.GetMainWindowHandle(),
                    e.Message,
                    "Error",
                    System.Windows.Forms.MessageBoxButtons.OK,
                    System.Windows.Forms.MessageBoxIcon.Error);
            }
        }

        public virtual void OpenEditEmfPropertiesDialog(Repository repository)
        {
            ObjectType contextObjectType;
            object contextObject;
            // The selection is read again at click time because the menu was built earlier and the
            // selection may have changed.
            contextObjectType = repository.GetContextItem(out contextObject);
            if (ObjectType.otPackage == contextObjectType && EAUtils.HasStereotype(contextObject as Package, "EPackage"))
            {
                Package package = contextObject as Package;
                EPackagePropertiesDialog dialog = new EPackagePropertiesDialog(package);
                if (DialogResult.OK == dialog.ShowDialog(Win32Window.GetMainWindowHandle()))
                {
                    // After a confirmed edit, open diagrams are refreshed and the package is
                    // selected in the project browser so that the new values show.
                    repository.RefreshOpenDiagrams(false);
                    repository.ShowInProjectView(package);
                }
            }
            else
            {
                System.Windows.Forms.MessageBox.Show(
                    Win32Window.GetMainWindowHandle(),
                    "The selected element is not supported.",
                    "Error",
                    System.Windows.Forms.MessageBoxButtons.OK,
                    System.Windows.Forms.MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Show the EMF tab. If already open activate it.
        /// </summary>
        public virtual void ShowTabEMF(Repository repository)
        {
            try
            {
                // A missing tab is created again and filled from the stored selection; an existing
                // tab is only brought to the front.
                if (repository.IsTabOpen(EMF_TAB_NAME) == TAB_NOT_VISIBLE_AT_ALL)
                {
                    if (emfControl != null)
                    {
                        // The old view is disposed before AddTab creates its replacement, since
                        // the reference is overwritten.
                        emfControl.Dispose();
                    }
                    emfControl = (EcoreEditControl)repository.AddTab(EMF_TAB_NAME, typeof(EcoreEditControl).FullName);
                    if (contextRepository != null)
                    {
                        emfControl.Show(contextRepository, contextGuid, contextObjectType);
                    }
                }
                else
                {
                    repository.ActivateTab(EMF_TAB_NAME);
                }
            }
            catch (System.Exception ex)
            {
                System.Windows.Forms.MessageBox.Show(
                    Win32Window.GetMainWindowHandle(),
                    ex.Message,
                    "Error",
                    System.Windows.Forms.MessageBoxButtons.OK,
                    System.Windows.Forms.MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Spawns the EMFHeadlessValidator in a hidden process, grabs the output which is in XML.
        /// The output is then parsed and written into EA's output tab.
        /// </summary>
        public virtual void ValidateModel(Repository repository)
        {
            OpenFileDialog openFileDialog = new OpenFileDialog();
            openFileDialog.Filter = "exe files (*.exe)|*.exe";
            openFileDialog.FilterIndex = 0;
            openFileDialog.RestoreDirectory = true;
            openFileDialog.FileName = "EMFHeadlessValidator.exe";

            // The output tab is prepared and cleared before the file dialog, so cancelling leaves
            // it empty.
            repository.CreateOutputTab(EMF_VALIDATION_OUTPUT_TAB);
            repository.EnsureOutputVisible(EMF_VALIDATION_OUTPUT_TAB);
            repository.ClearOutput(EMF_VALIDATION_OUTPUT_TAB);

            // A new mapping per run, so ids from an earlier run no longer resolve on double-click.
            outputItemIdToTypeMapping = new Dictionary<long, ObjectType>();

            if (openFileDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                try
                {
                    string emfOutput;
                    using (Process emfValidationProcess = new Process())
                    {
                        emfValidationProcess.StartInfo.FileName = openFileDialog.FileName;
                        emfValidationProcess.StartInfo.WorkingDirectory = Path.GetDirectoryName(emfValidationProcess.StartInfo.FileName);
                        // The repository connection string is the validator's only argument,
                        // quoted so that spaces or quotes in it stay one argument.
                        emfValidationProcess.StartInfo.Arguments = QuoteArgument(repository.ConnectionString);
                        emfValidationProcess.StartInfo.WindowStyle = ProcessWindowStyle.Hidden;
                        emfValidationProcess.StartInfo.UseShellExecute = false;
                        emfValidationProcess.StartInfo.CreateNoWindow = true;
                        emfValidationProcess.StartInfo.RedirectStandardOutput = true;
                        emfValidationProcess.Start();
                        // Standard output is read to its end before WaitForExit, so a validator
                        // that fills the pipe cannot block while this side waits for it to exit.
                        emfOutput = emfValidationProcess.StandardOutput.ReadToEnd();
                        emfValidationProcess.WaitForExit();
                    }

                    XmlDocument xmlDoc = new XmlDocument();
                    // With no resolver, DTDs and external entities in the output are not fetched.
                    xmlDoc.XmlResolver = null;
                    xmlDoc.LoadXml(emfOutput);

                    // Expects a root diagnostics element with diagnostic children carrying
                    // severity, message, type and id attributes; missing attributes become empty
                    // strings or 0.
                    foreach (XmlNode diagnostic in xmlDoc.SelectNodes("/diagnostics/diagnostic"))
                    {
                        string severity = XMLUtils.GetAttributeValue(diagnostic, "severity", string.Empty);
                        string message = XMLUtils.GetAttributeValue(diagnostic, "message", string.Empty);
                        string type = XMLUtils.GetAttributeValue(diagnostic, "type", string.Empty);
                        int id = XMLUtils.GetAttributeValueInt(diagnostic, "id", 0);
                        if ("OK".Equals(severity))
                        {
                            // A success diagnostic gets id 0 and no mapping entry, so
                            // double-clicking it does nothing unless another diagnostic also used
                            // id 0.
                            repository.WriteOutput(EMF_VALIDATION_OUTPUT_TAB, "The model is valid.", 0);
                        }
                        else
                        {
                            // For example, severity "Error", message "bad", type "package" and id
                            // 12 give the line "Error: bad" with id 12, and map 12 to otPackage; a
                            // repeated id keeps the type of its last diagnostic.
                            repository.WriteOutput(EMF_VALIDATION_OUTPUT_TAB, severity + ": " + message, id);
                            outputItemIdToTypeMapping[id] = toObjectType(type);
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Any failure to start the process, read its output or parse the XML lands
                    // here and is reported with this text.
                    System.Windows.Forms.MessageBox.Show(
                        "Could not read file from disk. Original error: " + ex.Message,
                        "Error",
                        System.Windows.Forms.MessageBoxButtons.OK,
                        System.Windows.Forms.MessageBoxIcon.Error);
                }
            }
        }

        /// <summary>
        /// Wraps the argument in double quotes so that Windows command-line parsing returns it
        /// unchanged: backslashes are counted and written only once the next character is known.
        /// Before a quote each backslash is doubled and one more escapes the quote, so a\"b becomes
        /// "a\\\"b". Trailing backslashes are doubled so they do not escape the closing quote, so
        /// C:\dir\ becomes "C:\dir\\". A null argument gives "".
        /// </summary>
        private static string QuoteArgument(string argument)
        {
            StringBuilder quoted = new StringBuilder("\"");
            int backslashes = 0;
            foreach (char c in argument ?? string.Empty)
            {
                if (c == '\\')
                {
                    backslashes++;
                    continue;
                }
                if (c == '"')
                {
                    quoted.Append('\\', backslashes * 2 + 1);
                }
                else
                {
                    quoted.Append('\\', backslashes);
                }
                backslashes = 0;
                quoted.Append(c);
            }
            quoted.Append('\\', backslashes * 2);
            quoted.Append('"');
            return quoted.ToString();
        }

        /// <summary>
        /// Only "package" is recognised; any other type, including an empty one, becomes otNone,
        /// which EA_OnOutputItemDoubleClicked ignores.
        /// </summary>
        private ObjectType toObjectType(string type)
        {
            if ("package".Equals(type)) { return ObjectType.otPackage; }
            return ObjectType.otNone;
        }

        public virtual void EA_OnOutputItemDoubleClicked(Repository repository, string tabName, string lineText, long id)
        {
            // Handles only lines of the validation tab, and only while a mapping exists; ids not
            // in the mapping are ignored.
            if (EMF_VALIDATION_OUTPUT_TAB.Equals(tabName) && outputItemIdToTypeMapping != null)
            {
                ObjectType type;
                if (!outputItemIdToTypeMapping.TryGetValue(id, out type))
                {
                    return;
                }
                // The stored type selects the repository lookup for the id; a type that matches no
                // branch, such as otNone, leaves obj null and nothing is shown.
                Object obj = null;
                if (ObjectType.otElement.Equals(type))
                {
                    obj = repository.GetElementByID((int)id);
                }
                else if (ObjectType.otPackage.Equals(type))
                {
                    obj = repository.GetPackageByID((int)id);
                }
                else if (ObjectType.otAttribute.Equals(type))
                {
                    obj = repository.GetAttributeByID((int)id);
                }
                else if (ObjectType.otMethod.Equals(type))
                {
                    obj = repository.GetMethodByID((int)id);
                }
                else if (ObjectType.otConnector.Equals(type))
                {
                    // A connector cannot be shown in the project browser, so its client element is
                    // shown instead.
                    Connector connector = repository.GetConnectorByID((int)id);
                    obj = repository.GetElementByID(connector.ClientID);
                }
                else if (ObjectType.otDiagram.Equals(type))
                {
                    // A diagram is opened as well as selected in the browser.
                    repository.OpenDiagram((int)id);
                    obj = repository.GetDiagramByID((int)id);
                }
                if (obj != null)
                {
                    repository.ShowInProjectView(obj);
                }
            }
        }

        public virtual void EA_FileOpen(Repository repository)
        {
            // The window view is created on the first file opened and kept for later files.
            if (emfControlWindow == null)
            {
                emfControlWindow = (EcoreEditControl)repository.AddWindow(EMF_TAB_NAME, typeof(EcoreEditControl).FullName);
            }
        }

        public virtual void EA_FileClose(Repository repository)
        {
            // Clears the old results and drops the mapping so that lines from the closed model no
            // longer resolve.
            repository.ClearOutput(EMF_VALIDATION_OUTPUT_TAB);
            outputItemIdToTypeMapping = null;
        }

        public virtual void EA_OnContextItemChanged(Repository repository, string guid, ObjectType ot)
        {
            // Stored so that ShowTabEMF can fill a tab opened later with the current selection.
            contextRepository = repository;
            contextGuid = guid;
            contextObjectType = ot;
            if (emfControl != null)
            {
                emfControl.Show(repository, guid, ot);
            }
            if (emfControlWindow != null)
            {
                emfControlWindow.Show(repository, guid, ot);
            }
        }

        /// <summary>
        /// Refreshes whichever views exist with the modified item, but leaves the stored selection
        /// unchanged.
        /// </summary>
        public virtual void EA_OnNotifyContextItemModified(Repository repository, string guid, ObjectType ot)
        {
            if (emfControl != null)
            {
                emfControl.Show(repository, guid, ot);
            }
            if (emfControlWindow != null)
            {
                emfControlWindow.Show(repository, guid, ot);
            }
        }
    }
}
