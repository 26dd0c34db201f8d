/*
 * Builds the StammKanteType master record for one SECTION. The shared fields come first: edge type
 * code, upstream and downstream node names and types, inverts, group, length, material and
 * profile. Then at most one type-specific child is attached, chosen by the section's object type.
 * Node and connected-section references are resolved against the export model, and
 * IsyBau2006BaseCreator helpers supply names and codes. Nullable numbers are copied only when
 * present, each with its matching Specified flag set. The config decides Austrian naming, whether
 * groups are output and whether lateral lines get connection data.
 */
using System.Linq;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.DataExchange.Base.Infrastructure;
using TORLATIX.ValvaRia.DataExchange.Standards.IsyBauCommon;
using TORLATIX.ValvaRia.DataExchange.Standards.IsyBauCommon.Entities.IdentifikationXml;
using TORLATIX.ValvaRia.Database.Model;

namespace TORLATIX.ValvaRia.DataExchange.Standards.IsyBau2006.ExportHandlers.Creators
{
	class KanteCreator : IsyBau2006BaseCreator
	{
		/// <summary>
		/// The base class keeps its model private, so this creator fetches the export model from
		/// the context itself to look up connected sections.
		/// </summary>
		private readonly ValvariaModelExport m_model;

		public KanteCreator(DataExchangeContext context)
			: base (context)
		{
			m_model = context.GetValvariaModel<ValvariaModelExport>();
		}

		internal StammKanteType GetKante(SECTION section)
		{
			var stammKante = new StammKanteType();
			stammKante.KantenTyp = GetKantenTyp(section);

			var node = GetNode(section.OBJ_FromNode_REF);
			if (node != null)
			{
				// A null name or type becomes an empty string, so these upstream fields are never
				// null once a node is found; the group is set only for Austrian projects.
				stammKante.KnotenZulauf = GetObjectName(node) ?? string.Empty;
				stammKante.KnotenZulaufTyp = GetNodeType(node) ?? string.Empty;
				stammKante.KnotenZulaufStrang = m_config.IsAustrianProject ? node.OBJ_Group : null;
			}
			else
			{
				// A missing or dangling node reference leaves the name and type empty and the
				// group unset.
				stammKante.KnotenZulauf = string.Empty;
				stammKante.KnotenZulaufTyp = string.Empty;
			}

			node = GetNode(section.OBJ_ToNode_REF);
			if (node != null)
			{
				stammKante.KnotenAblauf = GetObjectName(node) ?? string.Empty;
				stammKante.KnotenAblaufTyp = GetNodeType(node) ?? string.Empty;
				stammKante.KnotenAblaufStrang = m_config.IsAustrianProject ? node.OBJ_Group : null;
			}
			else
			{
				stammKante.KnotenAblauf = string.Empty;
				stammKante.KnotenAblaufTyp = string.Empty;
			}

			if (section.OBJ_FromNodeInvert != null)
			{
				// Each Specified flag is set only together with its value, so absent inverts and
				// an absent length stay unmarked.
				stammKante.SohlhoeheZulauf = section.OBJ_FromNodeInvert.Value;
				stammKante.SohlhoeheZulaufSpecified = true;
			}

			if (section.OBJ_ToNodeInvert != null)
			{
				stammKante.SohlhoeheAblauf = section.OBJ_ToNodeInvert.Value;
				stammKante.SohlhoeheAblaufSpecified = true;
			}

			stammKante.Strang = section.OBJ_Group;

			if (section.OBJ_Length != null)
			{
				stammKante.Laenge = section.OBJ_Length.Value;
				stammKante.LaengeSpecified = true;
			}

			stammKante.Material = section.OBJ_Material;
			stammKante.Profil = GetProfil(section);

			// Only SEC, LAT, DEP and GUL get a child element; any other type returns the record
			// with none of the four set.
			switch (section.OBJ_Type)
			{
				case "SEC":
					{
						stammKante.Haltung = GetHaltung(section);
						break;
					}
				case "LAT":
					{
						stammKante.Leitung = GetLeitung(section);
						break;
					}
				case "DEP":
					{
						stammKante.Rinne = GetRinne(section);
						break;
					}
				case "GUL":
					{
						stammKante.Gerinne = GetGerinne(section);
						break;
					}
			}

			return stammKante;
		}

		private GerinneType GetGerinne(SECTION section)
		{
			var gerinne = new GerinneType
			{
				GerinneFunktion = section.OBJ_ChannelType
			};
			return gerinne;
		}

		private RinneType GetRinne(SECTION section)
		{
			var rinne = new RinneType
			{
				RinnenFunktion = section.OBJ_ChannelGully
			};
			return rinne;
		}

		private LeitungType GetLeitung(SECTION section)
		{
			var leitung = new LeitungType
			{
				LeitungsFunktion = section.OBJ_Usage,
			};


			// Protection, lining material, rated pressure and test process are copied only when
			// present, so empty strings leave the fields unset.
			if (!string.IsNullOrEmpty(section.OBJ_Protection))
				leitung.Innenschutz = section.OBJ_Protection;

			leitung.Auskleidung = section.OBJ_Lining;
			// Unlike GetHaltung, the lining code is passed through unchecked and is flagged as
			// specified only when non-empty.
			leitung.AuskleidungSpecified = !string.IsNullOrEmpty(section.OBJ_Lining);

			if (!string.IsNullOrEmpty(section.OBJ_LiningMaterial))
				leitung.MaterialAuskleidung = section.OBJ_LiningMaterial;

			if (section.OBJ_RatedPressure != null)
				leitung.Nenndruck = section.OBJ_RatedPressure.ToString();

			if (!string.IsNullOrEmpty(section.OBJ_PressTestProcess))
				leitung.Druckverfahren = section.OBJ_PressTestProcess;

			// Connection data is skipped only under the LimitedPostCanal2006Data limit; GetHaltung
			// attaches it whatever this setting is.
			if (m_config.ConfigInfo.LimitExportedData != LimitExportedData.LimitedPostCanal2006Data)
				leitung.Anschlussdaten = GetAnschlussdaten(section);

			return leitung;
		}

		private HaltungType GetHaltung(SECTION section)
		{
			var haltung = new HaltungType();

			if (!string.IsNullOrEmpty(section.OBJ_System))
				haltung.HaltungsFunktion = section.OBJ_System;

			if (section.OBJ_CMPLength != null)
			{
				haltung.DMPLaenge = section.OBJ_CMPLength.Value;
				haltung.DMPLaengeSpecified = true;
			}
			
			if (section.OBJ_PipeLength != null)
			{
				haltung.Rohrlaenge = section.OBJ_PipeLength.Value;
				haltung.RohrlaengeSpecified = true;
			}

			if (!string.IsNullOrEmpty(section.OBJ_Protection))
				haltung.Innenschutz = section.OBJ_Protection;

			if (!string.IsNullOrEmpty(section.OBJ_Lining))
			{
				int ausk;
				// A lining that is not a whole number of at least 1 becomes "1": "3" stays "3",
				// while "0" or "abc" both export "1".
				if (int.TryParse(section.OBJ_Lining, out ausk) && ausk >= 1)
					haltung.Auskleidung = section.OBJ_Lining;
				else
					haltung.Auskleidung = "1";
			}

			if (!string.IsNullOrEmpty(section.OBJ_LiningMaterial))
				haltung.MaterialAuskleidung = section.OBJ_LiningMaterial;

			if (section.OBJ_RatedPressure != null)
				haltung.Nenndruck = section.OBJ_RatedPressure.ToString();

			if (!string.IsNullOrEmpty(section.OBJ_PressTestProcess))
				haltung.Druckverfahren = section.OBJ_PressTestProcess;
			
			haltung.Anschlussdaten = GetAnschlussdaten(section);

			return haltung;
		}

		private ProfilType GetProfil(SECTION section)
		{
			// With no state, shape, number or size, the profile is left out entirely (null).
			if (string.IsNullOrEmpty(section.OBJ_ProfileState) &&
			    string.IsNullOrEmpty(section.OBJ_Shape) &&
			    string.IsNullOrEmpty(section.OBJ_Number) &&
			    section.OBJ_Size1 == null &&
			    section.OBJ_Size2 == null)
				return null;

			var profil = new ProfilType();
			// Only the exact state "1" counts as a special profile; any other value, including
			// null, exports false.
			profil.SonderprofilVorhanden = (section.OBJ_ProfileState == "1").ToIsyBauBooleanString();
			profil.Profilart = section.OBJ_Shape;
			profil.ProfilID = section.OBJ_Number;

			if (section.OBJ_Size2 != null)
				profil.Profilbreite = section.OBJ_Size2.Value.ToString("F0");
			
			if (section.OBJ_Size1 != null)
				profil.Profilhoehe = section.OBJ_Size1.Value.ToString("F0");

			return profil;
		}

		private StammAnschlussType GetAnschlussdaten(SECTION section)
		{
			if (section.OBJ_Section_REF == null)
				return null;

			// A reference to a section that is not in the exported model yields no connection data
			// rather than an error.
			var section1 = m_model.Sections.FirstOrDefault(x => x.OBJ_PK == section.OBJ_Section_REF.Value);
			if (section1 == null)
				return null;

			var stammAnschluss = new StammAnschlussType();

			// Name, edge type and group describe the referenced section, while distance,
			// connection type, clock position and memo come from the section being exported.
			stammAnschluss.Objektbezeichnung = GetObjectName(section1);
			stammAnschluss.Kantentyp = GetKantenTyp(section1);
			stammAnschluss.Strang = m_config.IsAustrianProject ? section1.OBJ_Group : null;

			if (section.OBJ_Distance != null)
			{
				stammAnschluss.Entfernung = section.OBJ_Distance.Value;
				stammAnschluss.EntfernungSpecified = true;
			}

			stammAnschluss.Anschlussart = section.OBJ_ConnectionType;

			if (section.OBJ_ClockPos != null)
			{
				// The clock position is padded to two digits, so 3 becomes "03".
				stammAnschluss.Fixierung = section.OBJ_ClockPos.Value.ToString("00");
			}

			stammAnschluss.Kommentar = section.OBJ_Memo;

			return stammAnschluss;
		}
	}
}
