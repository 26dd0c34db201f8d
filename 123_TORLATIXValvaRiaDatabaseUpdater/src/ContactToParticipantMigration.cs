/*
 * Moves contact details onto participants once per meta database and then deletes the contacts.
 * Run opens the database and skips it when CoreLib.CompareVersion of the current version against
 * MIN_DB_VERSION yields 2, or when a METALOG row with MIGRATION_ID already exists. Otherwise it
 * copies the fields, adds that log row and saves everything in a single SaveChanges call. The log
 * row is what stops a later run from repeating the migration.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.Diagnostics;

using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.Data;
using TORLATIX.Core;
using TORLATIX.ValvaRia.Database;
using TORLATIX.Core.Logs;

namespace TORLATIX.ValvaRia.DatabaseUpdater
{
	public class ContactToParticipantMigration
	{
		private const string MIN_DB_VERSION = "1.0.0.47";
		/// <summary>
		/// Written into METALOG and searched for on every run; changing it would let the migration
		/// run again on databases already migrated.
		/// </summary>
		private const string MIGRATION_ID = "E3A94C30-B0DD-415C-A4EE-18A62B5ABC14";

		private readonly DataConnector m_rawDbConnector;
		private readonly ILogger _log = Logger.Get<ContactToParticipantMigration>(VXComponent.Setup);
		private readonly Stopwatch m_stopwatch = new Stopwatch();

		public ContactToParticipantMigration(ConnectionInfo rawDbInfo)
		{
			m_rawDbConnector = new DataConnector(rawDbInfo);
		}

		public void Run()
		{
			m_stopwatch.Restart();
			try
			{
				using(var database = new MetaDatabase(new DataConnector(m_rawDbConnector, "WCMETA", true), false))
				{
					// An empty METAVER table gives an empty version string.
					var currentVersion = database.Entity.METAVER.Select(v => v.VER_Version).FirstOrDefault() ?? "";
					if(CoreLib.CompareVersion(currentVersion, MIN_DB_VERSION) == 2)
						return;
					if(MetalogExistsForMigration(database))
						return;

					CopyContactsToParticipants(database);
					InsertMetaLog(database, currentVersion);
					// Nothing is saved before this call. An exception thrown earlier is only
					// logged, and the context is disposed with its changes unsaved.
					database.Entity.SaveChanges(false);
				}
			}
			catch(Exception ex)
			{
				_log.Error("Exception while migrating data from contacts to participants.", ex);
			}
		}

		private bool MetalogExistsForMigration(MetaDatabase database) =>
			database.Entity.METALOG.Any(m => m.L_Reference_REF == new Guid(MIGRATION_ID));

		private void InsertMetaLog(MetaDatabase database, string currentVersion)
		{
			METALOG log = new METALOG
			{
				L_PK = Guid.NewGuid(),
				L_Reference_REF = new Guid(MIGRATION_ID),
				L_Key = "CONTACT-PARTICIPANT/AfterUpdate",
				L_Type = "SQL-UPD",
				L_DateTime = DateTime.Now,
				L_Appendix = $"pariticipant data migration",
				L_Version = currentVersion,
				L_Memo = $"pariticipant data migration"
			};
			database.Entity.METALOG.AddObject(log);
		}

		private void CopyContactsToParticipants(MetaDatabase database)
		{
			// Rows with a non-null deleted stamp are left out on both sides.
			var contacts = database.Entity.CONTACT.Where(c => c.C_Deleted == null).ToList();
			var participants = database.Entity.PARTICIPANT.Where(p => p.P_Deleted == null).ToList();

			foreach(var participant in participants)
			{
				var relatedContact = GetRelatedContact(contacts, participant);
				if(relatedContact == null)
					continue;

				participant.P_Responsible = relatedContact.C_Name1;
				participant.P_Phone = relatedContact.C_Phone;
				participant.P_Fax = relatedContact.C_Fax;
				participant.P_Mobile = relatedContact.C_Mobile;
				participant.P_Email = relatedContact.C_Email;
				participant.P_Responsible1_REF = null;
			}

			// Every loaded contact is deleted, including contacts that no participant matched.
			foreach(var contact in contacts)
				database.Entity.CONTACT.DeleteObject(contact);
		}

		/// <summary>
		/// Prefers the contact named by P_Responsible1_REF. If that reference is unset or matches
		/// nothing, it takes the first contact whose C_Participant_FK equals the participant's key,
		/// or null if there is none.
		/// </summary>
		private static CONTACT GetRelatedContact(List<CONTACT> contacts, PARTICIPANT participant)
		{
			if(!participant.P_Responsible1_REF.HasValue)
				return contacts.FirstOrDefault(c => c.C_Participant_FK == participant.P_PK);

			var relatedContact = contacts.FirstOrDefault(c => c.C_PK == participant.P_Responsible1_REF.Value);
			return relatedContact ?? contacts.FirstOrDefault(c => c.C_Participant_FK == participant.P_PK);
		}
	}
}
