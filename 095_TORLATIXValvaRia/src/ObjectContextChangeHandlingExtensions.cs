/*
 * Collects the added, modified and deleted entities of an ObjectContext as change messages, saves
 * the context, then broadcasts each message through Messaging. PrepareChangeMessages has to run
 * before SaveChanges, because each message type is read from the entity's current state, which the
 * save resets. SpreadMessages wraps batches of three or more messages in begin and end markers,
 * and a caller predicate can drop single messages.
 */
namespace TORLATIX.ValvaRia
{
	using TORLATIX.Core;
	using System.Collections.Generic;
	using System.Data.Entity.Core.Objects;
	using System.Data.Entity.Core.Objects.DataClasses;
	using System;
	using _EFModelExtensions = TORLATIX.ValvaRia.Data.EF.ModelExtensions;
	using ValvaRiaEF=TORLATIX.ValvaRia.Data.EF;

	/// <summary>
	/// Simplifies Message spreading for ObjectContext save.
	/// </summary>
	public static class ObjectContextChangeHandlingExtensions
	{
		public static int SaveAndSendMessages(this ObjectContext dbContext, object sender = null, Func<ChangeMessage, bool> shouldSendMessage = null)
		{
			// This runs before the save so that the Added, Modified and Deleted states can still
			// be read.
			var cngMessages = dbContext.PrepareChangeMessages();
			var saveResult = dbContext.SaveChanges();
			cngMessages.SpreadMessages(sender, shouldSendMessage);
			return saveResult;
		}

		public static List<ChangeMessage> PrepareChangeMessages(this ObjectContext dbContext)
		{
			var success = new List<ChangeMessage>();
			foreach (var o in dbContext.ObjectStateManager.GetObjectStateEntries(System.Data.Entity.EntityState.Added | System.Data.Entity.EntityState.Modified | System.Data.Entity.EntityState.Deleted))
			{
				// Relationship entries, and entity sets whose names end in HIST or TRASH, produce
				// no message.
				if (o.IsRelationship) continue;
				if (o.EntitySet.Name.EndsWith("HIST") || o.EntitySet.Name.EndsWith("TRASH") == true) continue;
				// Every tracked entity must derive from EntityObject, or this cast throws
				// InvalidCastException.
				var msgCode = GetMessageCode((EntityObject)o.Entity);
				success.Add(new ChangeMessage() { MessageType = msgCode, Object = o.Entity });
			}
			return success;
		}

		/// <summary>Sends change messages prepared on this context before its save.</summary>
		public static void SpreadMessages(this ObjectContext dbContext, List<ChangeMessage> changeMessages, object sender)
		{
			changeMessages.SpreadMessages(sender);
		}

		public static void SpreadMessages(this List<ChangeMessage> changeMessages, object sender, Func<ChangeMessage, bool> shouldSendMessage = null)
		{
			// The count includes messages the filter drops later. For example, three messages with
			// two of them filtered still send BEGIN, one message and END.
			var useMultiMessageMode = changeMessages.Count > 2;
			if (useMultiMessageMode)
			{
				Messaging.SpreadMessage(sender, Messages.MULTI_DB_MESSAGE_BEGIN);
			}
			foreach (var m in changeMessages)
			{
				var allowed = true;
				if (shouldSendMessage != null)
				{
					allowed = shouldSendMessage(m);
				}
				if (allowed)
				{
					// Each message passes the entity and its runtime type as arguments.
					Messaging.SpreadMessage(sender, m.MessageType, new object[] { m.Object, m.Object.GetType() });
				}
			}
			if (useMultiMessageMode)
			{
				Messaging.SpreadMessage(sender, Messages.MULTI_DB_MESSAGE_END);
			}
		}

		private static Messages GetMessageCode(EntityObject entity)
		{
			switch (entity.EntityState)
			{
				case System.Data.Entity.EntityState.Added:
					return Messages.DATABASE_ENTRY_ADDED;
				case System.Data.Entity.EntityState.Deleted:
					return Messages.DATABASE_ENTRY_DELETED;
				case System.Data.Entity.EntityState.Modified:
					// A modified entity that the model extensions flag as deleted is reported as a
					// deletion, except for dummy SECOBS or NODOBS observations, which stay edits.
					if (_EFModelExtensions.IsDeleted(entity))
					{
						if (entity is ValvaRiaEF.SECOBS secobs && secobs.V_IsDummyObservation) return Messages.DATABASE_ENTRY_EDITED;
						if (entity is ValvaRiaEF.NODOBS node && node.V_IsDummyObservation) return Messages.DATABASE_ENTRY_EDITED;
						return Messages.DATABASE_ENTRY_DELETED;
					}
					else
					{
						return Messages.DATABASE_ENTRY_EDITED;
					}
				default:
					throw new Exception("Invalid entity state");
			}
		}

		public class ChangeMessage
		{
			public Messages MessageType { get; set; }
			public object Object { get; set; }

			public override string ToString()
			{
				return string.Format("{0} {1}", MessageType, Object);
			}
		}
	}
}
