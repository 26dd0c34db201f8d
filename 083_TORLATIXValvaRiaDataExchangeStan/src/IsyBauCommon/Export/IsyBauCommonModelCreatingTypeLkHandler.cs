/*
 * Builds the lk part of an IsyBau standard model from the exported ValvaRia data. It produces a
 * list of access points taken from filtered nodes and a list of laterals taken from filtered
 * sections of type LAT. Each entry is made of two records from the supplied creator.
 * HandleRequestInternal must run first, because it stores the model that the builders read.
 */
using System.Collections.Generic;
using System.Linq;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.DataExchange.Base.Infrastructure;
using TORLATIX.ValvaRia.DataExchange.Standards.IsyBau0196.Entities;
using TORLATIX.ValvaRia.DataExchange.Standards.IsyBauCommon.Entities.FileLk;
using TORLATIX.ValvaRia.DataExchange.Standards.IsyBauCommon.Export;
using TORLATIX.ValvaRia.DataExchange.Standards.IsyBauCommon.Export.Creators.Interfaces;

namespace TORLATIX.ValvaRia.DataExchange.Standards.IsyBauCommon.Export
{
    /// <summary>
    /// Klasa bazowa do handlerów eksportu modelu Isy (czynności K i L).
    /// </summary>
    public class IsyBauCommonModelCreatingTypeLkHandler : DataExchangeHandler
    {
        private ValvariaModelExport m_model;

        public IsyBauCommonModelCreatingTypeLkHandler(DataExchangeHandler successor)
            : base(successor)
        {
        }

        /// <summary>
        /// Only stores the model; CreateModel reads m_model, so calling it before this leaves the
        /// model unset.
        /// </summary>
        protected override void HandleRequestInternal(DataExchangeContext context)
        {
            m_model = context.GetValvariaModel<ValvariaModelExport>();
        }

        /// <summary>
        /// Metoda wypełnia model Isy typu lk.
        /// </summary>
        /// <param name="headerCreator">Instancja tworząca nagłówki plików lk oraz lh.</param>
        /// <param name="recordLkCreator">Instancja tworząca rekordy pliku lk.</param>
        /// <param name="standardModel">Model standardu Isybau.</param>
        public void CreateModel(IIsyBauHeaderCreator headerCreator, IIsyBauToRecordLkCreator recordLkCreator, IsyBau0196StandardModel standardModel)
        {
            var fileLk = new FileLk();
            standardModel.FileLk = fileLk;

            fileLk.HeaderA = headerCreator.CreateHeaderA();
            fileLk.HeaderB = headerCreator.CreateHeaderB();
            // Access points are built before laterals, and both lists follow OBJ_SortOrder.
            fileLk.AccessPoints = CreateAccessPoints(recordLkCreator);
            fileLk.Laterals = CreateLaterals(recordLkCreator);
        }

        private List<FileLkBlock1> CreateAccessPoints(IIsyBauToRecordLkCreator recordLkCreator)
        {
            var accessPoints = new List<FileLkBlock1>();
            // Nodes of type NOD and BLD are skipped; every other filtered node becomes one
            // access-point block.
            foreach (NODE node in m_model.FilteredNodes.Where(x => x.OBJ_Type != "NOD" && x.OBJ_Type != "BLD").OrderBy(x => x.OBJ_SortOrder))
            {
                var fileLkBlock1 = new FileLkBlock1();
                fileLkBlock1.Record1 = recordLkCreator.CreateRecord1(node);
                fileLkBlock1.Record2 = recordLkCreator.CreateRecord2(node);
                accessPoints.Add(fileLkBlock1);
            }
            return accessPoints;
        }

        private List<FileLkBlock2> CreateLaterals(IIsyBauToRecordLkCreator recordLkCreator)
        {
            var laterals = new List<FileLkBlock2>();
            // Only filtered sections of type LAT become lateral blocks. The CreateRecord1 and
            // CreateRecord2 overloads for SECTION are used here, unlike the NODE ones above.
            foreach (SECTION section in m_model.FilteredSections.Where(x => x.OBJ_Type == "LAT").OrderBy(x => x.OBJ_SortOrder))
            {
                var fileLkBlock2 = new FileLkBlock2();
                fileLkBlock2.Record1 = recordLkCreator.CreateRecord1(section);
                fileLkBlock2.Record2 = recordLkCreator.CreateRecord2(section);
                laterals.Add(fileLkBlock2);
            }
            return laterals;
        }
    }
}
