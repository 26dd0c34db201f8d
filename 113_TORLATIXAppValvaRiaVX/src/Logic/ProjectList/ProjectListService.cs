/*
 * Keeps one user's project groups in memory and persists them through ProjectListXmlService.
 * GetUserGroupsAndProjects must run first: it sets UserName, rebuilds the groups from the stored
 * bundles and makes sure a default group exists. It then places each available project in the
 * stored group listing it, or else in the default group. The rename, create, move, delete and
 * remove methods change these groups and write them back through SaveCurrentConfiguration, which
 * writes nothing in viewer mode. GetUpdatedDefaultGroup refills the default group with projects no
 * other group holds.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.Database;
using TORLATIX.ValvaRia.LOGIC.ProjectList;

namespace TORLATIX.App.ValvaRia.VX.LOGIC.ProjectList;

public class ProjectListService
{
	private const string CLASS_NAME = "TORLATIX.App.ValvaRia.VX.LOGIC.ProjectList.ProjectListService";

	private readonly ProjectListXmlService xmlService;

	public static string DefaultProjectGroupKey { get; set; } = "Unassigned";

	private static string DefaultProjectGroupAccessibleName =>
		"TORLATIX.App.ValvaRia.VX.LOGIC.ProjectList.ProjectListService.Txt.ProjectDefaultGroupCaption";

	private static string TranslatedDefaultProjectGroupKey =>
		TORLATIX.Core.Translation.Txt(CLASS_NAME, "ProjectDefaultGroupCaption", "Unassigned");

	public string UserName { get; set; }

	private List<ProjectListGroupItem> ProjectGroups = new();

	public ProjectListService()
	{
		xmlService = new ProjectListXmlService();
	}

	public string[] CurrentGroups()
	{
		if (ProjectGroups == null)
			return [];

		return ProjectGroups.Select(f => f.GroupName).ToArray();
	}

	public void RenameGroup(string oldName, string newName)
	{
		// Only the first group with the old name is renamed; an unknown name changes and saves
		// nothing.
		var group = ProjectGroups.FirstOrDefault(f => f.GroupName == oldName);
		if (group != null)
		{
			group.ChangeGroupName(newName);
			SaveCurrentConfiguration();
		}
	}

	public void CreateGroup(string name)
	{
		// Duplicate names are accepted, and name lookups elsewhere then find the first of them.
		ProjectGroups.Add(new ProjectListGroupItem(name));
		SaveCurrentConfiguration();
	}

	public List<ProjectListGroupItem> GetUserGroupsAndProjects(IEnumerable<PROJDIR> availableProjects, string userName)
	{
		UserName = userName;
		var groupBundles = xmlService.GetGroupsWithProjectsForUser(UserName);
		// Groups start without projects; the loop below fills them from the available projects.
		ProjectGroups = groupBundles.Select(f => new ProjectListGroupItem(f.Name, f.IsDefault)).ToList();
		
		// Add the default group if there is no default group at the moment
		if (ProjectGroups.All(f => !f.IsDefault))
		{
			// The group is stored under the untranslated key, while the user sees the translated
			// caption.
			var defaultGroup = new ProjectListGroupItem(DefaultProjectGroupKey, true)
			{
				DisplayName = TranslatedDefaultProjectGroupKey,
				AccessibleName = DefaultProjectGroupAccessibleName
			};
			ProjectGroups.Add(defaultGroup);
		}
		
		foreach (var project in availableProjects)
		{
			// A project listed in several stored groups goes to the first one, and stored keys of
			// projects that are not available are not loaded.
			var bundle = groupBundles.FirstOrDefault(f =>f.ProjectEntrys.Contains(project.PDIR_PK));
			
			// A default group exists at this point, so DefaultGroupName is not empty and unlisted
			// projects land in it.
			var groupName = bundle?.Name ?? DefaultGroupName();
			AddProjectToGroup(project, groupName);
		}

		return ProjectGroups;
	}

	public ProjectListGroupItem GetUpdatedDefaultGroup(IEnumerable<PROJDIR> availableProjects)
	{
		// Replace default group
		var defaultGroup = ProjectGroups.Where(f => f.IsDefault)
		                                .OrderByDescending(f => f.GroupName == DefaultProjectGroupKey)
		                                .FirstOrDefault();

		if (defaultGroup == null)
		{
			defaultGroup = new ProjectListGroupItem(DefaultProjectGroupKey, true)
			{
				DisplayName = TranslatedDefaultProjectGroupKey,
				AccessibleName = DefaultProjectGroupAccessibleName
			};
			ProjectGroups.Add(defaultGroup);
		}
		
		var otherGroups = ProjectGroups.Except([defaultGroup]);

		// The default group's list is replaced, not merged: it gets each available project that no
		// other group holds.
		defaultGroup.Projects = availableProjects
		                       .Where(project => !otherGroups.Any(f => f.Projects.Any(p => p.Key == project.PDIR_PK)))
		                       .Select(project => GetProjectItem(project)).ToList();

		return defaultGroup;
	}

	private ProjectListItem GetProjectItem(PROJDIR projDir)
	{
		// A project is file-based when its type matches SqlCe or SQLite by name, ignoring case.
		// Such projects show the folder that contains PDIR_ServerOrPath; others show their data
		// source.
		var fileBased = new[] { DataBaseType.SqlCe, DataBaseType.SQLite }.Select(t => t.ToString().ToUpper())
		                                                                  .Any(type => String.Equals(projDir.PDIR_DatabaseType, type, StringComparison.InvariantCultureIgnoreCase));
		var projectPath = fileBased
				? Directory.GetParent(projDir.PDIR_ServerOrPath).FullName
				: projDir.V_PDIR_DataSource;

		return new ProjectListItem(projDir.PDIR_Key, projDir.PDIR_PK)
		{
			Database = RecognizeDatabase(projDir.PDIR_DatabaseType),
			LastUsageDate = projDir.PDIR_LastUsed,
			Path = projectPath,
			// a file-based project's database file, which a click on its item opens (the SQLite system database's
			// V_PDIR_DataSource is a plain column that nothing fills)
			ProjectDbPath = fileBased ? Path.Combine(projDir.PDIR_ServerOrPath, projDir.PDIR_Database) : projDir.V_PDIR_DataSource
		};
	}

	private void AddProjectToGroup(PROJDIR projDir, string groupName)
	{
		var group = ProjectGroups.FirstOrDefault(f => f.GroupName == groupName);
		if (group == null)
			return;

		var projectItem = GetProjectItem(projDir);
		group.Projects.Add(projectItem);
	}

    
	private DataBaseType RecognizeDatabase(string database)
	{
		if (string.IsNullOrEmpty(database))
			return DataBaseType.Default;

		// Null, empty or unrecognized type names map to DataBaseType.Default, and matching ignores
		// case through ToUpper.
		switch (database.ToUpper())
		{
			case "SQLCE": return DataBaseType.SqlCe;
			case "MSSQL": return DataBaseType.MsSql;
			case "ORACLE": return DataBaseType.Oracle;
			case "SQLITE": return DataBaseType.SQLite;
			default: return DataBaseType.Default;
		}
	}

	private void SaveCurrentConfiguration()
	{
		// In viewer mode, changes stay in memory only.
		if (Super.ViewerMode)
			return;

		// Only group names, default flags and project keys are stored, under the current UserName.
		var projectBundles = ProjectGroups.Select(f =>
		                                          new GroupBundle(f.GroupName, UserName,
			                                          f.IsDefault, f.Projects.Select(p => p.Key)))
		                                  .ToList();
		
		xmlService.SaveUserProjectList(projectBundles, UserName);
	}

	public void Move(string projectId, string fromGroup, string toGroup)
	{
		var from = ProjectGroups.FirstOrDefault(f => f.GroupName == fromGroup);
		var to = ProjectGroups.FirstOrDefault(f => f.GroupName == toGroup);
		if (from == null || to == null || string.IsNullOrEmpty(projectId))
			return;

		// The id must be a Guid string; otherwise the constructor throws FormatException before
		// anything is moved.
		var projId = new Guid(projectId);
		var project = from.Projects.FirstOrDefault(f => f.Key == projId);
		if (project == null)
			return;

		from.Projects.Remove(project);
		to.Projects.Add(project);
		
		SaveCurrentConfiguration();
	}

	public string DefaultGroupName()
	{
		var defaultGroup = ProjectGroups.FirstOrDefault(d=>d.IsDefault);
		if (defaultGroup == null)
			return string.Empty;

		return defaultGroup.GroupName;
	}

	public void DeleteGroup(string key)
	{
		var item = ProjectGroups.FirstOrDefault(f => f.GroupName == key);
		var def = ProjectGroups.FirstOrDefault(f => f.IsDefault);
		if (item == null || def == null)
			return;

		// Nothing happens if either group is missing; otherwise the deleted group's projects join
		// the default group, so none drop off the list.
		def.Projects.AddRange(item.Projects);
		ProjectGroups.Remove(item);
		
		SaveCurrentConfiguration();
	}

	public void RemoveProjectFromGroup(string key, string id)
	{
		var group = ProjectGroups.FirstOrDefault(f => f.GroupName == key);
		if (group == null || string.IsNullOrEmpty(id))
			return;

		var dir = new Guid(id);
		var item = group.Projects.FirstOrDefault(f => f.Key == dir);
		if(item != null)
			group.Projects.Remove(item);
		
		// Saving happens even when the project was not in the group.
		SaveCurrentConfiguration();
	}

	public void ReleaseList()
	{
		// Clears only the in-memory state; the stored file is left unchanged.
		UserName = string.Empty;
		ProjectGroups.Clear();
	}
}
