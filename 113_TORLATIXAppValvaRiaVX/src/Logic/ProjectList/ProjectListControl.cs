/*
 * Shows projects in named groups in an Infragistics explorer bar and lets the user reorganise
 * them. SetupProjectList builds the groups from project records, the service's user groups and an
 * optional enterprise-local group, and SetupProjectGroup fills each group with items. Items can be
 * moved between groups by drag and drop or through a "Move to" context submenu, and groups can be
 * renamed, deleted or created from the navigation context menu. Each change is written through
 * ProjectListService first and then applied to the control. The mouse handlers share lastMouseDown
 * and _dragItem: a left press records them, a move past the drag threshold starts the drag, and
 * releasing the button clears _dragItem.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using TORLATIX.Core;
using TORLATIX.Core.UI.MessageDialogs;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.LOGIC.ProjectList;
using Infragistics.Win.IGControls;
using Infragistics.Win.UltraWinExplorerBar;
using Resources = TORLATIX.App.ValvaRia.VX.Properties.Resources;

namespace TORLATIX.App.ValvaRia.VX.LOGIC.ProjectList
{
	public class ProjectListControl : UltraExplorerBar
	{
		/// <summary>
		/// Prefix passed to every Translation.Txt call, so all texts of this control are looked up
		/// under one key namespace.
		/// </summary>
		private const string CLASS_NAME = "TORLATIX.App.ValvaRia.VX.LOGIC.ProjectList.ProjectListControl";

		/// <summary>
		/// Set by the first Dispose call so that later calls return before unsubscribing the
		/// handlers again.
		/// </summary>
		private bool m_disposed;
		/// <summary>
		/// Stays null when the control is built in the designer, because the constructor returns
		/// before creating it and before attaching any handlers.
		/// </summary>
		private readonly ProjectListService m_projectListService;
		/// <summary>
		/// Item under the pointer at the last left press outside viewer mode, or null if the press
		/// missed an item; OnMouseMove drags it and OnMouseUp clears it.
		/// </summary>
		private UltraExplorerBarItem _dragItem;
		
		[System.ComponentModel.Browsable(true)]
		[System.ComponentModel.Category("Behavior")]
		public string ProjectListContext { get; set; }

		/// <summary>
		/// Point of the last left-button press; OnMouseMove compares it with the drag rectangle to
		/// decide whether a drag has begun.
		/// </summary>
		private System.Drawing.Point lastMouseDown = System.Drawing.Point.Empty;
		/// <summary>
		/// Its Group's GroupName identifies the enterprise group in the drag rules and in the
		/// navigation context menu check.
		/// </summary>
		private readonly TORLATIX.ValvaRia.WebIntegration.UI.Enterprise.EnterpriseProjectListService _enterpriseProjectListService =
			new TORLATIX.ValvaRia.WebIntegration.UI.Enterprise.EnterpriseProjectListService();

		public ProjectListControl()
		{
			// Both checks are needed because DesignMode is not yet reliable inside a constructor,
			// while LicenseManager reports design time there.
			if (DesignMode || System.ComponentModel.LicenseManager.CurrentContext.UsageMode ==
				System.ComponentModel.LicenseUsageMode.Designtime)
			{
				return;
			}

			m_projectListService = new ProjectListService();
			InitializeEventHandlers();
			InitializeTranslations();
		}

		private void InitializeEventHandlers()
		{
			ContextMenuInitializing += OnContextMenuInitializing;
			NavigationContextMenuInitializing += OnNavigationContextMenuInitializing;
			MouseMove += OnMouseMove;
			MouseDown += OnMouseDown;
			MouseUp += OnMouseUp;
			DragOver += OnDragOver;
			DragDrop += OnDragDrop;
			GiveFeedback += OnGiveFeedback;
			QueryContinueDrag += OnQueryContinueDrag;
			MouseWheel += OnMouseWheel;
		}

		/// <summary>
		/// Sends wheel scrolling to the selected group by calling its non-public
		/// DoVerticalScroll_Listbar method through reflection; nothing happens if the method cannot
		/// be found.
		/// </summary>
		private void OnMouseWheel(object sender, MouseEventArgs e)
		{
			if (SelectedGroup == null)
			{
				return;
			}

			var doVerticalScrollMethod = typeof(UltraExplorerBarGroup).GetMethod("DoVerticalScroll_Listbar",
				System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance, null,
				new[] { typeof(ScrollEventType) }, null);
			// A positive Delta (wheel turned away from the user) maps to SmallDecrement, scrolling
			// the list up; zero or negative maps to SmallIncrement.
			doVerticalScrollMethod?.Invoke(SelectedGroup, new object[] { e.Delta > 0 ? ScrollEventType.SmallDecrement : ScrollEventType.SmallIncrement });
		}

		private void OnQueryContinueDrag(object sender, QueryContinueDragEventArgs args)
		{
			if (args.EscapePressed)
			{
				// Pressing Escape during a drag cancels it, so OnDragDrop is not reached.
				args.Action = DragAction.Cancel; 
			}
		}

		private void OnGiveFeedback(object sender, GiveFeedbackEventArgs args)
		{
			// disable default Cursor management in drag-drop, so Cursor.Current can be changed
			args.UseDefaultCursors = false;
		}

		/// <summary>
		/// Completes a drop only for an explorer bar item dropped on a group, and only when
		/// OnDragOver granted the Move effect.
		/// </summary>
		private void OnDragDrop(object sender, DragEventArgs args)
		{
			// reset drag and drop cursor
			Cursor.Current = Cursors.Default;

			// check the given data, that can be converted to compatible type
			var dragItem = args.Data.GetData(typeof(UltraExplorerBarItem)) as UltraExplorerBarItem;
			if (dragItem == null)
			{
				return;
			}

			// get drop target data
			var navigationPane = sender as UltraExplorerBar;
			// X and Y in drag events are screen coordinates, so they are converted before
			// hit-testing the groups.
			var point = navigationPane.PointToClient(new System.Drawing.Point((int)args.X, (int)args.Y));
			var targetGroup = navigationPane.GroupFromPoint(point);
			if (targetGroup == null)
			{
				return;
			}

			// move to target group, if possible
			if (targetGroup.UIElement != null && args.Effect == DragDropEffects.Move)
			{
				// Group.Key is read before Reposition, so the service receives the original source
				// group; after Reposition it would already be the target.
				m_projectListService.Move(dragItem.Key, dragItem.Group.Key, targetGroup.Key);
				dragItem.Reposition(targetGroup);
			}
		}

		/// <summary>
		/// Runs repeatedly during a drag and sets the effect that OnDragDrop later checks, so the
		/// drop rules live here and in CanDropDraggedItem.
		/// </summary>
		private void OnDragOver(object sender, DragEventArgs args)
		{
			var dragItem = args.Data.GetData(typeof(UltraExplorerBarItem)) as UltraExplorerBarItem;
			if (dragItem == null)
			{
				// check, whether given data structure contains appropriate type
				args.Effect = DragDropEffects.None; // show cursor, that the item cannot be inserted, here
				return;
			}

			// get the target group
			var navigationPane = sender as UltraExplorerBar;
			var point = navigationPane.PointToClient(new System.Drawing.Point((int)args.X, (int)args.Y));
			var targetGroup = navigationPane.GroupFromPoint(point);
			
			if (CanDropDraggedItem(dragItem, targetGroup))
			{
				// show cursor, that the item can be moved, here
				args.Effect = DragDropEffects.Move;
				Cursor.Current = Cursors.SizeAll;
			}
			else
			{
				// show cursor, that the item cannot be inserted, here
				args.Effect = DragDropEffects.None;
				Cursor.Current = Cursors.No;
			}
		}

		/// <summary>
		/// Any move into or out of the enterprise group is refused; other moves are allowed. For
		/// example, an enterprise item over group "Work" gives false and the No cursor, while an
		/// item from "Home" over "Work" gives true.
		/// </summary>
		private bool CanDropDraggedItem(UltraExplorerBarItem dragItem, UltraExplorerBarGroup targetGroup)
		{
			var isEnterpriseItem = dragItem.Group.Key == _enterpriseProjectListService.Group.GroupName;
			var isEnterpriseTargetGroup = targetGroup?.Key == _enterpriseProjectListService.Group.GroupName;

			// A null target with a non-enterprise item also gives true; OnDragDrop then returns
			// because it finds no target group.
			return isEnterpriseItem || isEnterpriseTargetGroup ? targetGroup == dragItem.Group : true;
		}

		private void OnMouseDown(object sender, MouseEventArgs args)
		{
			if (args.Button == MouseButtons.Left)
			{
				// Recorded before the sender and viewer-mode checks, so the point is updated on
				// every left press.
				lastMouseDown = args.Location;
			}

			if (!(sender is UltraExplorerBar navigationPane))
			{
				return;
			}

			// In viewer mode no drag item is captured, so dragging cannot start.
			if (args.Button != MouseButtons.Left || Super.ViewerMode)
			{
				return;
			}

			_dragItem = navigationPane.ItemFromPoint(lastMouseDown);
		}

		private void OnMouseUp(object sender, MouseEventArgs e)
		{
			_dragItem = null;
		}

		/// <summary>
		/// Starts a drag once the pointer, with the left button held, has moved far enough from
		/// where it was pressed.
		/// </summary>
		private void OnMouseMove(object sender, MouseEventArgs args)
		{
			if (args.Button != MouseButtons.Left || Super.ViewerMode)
			{
				return;
			}

			var navigationPane = sender as UltraExplorerBar;
			if (navigationPane == null)
			{
				return;
			}

			// Rectangle representing the draggable area
			var dragSize = SystemInformation.DragSize;
			// The rectangle is centred on the current pointer. With a 4×4 drag size it spans X−2
			// to X+2 and Y−2 to Y+2, so a press point inside it means the mouse has not moved far
			// enough.
			var dragRectangle = new System.Drawing.Rectangle(new System.Drawing.Point(
				args.X - (dragSize.Width / 2),
				args.Y - (dragSize.Height / 2)), dragSize);
			if (dragRectangle.Contains(lastMouseDown))
			{
				// Is dragging only, if the mouse is outside the draggable area
				return;
			}

			// start dragging
			var currentDragItem = navigationPane.ItemFromPoint(args.Location);
			// The drag starts only when an item was pressed and the pointer is now over another
			// item or over empty space.
			if (_dragItem != null && currentDragItem != _dragItem)
			{
				navigationPane.DoDragDrop(_dragItem, DragDropEffects.Move);
			}
		}

		/// <summary>
		/// The menu's Tag holds the group, as set in BuildRenameContextMenuItem. A cancelled dialog
		/// or an unchanged name returns without any message.
		/// </summary>
		private void RenameMenuOnClick(object sender, EventArgs eventArgs)
		{
			var menu = sender as System.Windows.Forms.Menu;
			var group = menu?.Tag as UltraExplorerBarGroup;
			if (group == null)
			{
				return;
			}

			using var renameDialogInput = new TORLATIX.ValvaRia.LOGIC.DialogInput { Input = group.Key };
			var tooltip = Translation.Txt(CLASS_NAME, "tlbrProjectGroups_DialogInputRenameGroupTitle", "Rename group");
			var title = Translation.Txt(CLASS_NAME, "tlbrProjectGroups_DialogInputRenameGroup",
				"Provide new name for group");

			if (renameDialogInput.ShowDialog(title, tooltip, group.Key) != DialogResult.OK ||
				renameDialogInput.Input == group.Key)
			{
				return;
			}

			// Exact, case-sensitive comparison against the group names the service holds.
			var isNameUsed = m_projectListService.CurrentGroups().Any(f => f == renameDialogInput.Input);
			if (!string.IsNullOrEmpty(renameDialogInput.Input) &&
				!isNameUsed)
			{
				// The service is renamed with the old key before the control's Key and Text are
				// changed to the new name.
				m_projectListService.RenameGroup(group.Key, renameDialogInput.Input);
				group.Key = renameDialogInput.Input;
				group.Text = renameDialogInput.Input;
				Refresh();
			}
			else
			{
				var message = Translation.Txt(CLASS_NAME, "tlbrProjectGroups_RenameFailMessage",
					"Given name is invalid or group already exist");
				var caption = Translation.Txt(CLASS_NAME, "tlbrProjectGroups_RenameFailCaption",
					"Rename failed");
				VXMessageBox.Show(message, caption, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}
		
		/// <summary>
		/// The menu's Tag holds the group key string, as set in BuildDeleteContextMenuItem. After
		/// the user confirms, the group's items are moved to the default group and the group is
		/// deleted.
		/// </summary>
		private void DeleteGroupMenuOnClick(object sender, EventArgs eventArgs)
		{
			var menu = sender as System.Windows.Forms.Menu;
			var groupKey = menu?.Tag as string;
			if (string.IsNullOrEmpty(groupKey))
			{
				return;
			}

			var title = Translation.Txt(CLASS_NAME, "ProjectGroups_DeleteGroupMessageCaption", "Delete group");
			var message = Translation.Txt(CLASS_NAME, "ProjectGroups_DeleteGroupMessageMessage",
				"Are you sure you want delete group {0}?\nAll projects will be moved to {1} group");

			var defaultGroupName = m_projectListService.DefaultGroupName();
			if (VXMessageBox.Show(string.Format(message, groupKey, defaultGroupName), title, MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
			{
				return;
			}

			// Move items to default group
			var deletedGroup = Groups[groupKey];
			var defaultGroup = Groups[defaultGroupName];
			// New items are built with the same key, text and small image and added to the default
			// group before the old group is removed.
			var moveItems = deletedGroup.Items.Cast<UltraExplorerBarItem>().Select(f =>
			{
				var tmpItem = new UltraExplorerBarItem(f.Key)
				{
					Text = f.Text
				};

				tmpItem.Settings.AppearancesSmall.Appearance = new Infragistics.Win.Appearance { Image = f.Settings.AppearancesSmall.Appearance.Image };
				return tmpItem;
			}).ToArray();
			defaultGroup.Items.AddRange(moveItems);

			// Remove from control data source
			Groups.Remove(deletedGroup);

			// Remove and store changes in configuration
			m_projectListService.DeleteGroup(groupKey);

			Refresh();
		}

		/// <summary>
		/// Creates a group from a name dialog; an empty name or one the service already holds shows
		/// an error instead.
		/// </summary>
		private void CereateGroupMenuOnClick(object sender, EventArgs eventArgs)
		{
			using var createGroupDialogInput = new TORLATIX.ValvaRia.LOGIC.DialogInput();
			var tooltip = Translation.Txt(CLASS_NAME, "tlbrProjectGroups_DialogInputCreateGroupTitle", "Create new Group");
			var title = Translation.Txt(CLASS_NAME, "tlbrProjectGroups_DialogInputCreateGroup", "Group name");
			if (createGroupDialogInput.ShowDialog(title, tooltip, "") != DialogResult.OK)
			{
				return;
			}

			var isNameUsed = m_projectListService.CurrentGroups().Any(f =>
				f == createGroupDialogInput.Input);

			if (!string.IsNullOrEmpty(createGroupDialogInput.Input) &&
				!isNameUsed)
			{
				m_projectListService.CreateGroup(createGroupDialogInput.Input);
				// The new name serves as both the key and the caption of the group.
				Groups.Add(createGroupDialogInput.Input, createGroupDialogInput.Input);
				Refresh();
			}
			else
			{
				var message = Translation.Txt(CLASS_NAME, "tlbrProjectGroups_CreateGroupFailMessage",
					"Name is invalid or group already exist");
				var caption = Translation.Txt(CLASS_NAME, "tlbrProjectGroups_CreateGroupFailCaption",
					"Unable to create new group");
				VXMessageBox.Show(message, caption, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}

		/// <summary>
		/// The menu's Tag holds the item, and its Text is the target group name, because
		/// OnContextMenuInitializing builds each submenu entry with the group name as its text.
		/// </summary>
		private void MoveToSelectedProjectOnClick(object sender, EventArgs eventArgs)
		{
			var item = (UltraExplorerBarItem)((System.Windows.Forms.Menu)sender).Tag;
			var currentGroup = ((UltraExplorerBarItem)((System.Windows.Forms.Menu)sender).Tag).Group.Key;
			var targetGroup = ((MenuItem)sender).Text;

			// The service is updated first, then the item is moved from the source group's
			// collection to the target group's collection.
			m_projectListService.Move(item.Key, currentGroup, targetGroup);
			Groups[currentGroup].Items.Remove(item);
			Groups[targetGroup].Items.Add(item);
		}

		private void OnContextMenuInitializing(object sender, CancelableContextMenuInitializingEventArgs args)
        {
            args.ContextMenu.Dispose();

            // Only item clicks outside viewer mode get a menu; every other click ends with the
            // default menu disposed.
            if (args.ClickArea != ClickArea.Item || Super.ViewerMode)
			{
                return;
			}

            args.ResetMenu();

            // Do not allow to move out items from Enterprise Local group
            if (args.Item.Group.Key == "EnterpriseLocal")
            {
	            return;
            }

            // One submenu entry for each other group the service knows, each tagged with the
            // clicked item; if no other group exists, no "Move to" entry is added.
            var groups = m_projectListService.CurrentGroups()
	            // Item cannot be moved to same group
	            .Where(f => f != args.Item.Group.Key)
	            .Select(f =>
	            {
	            	return new IGMenuItem(f, MoveToSelectedProjectOnClick)
	            	{
	            		Tag = args.Item
	            	};
	            })
	            .ToArray();
            if (groups.Length > 0)
            {
	            var menuItem = new IGMenuItem(string.Format(Translation.Txt(CLASS_NAME, "tlbrProjectGroups_MoveTo",
				            "Move {0} to"),
			            args.Item.Text),
		            groups);

	            args.ContextMenu.MenuItems.Add(menuItem);
            }
        }

        /// <summary>
        /// Builds the menu for group headers and the pane. In viewer mode, or for the enterprise
        /// group, nothing is added.
        /// </summary>
        private void OnNavigationContextMenuInitializing(object sender, CancelableNavigationContextMenuInitializingEventArgs args)
        {
	        args.NavigationContextMenu.Dispose();
			
	        // Do not allow renaming/inserting anything, if Viewer mode
	        if (Super.ViewerMode || _enterpriseProjectListService.Group?.GroupName == args.Group.Key)
	        {
		        return;
	        }

	        switch (args.ClickArea)
	        {
		        // Caption and group-item clicks get rename and delete entries; the create entry
		        // below is added for every click area that gets this far.
		        case NavigationPaneClickArea.Caption:
		        case NavigationPaneClickArea.GroupItem:
			        BuildRenameContextMenuItem(args);
			        BuildDeleteContextMenuItem(args);
			        break;
	        }

	        BuildCreateGroupContextMenuItem(args);
        }

        private void BuildCreateGroupContextMenuItem(CancelableNavigationContextMenuInitializingEventArgs args)
        {
	        var createGroup = new IGMenuItem(Translation.Txt(CLASS_NAME, "tlbrProjectGroups_CreateGroup", "Create group"),
		        CereateGroupMenuOnClick)
	        {
		        Image = Resources.icon_3_layer_new
	        };
	        args.NavigationContextMenu.MenuItems.Add(createGroup);
        }

        private void BuildRenameContextMenuItem(CancelableNavigationContextMenuInitializingEventArgs args)
        {
	        var renameContextMenu = new IGMenuItem(
		        string.Format(Translation.Txt(CLASS_NAME, "tlbrProjectGroups_RenameGroup", "Rename group {0}"),
			        args.Group.Key), RenameMenuOnClick)
	        {
		        Tag = args.Group,
		        Image = Resources.icon_switch_to_edit_mode
	        };
	        args.NavigationContextMenu.MenuItems.Add(renameContextMenu);
        }

        private void BuildDeleteContextMenuItem(CancelableNavigationContextMenuInitializingEventArgs args)
        {
	        // The default group is the target of deletions, so it gets no delete entry.
	        if (m_projectListService.DefaultGroupName() == args.Group.Key)
	        {
		        // Default group cannot be deleted
		        return;
	        }

	        var deleteGroup = new IGMenuItem(
		        string.Format(Translation.Txt(CLASS_NAME, "tlbrProjectGroups_DeleteGroup", "Delete group {0}"),
			        args.Group.Key), DeleteGroupMenuOnClick)
	        {
		        Tag = args.Group.Key,
		        Image = Resources.icon_1_Papierkorb
	        };
	        args.NavigationContextMenu.MenuItems.Add(deleteGroup);
        }

        /// <summary>
        /// Removes the item with this key from every group that contains it, and removes it from
        /// the service once for each such group.
        /// </summary>
        public void RemoveProjectById(string id)
        {
	        var existing = Groups.Cast<UltraExplorerBarGroup>().Where(group =>
		        group.Items.Cast<UltraExplorerBarItem>().Any(f => f.Key == id));

	        foreach (var group in existing)
	        {
		        group.Items.Remove(group.Items[id]);
				m_projectListService.RemoveProjectFromGroup(group.Key, id);
	        }

	        Refresh();
        }

        /// <summary>
        /// Shows only items whose text contains searchText, ignoring case under the invariant
        /// culture; a null or empty text shows all items. For example, "pump" matches "Main Pump
        /// Station".
        /// </summary>
        public void FilterProjectList(string searchText)
        {
            var isTextEmpty = string.IsNullOrEmpty(searchText);
            var isFirstGroup = false;
            foreach (UltraExplorerBarGroup group in Groups)
            {
                var isVisible = false;

                foreach (UltraExplorerBarItem item in group.Items)
                {
	                item.Visible = isTextEmpty || System.Globalization.CultureInfo.InvariantCulture.CompareInfo.IndexOf(
		                item.Text,
		                searchText, System.Globalization.CompareOptions.IgnoreCase) >= 0;

	                if (item.Visible && !isVisible)
	                {
		                isVisible = true;
	                }
                }

				// Assigns the group's visibility, which hides groups with no matching item, and
				// selects the first group that stays visible.
				if ((group.Visible = isVisible) && !isFirstGroup)
				{
					isFirstGroup = true;
					group.Selected = true;
				}
            }

            Refresh();
        }

		/// <summary>
		/// Rebuilds all groups from scratch; the enterprise group, if the service returns one, is
		/// added after the user groups.
		/// </summary>
		public void SetupProjectList(List<PROJDIR> projects, string userName)
		{
			Groups.Clear();

			var enterpriseProjectListGroup = _enterpriseProjectListService.CreateEnterpriseLocalGroup();

			var enterpriseProjectsIds = enterpriseProjectListGroup != null
				? new HashSet<Guid>(enterpriseProjectListGroup.Projects.Select(f => f.Key))
				: null;

			if (enterpriseProjectsIds != null)
			{
				// Projects already in the enterprise group are removed by PDIR_PK, so they do not
				// also appear in a user group.
				projects = projects.Where(p => !enterpriseProjectsIds.Contains(p.PDIR_PK)).ToList();
			}

			var userProjects = m_projectListService.GetUserGroupsAndProjects(projects, userName).ToList();
			if (enterpriseProjectListGroup != null)
			{
				userProjects.Add(enterpriseProjectListGroup);
			}

			foreach (var group in userProjects)
			{
				// Two entries with the same GroupName share one explorer group, and
				// SetupProjectGroup adds the items of both to it.
				if (!Groups.Contains(group.GroupName))
				{
					var groupExplorer = Groups.Add(@group.GroupName, @group.DisplayName);
					groupExplorer.AccessibilityObject.Value = @group.DisplayName;
					if (!string.IsNullOrEmpty(group.AccessibleName))
					{
						groupExplorer.AccessibilityObject.Name = @group.AccessibleName;
					}
				}

				SetupProjectGroup(group);
			}
		}

		/// <summary>
		/// Adds the projects of one group, most recently used first. The key is the project key as
		/// a string, the tooltip is the path and the Tag is the database path.
		/// </summary>
		private void SetupProjectGroup(ProjectListGroupItem dir)
		{
			var group = Groups[dir.GroupName];

			var counterOfImported = 0;
			foreach (var project in dir.Projects.OrderByDescending(f => f.LastUsageDate))
			{
				var item = group.Items.Add(project.Key.ToString(), project.Name);
				item.Settings.AppearancesSmall.Appearance.Image = GetDatabaseIcon(project);
				item.ToolTipText = project.Path;
				item.Tag = project.ProjectDbPath;

				// Repaints after every tenth item; for 25 projects the control is refreshed after
				// the 10th and the 20th.
				if (++counterOfImported == 10)
				{
					counterOfImported = 0;
					Refresh();
				}
			}
		}

		/// <summary>
		/// Picks the icon for the project's database type; any type not listed gets the default
		/// icon.
		/// </summary>
		private System.Drawing.Bitmap GetDatabaseIcon(ProjectListItem item)
		{
			switch (item.Database)
			{
				case DataBaseType.MsSql: return Resources.icon_db_mssql;
				case DataBaseType.Oracle: return Resources.icon_db_oracle;
				case DataBaseType.SqlCe: return Resources.icon_db_sqlce;
				case DataBaseType.SQLite: return Resources.icon_db_sqlite;
				default: return Resources.icon_db_default;
			}
		}
		/// <summary>
		/// Rebuilds the default group from the service's updated version, removing an existing
		/// group with that name first so that items are not added twice.
		/// </summary>
		public void RefreshDefaultGroup(IEnumerable<PROJDIR> availableProjects)
		{
			var group = m_projectListService.GetUpdatedDefaultGroup(availableProjects);
			if (Groups.TryGetItem(group.GroupName, out var existingGroup) && existingGroup is UltraExplorerBarGroup ultraExplorerBarGroup)
			{
				Groups.Remove(ultraExplorerBarGroup);
			}

			Groups.Add(group.GroupName, group.DisplayName);
			SetupProjectGroup(group);
		}

		public void RefreshEnterpriseLocalGroup()
		{
			// The existing enterprise group is removed first; if the service then returns null,
			// the group stays removed.
			if (Groups.TryGetItem("EnterpriseLocal", out var existingGroup) &&
				existingGroup is UltraExplorerBarGroup ultraExplorerBarGroup)
			{
				Groups.Remove(ultraExplorerBarGroup);
			}

			var group = _enterpriseProjectListService.CreateEnterpriseLocalGroup();
			if (group != null)
			{
				Groups.Add(group.GroupName, group.DisplayName);
				SetupProjectGroup(group);
			}
		}

		/// <summary>
		/// Replaces the library's built-in texts for the navigation pane's customize menu and
		/// options dialog with translated ones.
		/// </summary>
		private void InitializeTranslations()
		{
			Infragistics.Win.UltraWinExplorerBar.Resources.Customizer.SetCustomizedString("NavigationQuickCustomizeMenu_ShowMoreButtons",
				Translation.Txt(CLASS_NAME, "NavigationQuickCustomizeMenu_ShowMoreButtons", "Show more"));

			Infragistics.Win.UltraWinExplorerBar.Resources.Customizer.SetCustomizedString("NavigationQuickCustomizeMenu_ShowFewerButtons",
				Translation.Txt(CLASS_NAME, "NavigationQuickCustomizeMenu_ShowFewerButtons", "Show less"));

			Infragistics.Win.UltraWinExplorerBar.Resources.Customizer.SetCustomizedString("NavigationQuickCustomizeMenu_NavigationPaneOptions",
				Translation.Txt(CLASS_NAME, "ProjectList_NavigationPaneOptions", "Project list option"));

			Infragistics.Win.UltraWinExplorerBar.Resources.Customizer.SetCustomizedString("NavigationQuickCustomizeMenu_AddOrRemoveButtons",
				Translation.Txt(CLASS_NAME, "ProjectList_AddOrRemoveButtons", "Show or hide groups"));

			Infragistics.Win.UltraWinExplorerBar.Resources.Customizer.SetCustomizedString("NavigationPaneOptionsDialog_Caption",
				Translation.Txt(CLASS_NAME, "ProjectList_Caption", "Project list options"));

			Infragistics.Win.UltraWinExplorerBar.Resources.Customizer.SetCustomizedString("NavigationPaneOptionsDialog_CancelButton",
				Translation.Txt(CLASS_NAME, "ProjectList_CancelButton", "Cancel"));

			Infragistics.Win.UltraWinExplorerBar.Resources.Customizer.SetCustomizedString("NavigationPaneOptionsDialog_Label",
				Translation.Txt(CLASS_NAME, "ProjectList_DialogLabel", "Display groups in this order"));

			Infragistics.Win.UltraWinExplorerBar.Resources.Customizer.SetCustomizedString("NavigationPaneOptionsDialog_OKButton",
				Translation.Txt(CLASS_NAME, "ProjectList_OKButton", "Ok"));

			Infragistics.Win.UltraWinExplorerBar.Resources.Customizer.SetCustomizedString("NavigationPaneOptionsDialog_MoveUpButton",
				Translation.Txt(CLASS_NAME, "ProjectList_MoveUpButton", "Up"));

			Infragistics.Win.UltraWinExplorerBar.Resources.Customizer.SetCustomizedString("NavigationPaneOptionsDialog_MoveDownButton",
				Translation.Txt(CLASS_NAME, "ProjectList_MoveDownButton", "Down"));
		}

		/// <summary>
		/// Empties both the control and the service's list.
		/// </summary>
		public void Clear()
		{
			Groups.Clear();
			m_projectListService.ReleaseList();
			Refresh();
		}

		protected override void Dispose(bool disposing)
		{
			if (m_disposed)
			{
				return;
			}

			m_disposed = true;

			// Handlers are detached only on an explicit dispose, not when called from a finalizer.
			if (disposing)
			{
				ContextMenuInitializing -= OnContextMenuInitializing;
				NavigationContextMenuInitializing -= OnNavigationContextMenuInitializing;
				MouseMove -= OnMouseMove;
				MouseDown -= OnMouseDown;
				MouseUp -= OnMouseUp;
				DragOver -= OnDragOver;
				DragDrop -= OnDragDrop;
				GiveFeedback -= OnGiveFeedback;
				QueryContinueDrag -= OnQueryContinueDrag;
				MouseWheel -= OnMouseWheel;
			}
			base.Dispose(disposing);
		}
	}
}
