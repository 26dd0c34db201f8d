/*
 * Runs project scoring requests raised by the database and converter layers and reports the
 * outcome as a return value. Init subscribes Dispatch to both static dispatcher events. Dispatch
 * reads a fixed argument layout: the user database, up to three catalog directory keys and an
 * optional progress callback. It resolves each catalog directory to a type key and a
 * country/language key, then scores the current project against the one catalog the request names,
 * or against all three. The console debug flag is static and is set again on every call.
 */
namespace TORLATIX.App.ValvaRia.VX
{
	using System;
	using System.Drawing;
	using System.IO.Compression;
	using System.Windows.Forms;
	using TORLATIX.Core;
	using TORLATIX.Core.LOGIC;
	using TORLATIX.Core.WinApi;
	using TORLATIX.ValvaRia.Business;
	using TORLATIX.ValvaRia.Converter;
	using TORLATIX.ValvaRia.Data.EF;
	using TORLATIX.ValvaRia.Database;
	using TORLATIX.ValvaRia.DatabaseUpdater;
	using TORLATIX.ValvaRia.LOGIC;
	using TORLATIX.ValvaRia.Standards;
	using static System.Windows.Forms.VisualStyles.VisualStyleElement.Window;
	using static TORLATIX.ValvaRia.LOGIC.Merger;

	public static class CallBackDispatcher
	{
		#region Common

		private const string CLASS_NAME = "TORLATIX.App.ValvaRia.VX";
		/// <summary>
		/// Set from bit 0x8000 of the mode on each Dispatch call. ShowProgress reads it, so it
		/// reflects the most recent call.
		/// </summary>
		static bool SHOW_DOS_BOX = false;

		#endregion

		public static void Init()
		{
			// Each call to Init adds another subscription, so calling it twice would run Dispatch
			// twice per event.
			Database.OnDispatcher += Dispatch;
			BaseConverter.OnDispatcher += Dispatch;
		}

		static void ShowProgress(object sender, string text, Color foreColor, FontStyle style, int option)
		{
			if (SHOW_DOS_BOX) ConsoleDebugger.WriteSpecial(text, foreColor, Color.Black);
		}

		public static object Dispatch(object sender, string dispatcher, int mode, params object[] paramArray)
		{
			object e = null;

			string catalogDirGuid1 = null, catalogDirFileName1 = null;
			string catalogDirGuid2 = null, catalogDirFileName2 = null;
			string catalogDirGuid3 = null, catalogDirFileName3 = null;
			// Example: mode 0x8001 has bit 0x8000 set, so the debug console opens and stays open
			// until the end of the call.
			SHOW_DOS_BOX = (mode & 32768) != 0;

			if (SHOW_DOS_BOX) ConsoleDebugger.Open(false, "Start debugging...");

			try
			{
				// Any dispatcher not starting with "SCORING." skips all work and returns null.
				if (dispatcher.StartsWith("SCORING."))
				{
					// Expected layout: [0] UserDatabase, [1]..[3] catalog directory primary keys
					// (anything whose text parses as a Guid), [4] optional Core_ShowProgress. A
					// bad cast or Guid text throws and is returned as the exception.
					if (paramArray != null && paramArray.Length > 1)
					{
						var user = (UserDatabase)paramArray[0];
						var project = user.CurrentProject();
						if (project.IsValid())
						{
							var autoScoring = new AutoScoring(isReorganisationForced: true);
							
							if (paramArray.Length > 4 && paramArray[4] != null) {
								Core_ShowProgress progress = (Core_ShowProgress)paramArray[4];
								// Adapts the scorer's progress event to the caller's callback. The
								// showWhat and count values are dropped, and the text is always
								// sent in black, regular style.
								autoScoring.OnProgress += (_sender, showWhat, text, count) => {
									progress(_sender, text, Color.Black, FontStyle.Regular, 0);
								};

							};
							
							catalogDirGuid1 = null;
							if (paramArray.Length > 1 && paramArray[1] != null)
							{
								var cd1 = TORLATIXCommon.Application.Environment.SystemDatabase.FindCatalogDirByPK(new Guid($"{paramArray[1]}"));
								if (cd1.IsValid())
								{
									// The helper is built from the catalog's "<key>.xml" file
									// before the keys are read. The instance is never referenced
									// again.
									CatalogHelper _ = new CatalogHelper($"{cd1.Data.CDIR_Key}.xml", TORLATIXCommon.Application.Environment.CatalogPath, TORLATIXCommon.Application.Environment.SchemaPath, TORLATIXCommon.Application.Environment.MemoPath, false);

									// Example: base "valve", custom "std", object "body" gives
									// "VALVE_STD_BODY". Country "de" and language "en" give
									// "DE_EN".
									catalogDirGuid1 = (cd1.Data.CDIR_BaseType + "_" + cd1.Data.CDIR_CustomType + "_" + cd1.Data.CDIR_ObjectType).ToUpperInvariant();
									catalogDirFileName1 = (cd1.Data.CDIR_Country + "_" + cd1.Data.CDIR_Language).ToUpperInvariant();
								}
							}

							catalogDirGuid2 = null;
							if (paramArray.Length > 2 && paramArray[2] != null)
							{
								var cd2 = TORLATIXCommon.Application.Environment.SystemDatabase.FindCatalogDirByPK(new Guid($"{paramArray[2]}"));
								if (cd2.IsValid())
								{
									CatalogHelper _ = new CatalogHelper($"{cd2.Data.CDIR_Key}.xml", TORLATIXCommon.Application.Environment.CatalogPath, TORLATIXCommon.Application.Environment.SchemaPath, TORLATIXCommon.Application.Environment.MemoPath, false);

									catalogDirGuid2 = (cd2.Data.CDIR_BaseType + "_" + cd2.Data.CDIR_CustomType + "_" + cd2.Data.CDIR_ObjectType).ToUpperInvariant();
									catalogDirFileName2 = (cd2.Data.CDIR_Country + "_" + cd2.Data.CDIR_Language).ToUpperInvariant();
								}
							}

							catalogDirGuid3 = null;
							if (paramArray.Length > 3 && paramArray[3] != null)
							{
								var cd3 = TORLATIXCommon.Application.Environment.SystemDatabase.FindCatalogDirByPK(new Guid($"{paramArray[3]}"));
								if (cd3.IsValid())
								{
									CatalogHelper _ = new CatalogHelper($"{cd3.Data.CDIR_Key}.xml", TORLATIXCommon.Application.Environment.CatalogPath, TORLATIXCommon.Application.Environment.SchemaPath, TORLATIXCommon.Application.Environment.MemoPath, false);

									catalogDirGuid3 = (cd3.Data.CDIR_BaseType + "_" + cd3.Data.CDIR_CustomType + "_" + cd3.Data.CDIR_ObjectType).ToUpperInvariant();
									catalogDirFileName3 = (cd3.Data.CDIR_Country + "_" + cd3.Data.CDIR_Language).ToUpperInvariant();
								}
							}

							// SEC, NOD and LAT use catalog slots 1, 2 and 3. A slot that did not
							// resolve is skipped silently and leaves the result null.
							switch (dispatcher)
							{
								#region Scoring

								case "SCORING.SEC":
									if (!string.IsNullOrEmpty(catalogDirGuid1))
									{
										if (!autoScoring.Evaluate(project.Data, catalogDirGuid1, catalogDirFileName1, user))
											e = $"Cannot score [{catalogDirGuid1}]!";
									}

									break;
								case "SCORING.NOD":
									if (!string.IsNullOrEmpty(catalogDirGuid2))
									{
										if (!autoScoring.Evaluate(project.Data, catalogDirGuid2, catalogDirFileName2, user))
											e = $"Cannot score [{catalogDirGuid2}]!";
									}

									break;
								case "SCORING.LAT":
									if (!string.IsNullOrEmpty(catalogDirGuid3))
									{
										if (!autoScoring.Evaluate(project.Data, catalogDirGuid3, catalogDirFileName3, user))
											e = $"Cannot score [{catalogDirGuid3}]!";
									}

									break;

								// Runs every resolved slot, even after a failure. Messages build
								// up from null into one newline-separated string.
								case "SCORING.ALL":
									if (!string.IsNullOrEmpty(catalogDirGuid1))
									{
										if (!autoScoring.Evaluate(project.Data, catalogDirGuid1, catalogDirFileName1, user))
											e = e + $"Cannot score [{catalogDirGuid1}]!" + "\n";
									}

									if (!string.IsNullOrEmpty(catalogDirGuid2))
									{
										if (!autoScoring.Evaluate(project.Data, catalogDirGuid2, catalogDirFileName2, user))
											e = e + $"Cannot score [{catalogDirGuid2}]!" + "\n";
									}

									if (!string.IsNullOrEmpty(catalogDirGuid3))
									{
										if (!autoScoring.Evaluate(project.Data, catalogDirGuid3, catalogDirFileName3, user))
											e = e + $"Cannot score [{catalogDirGuid3}]!" + "\n";
									}

									break;

									#endregion
							}
						}


					}
				}
            }
            catch (Exception ex)
            {
                // Any failure becomes the return value. Callers get null on success, a message
                // string on a scoring failure, or an Exception.
                e = ex;
            }

            if (SHOW_DOS_BOX) ConsoleDebugger.Close(false);

            return e;
        }
    }
}
