using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml;
using TORLATIX.ValvaRia.DataExchange.Base.Common;
using TORLATIX.ValvaRia.Database;
using TORLATIX.ValvaRia.LOGIC.ProjectList;

namespace TORLATIX.App.ValvaRia.VX.LOGIC.ProjectList;

/// <summary>
/// Loads the shared project-list file once at construction; every user's groups live in the same
/// file.
/// </summary>
public class ProjectListXmlService
{
	private static string ConfigFileName = "ProjectsList.xml";
	private string ConfigPath =>
		Path.Combine(TORLATIXCommon.Application.Environment.ConfigPath, ConfigFileName);

	private readonly XmlSerializationProvider<ProjectBundles> serializationProvider;

	private readonly ProjectBundles Bundles;

	public ProjectListXmlService()
	{
		serializationProvider = new XmlSerializationProvider<ProjectBundles>();
		Bundles = serializationProvider.DeserializeFromFile(ConfigPath) ?? new ProjectBundles();
	}

	public List<GroupBundle> GetGroupsWithProjectsForUser(string userName)
	{
		// By design: for the default group, Owner is empty.
		return Bundles.Groups.Where(f => f.Owner == userName || String.IsNullOrEmpty(f.Owner)).ToList();
	}

	public void SaveUserProjectList(List<GroupBundle> projectGroups, string userName)
	{
		// Only this user's groups are replaced; ownerless groups are shared and kept, so a group
		// that is also stored without an owner is not appended again for this user.
		Bundles.Groups.RemoveAll(f => f.Owner == userName);
		Bundles.Groups.AddRange(projectGroups.Where(g => !Bundles.Groups.Any(f => String.IsNullOrEmpty(f.Owner) && f.Name == g.Name)));
		var settings = new XmlWriterSettings { Indent = true };
		serializationProvider.SerializeModelToFile(Bundles, ConfigPath, settings);
	}
}
