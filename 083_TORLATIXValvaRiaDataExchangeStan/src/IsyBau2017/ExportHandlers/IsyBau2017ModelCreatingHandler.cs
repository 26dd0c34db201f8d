/*
 * Builds the ISYBAU 2017 export document by reusing the shared ISYBAU XML builder and overriding
 * its hooks. A request first runs the base handler, then stores the export model so the hooks can
 * read its jobs, and only then builds the document with a 2017 identification. The hooks pick the
 * coding system from the jobs and turn empty rehabilitation strings into null. They also fill
 * code-specific fields from the observation and move cover, support ring and property data into
 * the places the 2017 layout uses.
 */
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.DataExchange.Base.Common.Entities;
using TORLATIX.ValvaRia.DataExchange.Base.Infrastructure;
using TORLATIX.ValvaRia.DataExchange.Standards.IsyBauCommon;
using TORLATIX.ValvaRia.DataExchange.Standards.IsyBauCommon.Entities.IdentifikationXml;
using TORLATIX.ValvaRia.DataExchange.Standards.IsyBauCommon.Export;
using System;
using System.Collections.Generic;
using System.Linq;

namespace TORLATIX.ValvaRia.DataExchange.Standards.IsyBau2017.ExportHandlers
{
    public class IsyBau2017ModelCreatingHandler : IsyBauXmlModelCreatingHandler
    {
        /// <summary>
        /// Export model taken from the context in HandleRequestInternal and read by
        /// GetKodiersystem, so it is null until a request has reached that point.
        /// </summary>
        private ValvariaModelExport m_model;

        public IsyBau2017ModelCreatingHandler(DataExchangeHandler successor) : base(successor)
        {
        }

        protected override void HandleRequestInternal(DataExchangeContext context)
        {
            base.HandleRequestInternal(context);
            m_model = context.GetValvariaModel<ValvariaModelExport>();
            // GetKodiersystem reads m_model, so the build comes only after the field is set.
            CreateModel();
        }

        private void CreateModel()
        {
            this.CreateModel(new Identifikation2017()
            {
                Version = "2017-07"
            });
        }

        protected override string GetKodiersystem()
        {
            // A TVI job is preferred. Otherwise the first job that is not REH is used, and an
            // empty job (no standard, no catalogue, so "10") if there is none.
            var job = m_model.Jobs.FirstOrDefault(x => x.JOB_Type == "TVI") ??
                      m_model.Jobs.FirstOrDefault(x => x.JOB_Type != "REH") ?? new JOB();

            // A default standard that parses as an integer wins outright, e.g. "4" is returned as
            // "4"; null, empty or non-numeric text falls through to the catalogue.
            if (int.TryParse(job.JOB_DefStandard, out _))
                return job.JOB_DefStandard;

            // No catalogue reference, as with the empty fallback job, gives "10".
            if (!job.JOB_DefSectionCat_REF.HasValue)
                return "10";

            // Guid.ToString gives lower-case hex, so it is upper-cased to match the literals
            // below; two listed ids map to "10", as does any id not listed.
            switch (job.JOB_DefSectionCat_REF.ToString().ToUpperInvariant())
            {
                case "AC2C67F0-629A-41F9-B170-023A08A17B68":
                    return "2";
                case "C0386B9E-B768-4686-A9E5-ADFAFA77AA40":
                case "87C011C1-D1AA-4B77-9A15-E831D55BC28A":
                    return "10";
                case "51119F6C-5A53-45EF-A9AA-1D2AF5F2C4B5":
                    return "9";
                case "2CA57D14-A579-4FB1-A3B3-C5799350144B":
                    return "4";
                case "FCF596A2-C27B-404C-9A8E-AFBCEB31D1D8":
                    return "7";
                default:
                    return "10";
            }
        }

        /// <summary>
        /// Post-processes each condition entry built by the base class, then clears the
        /// rehabilitation method for some coding systems.
        /// </summary>
        protected override List<RZustandType> GetRZustand(SECINSP inspection, int kodierSystem, SECOBS observation)
        {
            var result = base.GetRZustand(inspection, kodierSystem, observation);
            foreach (RZustandType rZustand in result)
            {
                // Empty strings from the base are set to null, so these fields hold no value
                // rather than an empty one.
                if (rZustand.BALZustandSanierung == string.Empty)
                    rZustand.BALZustandSanierung = null;

                if (rZustand.BAKZustandSanierung == string.Empty)
                    rZustand.BAKZustandSanierung = null;

                // The inspection code prefix picks one extra field to copy from the observation;
                // only the first matching branch runs, and a null code matches none.
                if (rZustand.InspektionsKode?.StartsWith("BDB") == true)
                {
                    rZustand.BDBZustandLeitung = observation.OBS_O1_Value;
                }
                else if (rZustand.InspektionsKode?.StartsWith("BCA") == true)
                {
                    rZustand.BCAMaterial = observation.OBS_MaterialChange;
                }
                else if (rZustand.InspektionsKode?.StartsWith("BDE") == true)
                {
                    // A missing OBS_Char1 is read as "0" and so gives false; "1" or any other
                    // non-zero number gives true; non-numeric text leaves both fields untouched.
                    if (int.TryParse(observation.OBS_Char1 ?? "0", out int val))
                    {
                        var value = Convert.ToBoolean(val);
                        rZustand.BDEZulaufDrainage = value.ToIsyBauBooleanString();
                        rZustand.BDEZulaufDrainageSpecified = true;
                    }
                }
            }

            // With coding system 7, 9 or 10 the method is cleared on every entry; any other
            // system, e.g. 2 or 4, keeps what the base set.
            switch (kodierSystem)
            {
                case 7:
                case 9:
                case 10:
                    result.ForEach(x => x.RVerfahrenSanierung = null);
                    break;
            }

            return result;
        }

        protected override List<KZustandType> GetKZustand(NODINSP inspection, int kodierSystem, NODOBS observation)
        {
            var result = base.GetKZustand(inspection, kodierSystem, observation);
            foreach (KZustandType kZustand in result)
            {
                // Same empty-to-null cleanup as for sections, applied to node condition entries.
                if (kZustand.DAKZustandSanierung == string.Empty)
                    kZustand.DAKZustandSanierung = null;

                if (kZustand.DALZustandSanierung == string.Empty)
                    kZustand.DALZustandSanierung = null;
            }

            return result;
        }

        protected override AbwassertechnischeAnlageType GetAbwasserTechnischeAnlageType(SECTION section)
        {
            var result = base.GetAbwasserTechnischeAnlageType(section);
            // Overwrites whatever the base put in Eigentum with the section's ownership.
            result.Eigentum = section.OBJ_Ownership;
            return result;
        }

        /// <summary>
        /// Reshapes manhole data for the 2017 layout: values the base built in Schacht.Abdeckung
        /// are copied into a cover entry and a support ring, then the old fields are cleared.
        /// </summary>
        protected override StammKnotenType GetKnotenType(NODE node, NODPART cover, NODPART top)
        {
            var result = base.GetKnotenType(node, cover, top);

            if (result.Schacht != null)
            {
                // A cover entry is added only when a cover part was given; values are copied field
                // by field, together with their Specified flags.
                if (cover != null)
                {
                    DeckelType deckelType =
                        new DeckelType()
                        {
                            Abdeckungsklasse = result.Schacht.Abdeckung.Abdeckungsklasse,
                            BreiteDeckel = result.Schacht.Abdeckung.BreiteDeckel,
                            BreiteDeckelSpecified = result.Schacht.Abdeckung.BreiteDeckelSpecified,
                            Deckelform = result.Schacht.Abdeckung.Deckelform,
                            Deckeltyp = result.Schacht.Abdeckung.Deckeltyp,
                            LaengeDeckel = result.Schacht.Abdeckung.LaengeDeckel,
                            LaengeDeckelSpecified = result.Schacht.Abdeckung.LaengeDeckelSpecified,
                            MaterialAbdeckung = result.Schacht.Abdeckung.MaterialAbdeckung,
                            Schmutzfaenger = result.Schacht.Abdeckung.Schmutzfaenger,
                            SchmutzfaengerSpecified = result.Schacht.Abdeckung.SchmutzfaengerSpecified
                        };

                    result.Abdeckungen.Deckels.Add(deckelType);
                }

                // Support ring count and height come from the same Abdeckung object, but only when
                // a top part was given.
                if (top != null)
                {
                    AuflageringType auflageringType =
                        new AuflageringType()
                        {
                            AnzahlAuflageringe = result.Schacht.Abdeckung.AnzahlAuflageringe,
                            HoeheAuflageringe = result.Schacht.Abdeckung.HoeheAuflageringe,
                        };

                    result.Schacht.Auflagering = auflageringType;
                }

                // Cleared last, since both copies above read from Abdeckung. Without a Schacht
                // nothing is changed.
                result.Schacht.AnzahlDeckel = null;
                result.Schacht.Abdeckung = null;
            }

            return result;
        }

        protected override AdmindatenType GetAdmindatenType()
        {
            AdmindatenType result = base.GetAdmindatenType();

            // Deaktive liegenschaft
            result.LiegenschaftSpecified = false;
            // Both flags are cleared whether or not the property is moved below.
            result.Liegenschaft.LiegenschaftsbezeichnungSpecified = false;

            // add liegenshaftbezeichnung to ordnungseinheiten
            if (result.Liegenschaft.IsSpecified())
            {
                // The property is wrapped in a unit with fixed id "DE01" and type "1", using its
                // name as the unit's label.
                OrdnungseinheitType ordnungseinheit = new OrdnungseinheitType()
                {
                    KennungOrdnungseinheit = "DE01",
                    TypOrdnungseinheit = "1",
                    Bezeichnung = result.Liegenschaft.Liegenschaftsbezeichnung,
                    Liegenschaft = result.Liegenschaft
                };
                
                result.Ordnungseinheiten.Ordnungseinheiten.Add(ordnungseinheit);

                // Removed from the admin data once attached to the unit, so it appears in one
                // place only.
                result.Liegenschaft = null;
            }

            return result;
        }
    }
}
