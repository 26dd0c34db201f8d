/*
 * Converts stored catalog data into one XML file per catalog, plus a table of contents for the
 * full conversion run. CatalogConverter reads through a CatalogContext built over either a
 * connection string or an XML file. For each catalog id, ConvertCatalog builds a WCCatalog by
 * calling the Get* methods in turn, which map rows into catalog model objects. It then drops op
 * codes whose navigation target is not among the built navigation items, and saves the result.
 * Convert runs this over the selected catalogs, optionally pulls two catalogs from a second
 * context, and writes WCCatalog.toc.
 */
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;
using TORLATIX.ValvaRia.Catalog.Conversion.Conversions;
using TORLATIX.ValvaRia.Catalog.Conversion.Model;

namespace TORLATIX.ValvaRia.Catalog.Conversion
{
	public class CatalogConverter
	{
		/// <summary>
		/// Folder where every catalog XML and the toc file are written; each file is placed here
		/// with Path.Combine.
		/// </summary>
		private readonly string _targetFolder;

		/// <summary>
		/// Context that every Get* method reads from. Convert disposes it and points it at
		/// _oldCatalogContext for the second pass, then sets it to null.
		/// </summary>
		private CatalogContext _catalogContext;
		/// <summary>
		/// Second source opened only when includeOldWccat is true. Convert uses it for two fixed
		/// catalog ids, then disposes it.
		/// </summary>
		private CatalogContext _oldCatalogContext;

		/// <summary>
		/// Converts every catalog found in the XML file, one at a time. It neither sets
		/// WCCatalog.EncryptionEnabled nor writes a toc file.
		/// </summary>
		public static void ConvertXmlFile(string xmlFile, string targetFolder)
		{
			var converter = new CatalogConverter(xmlFile, targetFolder);

			converter.GetCatalogPks().ForEach(t => { converter.ConvertCatalog(t); });
		}

		public CatalogConverter(string catalogConnectionString, string targetFolder, bool includeOldWccat)
		{
			_targetFolder = targetFolder;
			// The connection string is wrapped in a WcCatalogContext and then in a CatalogContext,
			// so the Get* methods stay independent of the source type.
			_catalogContext = CatalogContext.Create(new WcCatalogContext(catalogConnectionString));

			if (includeOldWccat)
			{
				// The second connection string is the first with every "WCCATNEW" replaced by
				// "WCCAT". If that text is absent, both contexts use the same string.
				_oldCatalogContext = CatalogContext.Create(new WcCatalogContext(catalogConnectionString.Replace("WCCAT_NEW", "WCCAT")));
			}
		}

		/// <summary>
		/// Builds the converter over an XML file instead of a database; _oldCatalogContext stays
		/// null here.
		/// </summary>
		public CatalogConverter(string xmlFile, string targetFolder)
		{
			_targetFolder = targetFolder;
			_catalogContext = CatalogContext.Create(XmlCatalogContext.Create(xmlFile));
		}

		public List<Guid> GetCatalogPks()
		{
			return _catalogContext.Catalogs.Select(t => t.CAT_PK).ToList();
		}

		/// <summary>
		/// Converts the chosen catalog, or every catalog when catalogId is null or Guid.Empty, and
		/// writes the toc. Afterwards the instance holds no context, so a later run needs a new
		/// converter.
		/// </summary>
		public void Convert(Guid? catalogId = null)
		{
			if (catalogId == Guid.Empty)
			{
				catalogId = null;
			}

			// Static switch set before any catalog is saved, so it also affects every other
			// WCCatalog in the process.
			WCCatalog.EncryptionEnabled = true;
			// The sort by base type, custom type, country, language and object type fixes the
			// order of the headers in the toc.
			var catalogs = _catalogContext.Catalogs
				.Where(x => catalogId == null || (catalogId != null && x.CAT_PK == catalogId))
				.OrderBy(x => x.CAT_BaseType)
				.ThenBy(x => x.CAT_CustomType)
				.ThenBy(x => x.CAT_Country)
				.ThenBy(x => x.CAT_Language)
				.ThenBy(x => x.CAT_ObjectType)
				.ToList();

			var catalogToc = new WCCatalogToc();

			foreach (var catalog in catalogs)
			{
				// A failing catalog is logged and skipped without a header, so the run goes on and
				// the toc lists only converted catalogs.
				try
				{
					ConvertCatalog(catalog.CAT_PK);

					catalogToc.CatalogHeaders.Add(new CatalogHeader
					{
						Id = catalog.CAT_PK,
						ObjectType = catalog.CAT_ObjectType,
						BaseType = catalog.CAT_BaseType,
						CustomType = catalog.CAT_CustomType,
						Country = catalog.CAT_Country,
						Language = catalog.CAT_Language,
						Description = catalog.CAT_Description
					});
				}
				catch (Exception e)
				{
					Console.WriteLine($"Error when converting catalog id {catalog.CAT_PK}");
					Console.WriteLine(e);
				}
			}

			// The main context is released before the second pass because ConvertCatalog and the
			// Get* methods always read _catalogContext, which is then pointed at the old context.
			_catalogContext.Dispose();
			_catalogContext = null;

			if (_oldCatalogContext != null)
			{
				try
				{
					var en13508VsaChDeuNod = Guid.Parse("3D030F70-C4DD-498D-B7AB-10ECDDC734E7");
					var en13508VsaChDeuSec = Guid.Parse("FF4D6316-264D-4817-8A5A-FF9AFDAFEAF0");
					// Redirects _catalogContext so the unchanged Get* methods read from the old
					// source.
					_catalogContext = _oldCatalogContext;

					// Only these two ids are taken from the old source; ids missing there produce
					// no file and no header.
					foreach (var catalog in _catalogContext.Catalogs.Where(x =>
						         x.CAT_PK == en13508VsaChDeuNod || x.CAT_PK == en13508VsaChDeuSec).ToList())
					{
						ConvertCatalog(catalog.CAT_PK);

						catalogToc.CatalogHeaders.Add(new CatalogHeader
						{
							Id = catalog.CAT_PK,
							ObjectType = catalog.CAT_ObjectType,
							BaseType = catalog.CAT_BaseType,
							CustomType = catalog.CAT_CustomType,
							Country = catalog.CAT_Country,
							Language = catalog.CAT_Language,
							Description = catalog.CAT_Description
						});
					}
				}
				catch (Exception e)
				{
					Console.WriteLine(e);
					throw;
				}
				finally
				{
					// Runs on success and failure alike, leaving both context fields null.
					_oldCatalogContext.Dispose();
					_oldCatalogContext = null;
					_catalogContext = null;
				}
			}

			// Written even when some first-pass catalogs failed; those catalogs are simply absent
			// from it.
			catalogToc.SaveAsXml(System.IO.Path.Combine(_targetFolder, "WCCatalog.toc"));
			Console.WriteLine("WCCatalog.toc created");
		}

		/// <summary>
		/// The Get* calls fill the WCCatalog in sequence. The filter step must come after both
		/// NavigationItems and OpCodes are set, because it matches one list against the other. The
		/// file name comes from wcCatalog.Name.
		/// </summary>
		private void ConvertCatalog(Guid catalogId)
		{
			var wcCatalog = CreateWcCatalog(catalogId);
			wcCatalog.SupportedIdentifiers = GetSupportedIdentifiers(catalogId);
			wcCatalog.NavigationItems = GetNavigationItems(catalogId);
			wcCatalog.OpCodes = GetOpCodes(catalogId);
			wcCatalog.ObservationPlaceholders = GetObservationPlaceholders(catalogId);
			wcCatalog.Profiles = GetProfiles(catalogId);
			wcCatalog.Ratings = GetRatings(catalogId);
			wcCatalog.RatingObjects = GetRatingObjects(catalogId);
			wcCatalog.RatingParameters = GetRatingParameters(catalogId);

			RemoveOpCodesWithoutNavigation(wcCatalog);

			wcCatalog.SaveAsXml(System.IO.Path.Combine(_targetFolder, wcCatalog.Name + ".xml"));

			Console.WriteLine(wcCatalog.Name + " converted");
		}

		private List<CatalogRating> GetRatings(Guid catalogId)
		{
			// Sorted by code class and then by sort order; SortOrder is also copied into Ordinal.
			return _catalogContext.Ratings
				.Where(x => x.RAT_Catalog_FK == catalogId)
				.OrderBy(x => x.RAT_CodeClass)
				.ThenBy(x => x.RAT_SortOrder)
				.Select(x => new CatalogRating
				{
					ReferenceId = x.RAT_Reference_ID,
					CodeClass = x.RAT_CodeClass,
					CodeExtension = x.RAT_CodeExtension,
					CodeMask = x.RAT_CodeMask,
					Construction = x.RAT_Construction ?? 0,
					ConstructionSpecified = x.RAT_Construction.HasValue,
					Operator = x.RAT_Operator,
					Part = x.RAT_Part,
					Quantification = x.RAT_Quantification,
					Grade = x.RAT_Grade,
					Score = x.RAT_Score,
					Ordinal = x.RAT_SortOrder
				}).ToList();
		}

		/// <summary>
		/// Rating objects and overall ratings are mapped into the same CatalogRatingObject shape
		/// and merged by Union. Union also removes elements its equality judges as duplicates.
		/// </summary>
		private List<CatalogRatingObject> GetRatingObjects(Guid catalogId)
		{
			var ratingObjects = _catalogContext.RatingObjects.Where(x => x.RAO_Catalog_FK == catalogId)
				.OrderBy(x => x.RAO_SortOrder)
				.Select(x => new CatalogRatingObject()
				{
					ReferenceId = x.RAO_Reference_ID,
					Target_ID = x.RAO_Target_ID,
					TargetType = x.RAO_TargetType,
					Formula = x.RAO_Formula,
					Ordinal = x.RAO_SortOrder
				});

			var ratingOverallas = _catalogContext.RatingOveralls.Where(x => x.RAV_Catalog_FK == catalogId)
				.OrderBy(x => x.RAV_SortOrder)
				.Select(x => new CatalogRatingObject()
				{
					ReferenceId = x.RAV_Reference_ID,
					Target_ID = x.RAV_Target_ID,
					TargetType = x.RAV_TargetType,
					Formula = x.RAV_Formula,
					Ordinal = x.RAV_SortOrder
				});

			return ratingObjects.Union(ratingOverallas).ToList();
		}

		private List<CatalogRatingParameter> GetRatingParameters(Guid catalogId)
		{
			// ToList loads the rows first, so the text conversion helpers run in memory and not
			// inside the query provider.
			return _catalogContext.RatingParameters
				.Where(x => x.RAP_Catalog_FK == catalogId)
				.OrderBy(x => x.RAP_SortOrder)
				.ToList()
				.Select(x => new CatalogRatingParameter
				{
					Name = ColumnTextCollectionConversion.Convert(x.RAP_Name, catalogId),
					Parameter = x.RAP_Key,
					Description = ColumnTextCollectionConversion.Convert(x.RAP_Description, catalogId),
					Formula = x.RAP_Formula,
					ReferenceId = x.RAP_Reference_ID,
					Ordinal = x.RAP_SortOrder
				})
				.ToList();
		}

		/// <summary>
		/// Single throws if the id matches no catalog or several. A missing id therefore aborts
		/// ConvertCatalog before any file is written.
		/// </summary>
		private WCCatalog CreateWcCatalog(Guid catalogId)
		{
			var wcCatalog = new WCCatalog();
			var catalog = _catalogContext.Catalogs.Single(x => x.CAT_PK == catalogId);
			wcCatalog.BaseStandard = catalog.CAT_BaseType;
			wcCatalog.CustomStandard = catalog.CAT_CustomType;
			wcCatalog.Version = catalog.CAT_Version;
			wcCatalog.ObjectType = ColumnObjectTypeConversion.Convert(catalog.CAT_ObjectType);

			return wcCatalog;
		}

		private List<CatalogIdentifier> GetSupportedIdentifiers(Guid catalogId)
		{
			// Yields one identifier for an existing catalog id. A null CAT_Style becomes 0 with
			// StyleSpecified false.
			return _catalogContext.Catalogs.Where(x => x.CAT_PK == catalogId)
				.Select(x => new CatalogIdentifier
				{
					Id = x.CAT_PK,
					Country = x.CAT_Country,
					Description = x.CAT_Description,
					Language = x.CAT_Language,
					Style = x.CAT_Style ?? 0,
					StyleSpecified = x.CAT_Style.HasValue
				}).ToList();
		}

		/// <summary>
		/// Builds a flat navigation tree from three sources. Classes come first, with no ParentId.
		/// Next come base codes that have char extensions, whose parent is their class. Last come
		/// char extensions that have child extensions. Leaf base codes and leaf extensions become
		/// op codes instead.
		/// </summary>
		private List<CatalogNavigationItem> GetNavigationItems(Guid catalogId)
		{
			// Ids are GUID strings, so RemoveOpCodesWithoutNavigation can compare them directly
			// with AssignedNavigationItem.
			var navigationItems = _catalogContext.Classes.Where(x => x.CLASS_Catalog_FK == catalogId)
				.ToList()
				.Select(x => new CatalogNavigationItem
				{
					Id = x.CLASS_PK.ToString(),
					Text = ColumnTextCollectionConversion.Convert(x.CLASS_Item, catalogId),
					Remarks = ColumnTextCollectionConversion.Convert(x.CLASS_Remarks, catalogId),
					IsVirtual = x.CLASS_IsVirtual.GetValueOrDefault(),
					SortOrder = x.CLASS_SortOrder.GetValueOrDefault(),
					IconId = x.CLASS_Icon_ID,
				});

			var sewerTypeFlag = _catalogContext.BaseCodes.Where(x => x.BC_Catalog_FK == catalogId && x.CharExtensions.Any())
				.ToList()
				.Select(x => new CatalogNavigationItem
				{
					Id = x.BC_PK.ToString(),
					ParentId = x.BC_Class_FK.ToString(),
					Code = x.BC_Code,
					Text = ColumnTextCollectionConversion.Convert(x.BC_Item, catalogId),
					Remarks = ColumnTextCollectionConversion.Convert(x.BC_Remarks, catalogId),
					IsVirtual = x.BC_IsVirtual.GetValueOrDefault(),
					SortOrder = x.BC_SortOrder.GetValueOrDefault(),
					TypeFlags = x.BC_TypeFlags.GetValueOrDefault(),
					TypeFlagsSpecified = x.BC_TypeFlags.HasValue,
					AutoPicture = x.BC_AutoPicture.GetValueOrDefault(),
					ObsText = x.BC_ObsText,
					Follower = x.BC_Follower,
					CloseCode = x.BC_CloseCode
				});

			// The parent is the referenced parent extension when one is set; otherwise it is the
			// owning base code.
			var sewerMainLineItems = _catalogContext.CharExtensions.Where(x =>
					x.CE_Catalog_FK == catalogId && x.CharExtensions.Any())
				.ToList()
				.Select(x => new CatalogNavigationItem
				{
					Id = x.CE_PK.ToString(),
					ParentId = x.CE_CharExt_REF?.ToString() ?? x.CE_BaseCode_FK.ToString(),
					Code = x.CE_Code,
					Text = ColumnTextCollectionConversion.Convert(x.CE_Item, catalogId),
					Remarks = ColumnTextCollectionConversion.Convert(x.CE_Remarks, catalogId),
					IsVirtual = false,
					SortOrder = x.CE_SortOrder.GetValueOrDefault(),
					TypeFlags = x.CE_TypeFlags.GetValueOrDefault(),
					TypeFlagsSpecified = x.CE_TypeFlags.HasValue,
					AutoPicture = x.CE_AutoPicture.GetValueOrDefault(),
					ObsText = x.CE_ObsText,
					Follower = x.CE_Follower,
					CloseCode = x.CE_CloseCode
				});

			// The final order follows the Id text, not the hierarchy or SortOrder. Consumers must
			// rebuild the tree from ParentId.
			return navigationItems.Union(sewerTypeFlag).Union(sewerMainLineItems).OrderBy(navItem => navItem.Id).ToList();
		}

		/// <summary>
		/// Leaf base codes and leaf char extensions are merged, then ordered by Ordinal and then
		/// OpCode text. Ordinal defaults to 0 when null, so such codes come first.
		/// </summary>
		private List<CatalogOpCode> GetOpCodes(Guid catalogId)
		{
			var opCodesCharExtensions = GetOpCodesFromCharExt(catalogId);

			return GetOpCodesFromBaseCodes(catalogId)
				.Union(opCodesCharExtensions)
				.OrderBy(opCode => opCode.Ordinal)
				.ThenBy(opCode => opCode.OpCode)
				.ToList();
		}

		private IEnumerable<CatalogOpCode> GetOpCodesFromCharExt(Guid catalogId)
		{
			// Only extensions with no child extensions are op codes. The Include calls load the
			// related rows that the mapping reads after ToList.
			return _catalogContext.CharExtensions
				.Where(x => x.CE_Catalog_FK == catalogId && !x.CharExtensions.Any())
				.Include("OpCodeParameters")
				.Include("OpCodeParameters.Parameter")
				.Include("CharExtensions")
				.Include("BaseCode")
				.Include("BaseCode.Class")
				.ToList()
				.Select(charExt => new CatalogOpCode
				{
					Id = charExt.CE_PK,
					Text = ColumnTextCollectionConversion.Convert(charExt.CE_Item, catalogId),
					Remarks = ColumnTextCollectionConversion.Convert(charExt.CE_Remarks, catalogId),
					AutoPicture = charExt.CE_AutoPicture.GetValueOrDefault(),
					Hidden = charExt.BaseCode.Class.CLASS_IsVirtual.GetValueOrDefault(),
					ObservationText = ColumnTextCollectionConversion.Convert(charExt.CE_ObsText, catalogId),
					OpCode = charExt.CE_Code,
					BaseCode = charExt.BaseCode.BC_Code,
					TypeFlags = charExt.CE_TypeFlags.GetValueOrDefault(),
					TypeFlagsSpecified = charExt.CE_TypeFlags.HasValue,
					MetaCode = charExt.CE_MetaCode,
					Ordinal = charExt.CE_Ordinal.GetValueOrDefault(),
					AssignedNavigationItem = FindAssignedNavigationItem(charExt),
					SortOrder = charExt.CE_SortOrder.GetValueOrDefault(),
					Follower = charExt.CE_Follower,
					CloseCode = charExt.CE_CloseCode,
					Characterisation1 = ColumnCharacterisationConversion.GetChar1(charExt.BaseCode.BC_Code,
						charExt.ParentCharExt?.ParentCharExt?.CE_Code, charExt.ParentCharExt?.CE_Code, charExt.CE_Code),
					Characterisation2 = ColumnCharacterisationConversion.GetChar2(charExt.ParentCharExt?.ParentCharExt?.CE_Code,
						charExt.ParentCharExt?.CE_Code, charExt.CE_Code),
					Characterisation3 = ColumnCharacterisationConversion.GetChar3(charExt.ParentCharExt?.ParentCharExt?.CE_Code,
						charExt.ParentCharExt?.CE_Code, charExt.CE_Code),
					Parameters = PrepareParameters(catalogId, charExt.OpCodeParameters)
				});
		}

		/// <summary>
		/// Picks the navigation item an extension hangs under. A set CE_CharExt_REF wins. Otherwise
		/// a virtual base code sends it to its class, and a non-virtual one to the base code
		/// itself. Example: no parent reference and a virtual base code yields BC_Class_FK as a
		/// string.
		/// </summary>
		private static string FindAssignedNavigationItem(CharExt charExt)
		{
			return (charExt.CE_CharExt_REF ??
			        (charExt.BaseCode.BC_IsVirtual.GetValueOrDefault() ? charExt.BaseCode.BC_Class_FK : charExt.CE_BaseCode_FK))
				.ToString();
		}

		private IEnumerable<CatalogOpCode> GetOpCodesFromBaseCodes(Guid catalogId)
		{
			// Base codes without char extensions are op codes themselves and are always assigned
			// to their class's navigation item.
			return _catalogContext.BaseCodes
				.Where(x => x.BC_Catalog_FK == catalogId && !x.CharExtensions.Any())
				.Include("OpCodeParameters")
				.Include("OpCodeParameters.Parameter")
				.Include("CharExtensions")
				.ToList()
				.Select(baseCode => new CatalogOpCode
				{
					Id = baseCode.BC_PK,
					Text = ColumnTextCollectionConversion.Convert(baseCode.BC_Item, catalogId),
					Remarks = ColumnTextCollectionConversion.Convert(baseCode.BC_Remarks, catalogId),
					AutoPicture = baseCode.BC_AutoPicture.GetValueOrDefault(),
					Hidden = false,
					ObservationText = ColumnTextCollectionConversion.Convert(baseCode.BC_ObsText, catalogId),
					OpCode = baseCode.BC_Code,
					BaseCode = baseCode.BC_Code,
					TypeFlags = baseCode.BC_TypeFlags.GetValueOrDefault(),
					TypeFlagsSpecified = baseCode.BC_TypeFlags.HasValue,
					MetaCode = baseCode.BC_MetaCode,
					Ordinal = baseCode.BC_Ordinal.GetValueOrDefault(),
					SortOrder = baseCode.BC_SortOrder.GetValueOrDefault(),
					Follower = baseCode.BC_Follower,
					CloseCode = baseCode.BC_CloseCode,
					AssignedNavigationItem = baseCode.BC_Class_FK.ToString(),
					Parameters = PrepareParameters(catalogId, baseCode.OpCodeParameters)
				});
		}

		/// <summary>
		/// Maps parameters, sorts them by parameter sort order and then ColumnId, and keeps the two
		/// clock columns next to each other. Ordinal is then renumbered from 1.
		/// </summary>
		private List<CatalogOpCodeParameter> PrepareParameters(Guid catalogId,
			ICollection<OpCodeParameter> opCodeParameters)
		{
			// Ordinal briefly holds PARAM_SortOrder to drive the sort below; the loop at the end
			// overwrites it. IsVisible defaults to true when unset.
			var catalogOpCodeParameters = opCodeParameters.Select(param => new CatalogOpCodeParameter()
			{
				ClockType = ColumnClockTypeConversion.Convert(param.PX_ClockType),
				ColumnId = param.PX_Column_ID,
				Placeholder = param.Parameter.PARAM_Placeholder,
				PlaceholderType = ColumnPlaceholderTypeConversion.Convert(param.Parameter.PARAM_TypeFlags),
				DataType = ColumnDataTypeConversion.Convert(param.Parameter.PARAM_DataType),
				DefaultValue = param.PX_Default,
				Ordinal = param.Parameter.PARAM_SortOrder,
				SortOrder = param.Parameter.PARAM_SortOrder,
				DisplayFormat = ColumnValueFormatCollectionConversion.Convert(param.PX_DisplayFmt, catalogId),
				InputFormat = ColumnValueFormatCollectionConversion.Convert(param.PX_InputFmt, catalogId),
				IsMandatory = param.PX_Mandatory.GetValueOrDefault(),
				IsVisible = param.PX_Visible.GetValueOrDefault(true),
				ListClassId = param.PX_ListClass_ID,
				TextLengthRestriction = ColumnTextLengthConversion.Convert(param.PX_Length),
				NumericRangeRestriction = ColumnNumericRangeConversion.Convert(param.PX_RangeFrom, param.PX_RangeTo,
					param.PX_Steps, param.PX_Precision),
				Caption = ColumnTextCollectionConversion.Convert(param.Parameter.PARAM_Caption, catalogId),
				Unit = ColumnTextCollectionConversion.Convert(param.Parameter.PARAM_Unit, catalogId),
				Prefix = ColumnTextCollectionConversion.Convert(param.Parameter.PARAM_Prefix, catalogId),
				Suffix = ColumnTextCollectionConversion.Convert(param.Parameter.PARAM_Suffix, catalogId)
			}).ToList();

			catalogOpCodeParameters = catalogOpCodeParameters.OrderBy(x => x.Ordinal).ThenBy(x => x.ColumnId).ToList();

			var clockPosition1 = catalogOpCodeParameters.FirstOrDefault(x => x.ColumnId == "COL_ID_CLK1");
			var clockPosition2 = catalogOpCodeParameters.FirstOrDefault(x => x.ColumnId == "COL_ID_CLK2");

			// When both clock columns exist, CLK2 is moved directly after CLK1. IndexOf is
			// evaluated after the removal, so the index is already correct. Example: CLK1 (3), X
			// (4), CLK2 (5) becomes CLK1, CLK2, X.
			if (clockPosition1 != null && clockPosition2 != null)
			{
				catalogOpCodeParameters.Remove(clockPosition2);
				catalogOpCodeParameters.Insert(catalogOpCodeParameters.IndexOf(clockPosition1) + 1, clockPosition2);
			}

			// Renumbering makes Ordinal a gap-free 1-based position. Example: after the move
			// above, the order CLK1, CLK2, X gets 1, 2, 3.
			for (var i = 0; i < catalogOpCodeParameters.Count; i++)
			{
				catalogOpCodeParameters[i].Ordinal = i + 1;
			}

			return catalogOpCodeParameters;
		}

		private List<CatalogObservationPlaceholder> GetObservationPlaceholders(Guid catalogId)
		{
			// Lists every parameter of the catalog as a placeholder, in parameter sort order,
			// without regard to whether any op code uses it.
			return _catalogContext.Parameters.Where(x => x.PARAM_Catalog_FK == catalogId)
				.OrderBy(x => x.PARAM_SortOrder)
				.ToList()
				.Select(param => new CatalogObservationPlaceholder
				{
					Placeholder = param.PARAM_Placeholder,
					PlaceholderType = ColumnPlaceholderTypeConversion.Convert(param.PARAM_TypeFlags),
					Text = ColumnTextCollectionConversion.Convert(param.PARAM_Caption, catalogId),
					ToolTip = ColumnTextCollectionConversion.Convert(param.PARAM_ToolTip, catalogId),
					Prefix = ColumnTextCollectionConversion.Convert(param.PARAM_Prefix, catalogId),
					Suffix = ColumnTextCollectionConversion.Convert(param.PARAM_Suffix, catalogId),
					DataType = ColumnDataTypeConversion.Convert(param.PARAM_DataType),
					Unit = ColumnTextCollectionConversion.Convert(param.PARAM_Unit, catalogId)
				})
				.ToList();
		}

		private List<CatalogProfile> GetProfiles(Guid catalogId)
		{
			var catalogProfiles = new List<CatalogProfile>();

			// Profiles are ordered by the link row's GUID. Include loads Profile, which the
			// mapping reads.
			foreach (var cpx in _catalogContext.CatalogProfiles.Where(x => x.CPX_Catalog_FK == catalogId)
				         .OrderBy(catProfile => catProfile.CPX_PK).Include("Profile").ToList())
			{
				// Value lists are queried once per link row, so a profile linked twice is read
				// twice.
				var valueLists = GetValueLists(cpx.CPX_Profile_FK, catalogId);

				catalogProfiles.Add(new CatalogProfile
				{
					Id = cpx.CPX_PK,
					IsStart = cpx.CPX_IsStart.GetValueOrDefault(),
					IsStartSpecified = cpx.CPX_IsStart.GetValueOrDefault(),
					IsValvaRia = cpx.CPX_IsValvaRia.GetValueOrDefault(),
					IsValvaRiaSpecified = cpx.CPX_IsValvaRia.GetValueOrDefault(),
					Format = cpx.Profile.PRO_Format,
					Scored = cpx.Profile.PRO_Scored.GetValueOrDefault(),
					ScoredSpecified = cpx.Profile.PRO_Scored.GetValueOrDefault(),
					ValueLists = valueLists
				});
			}

			return catalogProfiles;
		}

		private List<CatalogValueList> GetValueLists(Guid profileId, Guid catalogId)
		{
			try
			{
				// List classes and items are projected into anonymous types first. After ToList,
				// the text conversion and the color cast run in memory.
				var listClasses = _catalogContext.ListClasses.Where(x => x.LC_Profile_FK == profileId)
					.OrderBy(x => x.LC_Class_ID)
					.Select(listClass => new
					{
						listClass.LC_Class_ID,
						Items = listClass.ListItems.Select(listItem => new
						{
							listItem.LIST_Item_ID,
							listItem.LIST_Item,
							listItem.LIST_Internal,
							listItem.LIST_Caption,
							listItem.LIST_SortOrder,
							listItem.LIST_ItemColor,
							listItem.LIST_ScoreH,
							listItem.LIST_GradeH,
							listItem.LIST_ScoreS,
							listItem.LIST_GradeS,
							listItem.LIST_ScoreO,
							listItem.LIST_GradeO,
							listItem.LIST_Operator,
							listItem.LIST_Construction
						})
					})
					.ToList()
					.Select(listClass => new CatalogValueList
					{
						Name = listClass.LC_Class_ID,
						Items = listClass.Items.OrderBy(o => o.LIST_SortOrder).Select(listItem => new CatalogValueListItem
						{
							Id = listItem.LIST_Item_ID,
							Key = listItem.LIST_Item,
							InternalKey = listItem.LIST_Internal,
							Value = ColumnTextCollectionConversion.Convert(listItem.LIST_Caption, catalogId),
							OrdinalIndex = listItem.LIST_SortOrder.GetValueOrDefault(),
							Color = (CatalogColor)listItem.LIST_ItemColor,
							ScoreH = listItem.LIST_ScoreH.GetValueOrDefault(),
							ScoreHSpecified = listItem.LIST_ScoreH != null && listItem.LIST_ScoreH != 0,
							GradeH = listItem.LIST_GradeH.GetValueOrDefault(),
							GradeHSpecified = listItem.LIST_GradeH != null && listItem.LIST_GradeH != 0,
							ScoreS = listItem.LIST_ScoreS.GetValueOrDefault(),
							ScoreSSpecified = listItem.LIST_ScoreS != null && listItem.LIST_ScoreS != 0,
							GradeS = listItem.LIST_GradeS.GetValueOrDefault(),
							GradeSSpecified = listItem.LIST_GradeS != null && listItem.LIST_GradeS != 0,
							ScoreO = listItem.LIST_ScoreO.GetValueOrDefault(),
							ScoreOSpecified = listItem.LIST_ScoreO != null && listItem.LIST_ScoreO != 0,
							GradeO = listItem.LIST_GradeO.GetValueOrDefault(),
							GradeOSpecified = listItem.LIST_GradeO != null && listItem.LIST_GradeO != 0,
							Operator = listItem.LIST_Operator,
							Construction = listItem.LIST_Construction.GetValueOrDefault(),
							ConstructionSpecified = listItem.LIST_Construction != null,
						}).ToList()
					})
					.ToList();

				return listClasses;
			}
			catch (Exception e)
			{
				Console.WriteLine(e);
				throw;
			}
		}

		/// <summary>
		/// Keeps only op codes whose AssignedNavigationItem equals some navigation item Id.
		/// Example: a leaf extension under a parent extension that has no children of its own is
		/// dropped, since that parent is not a navigation item.
		/// </summary>
		private void RemoveOpCodesWithoutNavigation(WCCatalog wcCatalog)
		{
			// The query is deferred, so the id list is scanned again for each op code.
			var navigationIds = wcCatalog.NavigationItems.Select(x => x.Id);
			wcCatalog.OpCodes = wcCatalog.OpCodes.Where(x => navigationIds.Contains(x.AssignedNavigationItem)).ToList();
		}
	}
}
