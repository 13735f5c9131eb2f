// A stand-in for Enterprise Architect's window, not EA itself: it starts the add-in as EA does and
// gives it an Extensions menu, a project browser, tabs, a docked window and output lists. It lets
// the add-in's code run; it is no modeller.
using EA;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace EAStandIn
{
    public class MainWindow : Form
    {
        public readonly EmfAddin.EmfAddin Addin = new EmfAddin.EmfAddin();
        public readonly ModelRepository Repository;

        private readonly TreeView browser = new TreeView { Dock = DockStyle.Left, Width = 250, LabelEdit = true, HideSelection = false };
        private readonly Panel work = new Panel { Dock = DockStyle.Fill };
        private readonly TabControl tabs = new TabControl { Dock = DockStyle.Fill };
        private readonly TabControl outputs = new TabControl { Dock = DockStyle.Bottom, Height = 180 };

        /// <summary>
        /// Starts the window on the model file named by the first argument.
        /// </summary>
        [STAThread]
        public static void Main(string[] args)
        {
            Application.Run(new MainWindow(args[0]));
        }

        public MainWindow(string modelFile)
        {
            Text = "EA stand-in - " + modelFile;
            Size = new Size(1000, 700);
            MenuStrip menu = new MenuStrip();
            ToolStripMenuItem extensions = new ToolStripMenuItem("Extensions");
            menu.Items.Add(extensions);
            work.Controls.Add(tabs);
            Controls.AddRange(new Control[] { work, outputs, browser, menu });
            MainMenuStrip = menu;

            Repository = new ModelRepository(modelFile, this);
            Addin.EA_Connect(Repository);
            Repository.Technology = Addin.EA_OnInitializeTechnologies(Repository);
            foreach (string entry in MenuItems(Addin.EA_GetMenuItems(Repository, "MainMenu", "")))
            {
                extensions.DropDownItems.Add(Submenu(entry));
            }
            AddPackages(browser.Nodes, 0);
            browser.ExpandAll();
            browser.AfterSelect += BrowserAfterSelect;
            browser.NodeMouseClick += BrowserNodeMouseClick;
            browser.BeforeLabelEdit += (sender, e) => e.CancelEdit = !(e.Node.Tag is Package);
            browser.AfterLabelEdit += BrowserAfterLabelEdit;
            tabs.MouseUp += TabsMouseUp;
            FormClosing += (sender, e) =>
            {
                Addin.EA_FileClose(Repository);
                Addin.EA_Disconnect();
            };
            Addin.EA_FileOpen(Repository);
        }

        /// <summary>
        /// A menu entry "-X" is submenu X; its items are enabled by EA_GetMenuState as it opens.
        /// </summary>
        private ToolStripMenuItem Submenu(string entry)
        {
            ToolStripMenuItem submenu = new ToolStripMenuItem(entry.Substring(1));
            foreach (string item in MenuItems(Addin.EA_GetMenuItems(Repository, "MainMenu", entry)))
            {
                submenu.DropDownItems.Add(item, null, (sender, e) => Addin.EA_MenuClick(Repository, entry, item));
            }
            submenu.DropDownOpening += (sender, e) =>
            {
                foreach (ToolStripMenuItem item in submenu.DropDownItems)
                {
                    bool isEnabled = true, isChecked = false;
                    Addin.EA_GetMenuState(Repository, "MainMenu", entry, item.Text, ref isEnabled, ref isChecked);
                    item.Enabled = isEnabled;
                    item.Checked = isChecked;
                }
            };
            return submenu;
        }

        /// <summary>
        /// EA_GetMenuItems answers with a string, a string array or null.
        /// </summary>
        private static IEnumerable<string> MenuItems(object items)
        {
            return items as string[] ?? (items is string item ? new[] { item } : new string[0]);
        }

        private void AddPackages(TreeNodeCollection nodes, int parentID)
        {
            foreach (object[] row in Repository.Rows("SELECT Package_ID, ea_guid, Name FROM t_package WHERE Parent_ID = @p0 ORDER BY Name", parentID))
            {
                TreeNode node = nodes.Add((string)row[1], (string)row[2]);
                node.Tag = new ModelPackage(Repository, Convert.ToInt32(row[0]), (string)row[1]);
                AddPackages(node.Nodes, Convert.ToInt32(row[0]));
                foreach (object[] element in Repository.Rows("SELECT Object_ID, ea_guid, Name FROM t_object WHERE Package_ID = @p0 AND Object_Type <> 'Package' ORDER BY Name", row[0]))
                {
                    node.Nodes.Add((string)element[1], (string)element[2]).Tag = new ModelElement(Repository, Convert.ToInt32(element[0]), (string)element[1]);
                }
            }
        }

        private void BrowserAfterSelect(object sender, TreeViewEventArgs e)
        {
            Repository.ContextItem = e.Node.Tag;
            Repository.ContextType = e.Node.Tag is Package ? ObjectType.otPackage : ObjectType.otElement;
            Addin.EA_OnContextItemChanged(Repository, e.Node.Name, Repository.ContextType);
        }

        private void BrowserNodeMouseClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                browser.SelectedNode = e.Node;
                ContextMenuStrip context = new ContextMenuStrip();
                foreach (string item in MenuItems(Addin.EA_GetMenuItems(Repository, "TreeView", "")))
                {
                    context.Items.Add(item, null, (s, a) => Addin.EA_MenuClick(Repository, "", item));
                }
                if (context.Items.Count > 0)
                {
                    context.Show(browser, e.Location);
                }
            }
        }

        /// <summary>
        /// Saves a package's new name and tells the add-in, as EA does after its own edits.
        /// </summary>
        private void BrowserAfterLabelEdit(object sender, NodeLabelEditEventArgs e)
        {
            if (e.Label != null)
            {
                Package package = (Package)e.Node.Tag;
                package.Name = e.Label;
                package.Update();
                Addin.EA_OnNotifyContextItemModified(Repository, e.Node.Name, ObjectType.otPackage);
            }
        }

        /// <summary>
        /// There are no diagrams; the browser's labels are read again from the model.
        /// </summary>
        public void RefreshLabels()
        {
            RefreshLabels(browser.Nodes);
        }

        private static void RefreshLabels(TreeNodeCollection nodes)
        {
            foreach (TreeNode node in nodes)
            {
                node.Text = node.Tag is Package package ? package.Name : ((Element)node.Tag).Name;
                RefreshLabels(node.Nodes);
            }
        }

        /// <summary>
        /// Selects the item's node; a node that is selected already is selected again.
        /// </summary>
        public void ShowInBrowser(object item)
        {
            string guid = item is ModelPackage package ? package.Guid : ((ModelElement)item).Guid;
            TreeNode node = browser.Nodes.Find(guid, true).FirstOrDefault();
            if (node != null && node == browser.SelectedNode)
            {
                BrowserAfterSelect(browser, new TreeViewEventArgs(node));
            }
            browser.SelectedNode = node;
        }

        /// <summary>
        /// There is no COM: the control's type is found by its full name among the loaded assemblies.
        /// </summary>
        private static Control MakeControl(string typeName)
        {
            Type type = AppDomain.CurrentDomain.GetAssemblies().Select(assembly => assembly.GetType(typeName)).First(found => found != null);
            Control control = (Control)Activator.CreateInstance(type);
            control.Dock = DockStyle.Fill;
            return control;
        }

        public object AddTab(string name, string typeName)
        {
            Control control = MakeControl(typeName);
            TabPage page = new TabPage(name) { Name = name };
            page.Controls.Add(control);
            tabs.TabPages.Add(page);
            tabs.SelectedTab = page;
            return control;
        }

        /// <summary>
        /// 0 when no tab has the name, 1 when it is open, 2 when it is also the active one.
        /// </summary>
        public int IsTabOpen(string name)
        {
            TabPage page = tabs.TabPages[name];
            return page == null ? 0 : page == tabs.SelectedTab ? 2 : 1;
        }

        public void ActivateTab(string name)
        {
            tabs.SelectedTab = tabs.TabPages[name];
        }

        /// <summary>
        /// A middle click on a tab's header closes the tab; its control is left to the add-in.
        /// </summary>
        private void TabsMouseUp(object sender, MouseEventArgs e)
        {
            for (int i = 0; e.Button == MouseButtons.Middle && i < tabs.TabCount; i++)
            {
                if (tabs.GetTabRect(i).Contains(e.Location))
                {
                    // Mono's TabControl fails when the focus is inside the page that goes.
                    browser.Focus();
                    tabs.TabPages.RemoveAt(i);
                }
            }
        }

        /// <summary>
        /// A docked window beside the tabs.
        /// </summary>
        public object AddWindow(string name, string typeName)
        {
            Control control = MakeControl(typeName);
            GroupBox window = new GroupBox { Name = name, Text = name, Dock = DockStyle.Right, Width = 330 };
            window.Controls.Add(control);
            work.Controls.Add(window);
            return control;
        }

        /// <summary>
        /// An output tab is a list whose lines keep their ids; a double click hands both to the add-in.
        /// </summary>
        public void CreateOutputTab(string name)
        {
            if (outputs.TabPages[name] == null)
            {
                ListBox list = new ListBox { Dock = DockStyle.Fill, DisplayMember = "Key" };
                list.DoubleClick += (sender, e) =>
                {
                    if (list.SelectedItem is KeyValuePair<string, int> line)
                    {
                        Addin.EA_OnOutputItemDoubleClicked(Repository, name, line.Key, line.Value);
                    }
                };
                TabPage page = new TabPage(name) { Name = name };
                page.Controls.Add(list);
                outputs.TabPages.Add(page);
            }
        }

        public ListBox Output(string name)
        {
            return outputs.TabPages[name]?.Controls[0] as ListBox;
        }

        public void EnsureOutputVisible(string name)
        {
            outputs.SelectedTab = outputs.TabPages[name];
        }

        public void ClearOutput(string name)
        {
            Output(name)?.Items.Clear();
        }

        public void WriteOutput(string name, string text, int id)
        {
            Output(name).Items.Add(new KeyValuePair<string, int>(text, id));
        }
    }
}
