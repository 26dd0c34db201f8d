/*
 * Shows a dialog form that, depending on the mode passed to the constructor, lists strings or a
 * folder tree and acts on the chosen entry when OK is pressed. The owner fills it with BuildList
 * or BuildDirectoryTree after construction, and sets Publisher or SelectedItemHandler so the OK
 * handler has somewhere to send the choice. Modes 1 and 3 hand the selection back through the
 * handler, mode 2 publishes a job-load request, and mode 4 only closes.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using TORLATIX.Core.UI;
using TORLATIX.Core.UI.TREEVIEW.Tree;

using TORLATIX.Data;

using ZeroMQ;

namespace TORLATIX.ServiceHost
{
    public partial class ServiceHostBrowser : Form
    {
        /// <summary>
        /// Chooses which panel is shown, how BuildList adds entries and what OK does; nothing in
        /// the class changes it after the constructor.
        /// </summary>
        int m_mode;

        public ServiceHostBrowser(int mode)
        {
            InitializeComponent();

            Icon = VxIconProvider.GetIcon();

            m_mode = mode;
            // Modes 1, 2 and 4 fill the form with the list panel and mode 3 with the tree panel;
            // any other value leaves both panels hidden, since the designer creates them
            // invisible.
            switch (mode)
            {
                case 1:     // microservice
                    panelList.Dock = DockStyle.Fill;
                    panelList.Visible = true;
                    panelTree.Visible = false;
                    break;

                case 2:     // job list
                    panelList.Dock = DockStyle.Fill;
                    panelList.Visible = true;
                    panelTree.Visible = false;
                    break;

                case 3:     // tree
                    panelList.Visible = false;
                    panelTree.Dock = DockStyle.Fill;
                    panelTree.Visible = true;
                    break;

                case 4:     // list
                    panelList.Dock = DockStyle.Fill;
                    panelList.Visible = true;
                    panelTree.Visible = false;
                    break;
            }
        }

        /// <summary>
        /// Close runs for every mode even when no handler or publisher is set, in which case the
        /// choice is simply dropped; mode 4 does nothing but close.
        /// </summary>
        private void buttonOK_Click(object sender, EventArgs e)
        {
            if (m_mode == 1)
            {
                if (m_selectedItemHandler != null)
                {
                    m_selectedItemHandler(this, m_mode, listList.Text);
                }
            }
            if (m_mode == 2)
            {
                // Sends the text shown in the list, which BuildList reduced to a bare file name in
                // mode 2, as the job to load, together with "JobsPool".
                Publish(ServiceHostLib.MSG_REQ_LOAD_JOB, "JobsPool", listList.Text);
            }
            else if (m_mode == 3)
            {
                // GetPathFromTree returns null when nothing is selected; interpolation turns that
                // into an empty string, which the check below then skips.
                string path = $"{GetPathFromTree()}";
                if (m_selectedItemHandler != null)
                {
                    if (!String.IsNullOrEmpty(path))
                    {
                        m_selectedItemHandler(this, m_mode, path);
                    }
                }
            }
                Close();
        }

        private void buttonCancel_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Clears old entries first, so each call replaces the whole list; in mode 3 nothing is
        /// added because the tree panel is shown instead.
        /// </summary>
        public void BuildList(string[] messages)
        {
            listList.Items.Clear();

            foreach (string message in messages)
            {
                if (m_mode == 1)
                {
                    listList.Items.Add(message);
                }
                else if (m_mode == 2)
                {
                    // Keeps only the last path segment, e.g. "C:\jobs\a.job" is listed as "a.job".
                    listList.Items.Add(System.IO.Path.GetFileName(message));
                }
                else if (m_mode == 4)
                {
                    listList.Items.Add(message);
                }
            }
        }

        private void listList_SelectedIndexChanged(object sender, EventArgs e)
        {
        }

        // Bulid tree for folders
        public void BuildDirectoryTree(ServiceHostHelper.Folders folders)
        {
            // A fresh model is attached on every call, discarding any previous tree; BeginUpdate
            // and EndUpdate bracket the filling and ExpandAll so the control redraws once at the
            // end.
            TreeModel model = new TreeModel();

            this.simpleTree.BeginUpdate();

            this.simpleTree.Model = model;

            SimpleNode root = new SimpleNode(folders.Folder);

            model.Nodes.Add(root);

            BuildTree(folders, root);

            this.simpleTree.ExpandAll();
            this.simpleTree.EndUpdate();
        }

        /// <summary>
        /// Adds each subfolder depth first in SubFolders order and recurses until a folder has no
        /// subfolders.
        /// </summary>
        public void BuildTree(ServiceHostHelper.Folders folders, SimpleNode root)
        {
            foreach (ServiceHostHelper.Folders folder in folders.SubFolders)
            {
                SimpleNode node = new SimpleNode(folder.Folder);
                root.Nodes.Add(node);
                BuildTree(folder, node);
            }
        }

        private void simpleTree_SelectionChanged(object sender, EventArgs e)
        {
            string path = GetPathFromTree();
        }

        /// <summary>
        /// Walks from the selected node up through Parent links, collecting texts leaf first, then
        /// joins them root first with no separator, e.g. root "A", child "B", selected "C" gives
        /// "ABC"; any separator must already be part of the node texts. The selected node's Tag is
        /// cast to SimpleNode.
        /// </summary>
        private string GetPathFromTree()
        {
            if (this.simpleTree.SelectedNode != null)
            {
                SimpleNode node = (SimpleNode)this.simpleTree.SelectedNode.Tag;

                List<string> sumString = new List<string>() { node.Text };

                while (node.Parent != null)
                {
                    node = node.Parent;

                    sumString.Add(node.Text);
                }

                string path = "";

                for (int i = sumString.Count - 1; i >= 0; i--)
                {
                    path += $"{sumString[i]}";
                }

                return path;
            }
            return null;
        }

        public ServiceHostPublisher Publisher
        {
            get { return m_publisher; }
            set { m_publisher = value; }
        }

        /// <summary>
        /// Both overloads pass an empty string as the first Send argument and drop the message
        /// without error when no publisher has been set.
        /// </summary>
        private void Publish(string messageType, params string[] messageArray)
        {
            if (m_publisher != null)
            {
                m_publisher.Send("", messageType, messageArray);
            }
        }

        private void Publish(string messageType, List<ZFrame> messageList)
        {
            if (m_publisher != null)
            {
                m_publisher.Send("", messageType, messageList);
            }
        }

        /// <summary>
        /// The property setter assigns rather than adds, so setting SelectedItemHandler replaces
        /// any earlier subscriber; assigning null turns off the callbacks in modes 1 and 3.
        /// </summary>
        private event ServiceHost_OnSelectedItem m_selectedItemHandler = null;
        public ServiceHost_OnSelectedItem SelectedItemHandler
        {
            get { return m_selectedItemHandler; }
            set
            {
                m_selectedItemHandler = value;
            }
        }

        private string m_selectedItem;
        public string SelectedItem
        {
            get { return m_selectedItem; }
            set
            {
                m_selectedItem = value;
            }
        }
    }
}
