/*
 * Stores and restores a settings object by reflection over its public instance fields.
 * GetObjectData writes each field of type Color, Font, int, bool or string, and Deserialize sets
 * fields back by entry name. The copy constructor copies every public field whatever its type.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.Serialization;
using TORLATIX.Core.Logs;

namespace TORLATIX.App.AlnoLor.VX
{
	/// <summary>
	/// This base class serializes all public fields of the configured type,
	/// but not other enumerable objects (e.g. List).
	/// </summary>
	public abstract class SettingsBase : ISerializable
	{
		public SettingsBase()
		{
		}

		/// <summary>
		/// Copy constructor.
		/// </summary>
		/// <param name="other"></param>
		public SettingsBase(SettingsBase other)
		{
			// GetFields returns the public fields of the runtime type, including Material
			// references in a Settings3D, so other must be an instance of that type.
			foreach (var field in this.GetType().GetFields())
				field.SetValue(this, field.GetValue(other));
		}

		protected void Deserialize(SerializationInfo info, StreamingContext context)
		{
			var enumerator = info.GetEnumerator();
			while (enumerator.MoveNext())
			{
				var entry = enumerator.Current;
				try
				{
					// Entries that match no public field are skipped. An entry that fails to
					// deserialize is logged, and the loop goes on to the next one.
					var field = typeof(Settings3D).GetField(entry.Name);
					if (field != null)
						field.SetValue(this, info.GetValue(entry.Name, field.FieldType));
				}
				catch (SerializationException exc)
				{
                    Logger.Get<Settings3D>(VXComponent.VALVARIA_3D).Exception(exc, "Cannot deserialize settings");
                }
			}
		}

		public void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			ForEachField(field => info.AddValue(field.Name, field.GetValue(this)));
		}

		private void ForEachField(Action<FieldInfo> fieldAction)
		{
			foreach (var field in this.GetType().GetFields())
			{
				try
				{
					// Matched by simple type name, so double and Material fields fall through and
					// are never written.
					switch (field.FieldType.Name)
					{
						case "Color":
						case "Font":
						case "Int32":
						case "Boolean":
						case "String":
							fieldAction(field);
							break;
					}
				}
				catch (SerializationException exc)
				{
                    Logger.Get<SettingsBase>(VXComponent.VALVARIA_3D).Exception(exc, "");
                }
			}
		}
	}
}
