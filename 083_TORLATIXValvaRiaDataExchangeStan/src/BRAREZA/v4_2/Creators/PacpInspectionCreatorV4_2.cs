/*
 * Converts one ValvaRia section inspection into PACP v4.2 records: the inspection row, its
 * custom-field row and its media rows. Related nodes, operators and customer participants are
 * found by first-match searches in the export model's collections. Output ids come from
 * PublicKeyMapping, keyed by entity type and primary key. m_isImperial is set anew by each
 * MapInspection call, and the node depth rounding in that same call depends on it.
 */
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.DataExchange.Base.Common;
using TORLATIX.ValvaRia.DataExchange.Base.Common.BRAREZA;
using TORLATIX.ValvaRia.DataExchange.Base.Infrastructure;
using TORLATIX.ValvaRia.DataExchange.Standards.BRAREZA.Common.Entities;
using TORLATIX.ValvaRia.DataExchange.Standards.BRAREZA.Infrastructure;
using TORLATIX.ValvaRia.DataExchange.Standards.BRAREZA.v4_2.Entities;
using System;
using System.Linq;

namespace TORLATIX.ValvaRia.DataExchange.Standards.BRAREZA.v4_2.Creators
{
    /// <summary>
    /// Класс, преобразующий модель ValvaRia в модель PACP v_4.2
    /// </summary>
    internal class PacpInspectionCreatorV4_2
    {
        /// <summary>
        /// Модель объектов ValvaRia
        /// </summary>
        private ValvariaModelExport m_model;

        /// <summary>
        /// Флаг, отображающий используются ли имперские единицы измерения
        /// </summary>
        private bool m_isImperial;

        /// <summary>
        /// Сопоставление первичных ключей объектов и экспортируемого стандарта
        /// </summary>
        private readonly PublicKeyMapping m_keyMapping;

		/// <summary>
		/// PACP template guid
		/// </summary>
	    protected static readonly Guid TEMPLATE_PACP_GUID = new Guid("90343C5A-D0D5-442E-A684-86F652C69CAF");

		/// <summary>
		/// LACP template guid
		/// </summary>
	    protected static readonly Guid TEMPLATE_LACP_GUID = new Guid("41A0EBFD-2678-4BB2-BFA7-E99272B1AD79");

	    /// <summary>
		/// Конструктор преобразователя заданный модель данных объектов ValvaRia
		/// </summary>
		/// <param name="mModel">Данные объектов ValvaRia</param>
		/// <param name="keyMapping">Сопоставление первичных ключей</param>
		public PacpInspectionCreatorV4_2(ValvariaModelExport mModel, PublicKeyMapping keyMapping)
        {
            // Neither argument is null-checked. A null model shows up as a NullReferenceException
            // at the first lookup in any mapping method.
            m_model = mModel;
            m_keyMapping = keyMapping;
        }

        /// <summary>
        /// Сопоставляет секционную инспекцию ValvaRia <paramref name="inspection"/> с инспекцией модели PACP
        /// </summary>
        /// <param name="inspection">ValvaRia секционная инспекция</param>
        /// <returns> Возвращает вариант 'PACP v4_2' секционной инспекции </returns>
        public InspectionsV4_2 MapInspection(SECINSP inspection)
        {
            // SECTION is dereferenced without a check throughout this method, so the inspection
            // must arrive with its section loaded.
            var section = inspection.SECTION;

            // The section's From and To node references give the upstream and downstream manholes.
            // A null reference or an unknown node yields null, and the matching fields are then
            // left unset below.
            var upstreamNode = this.GetNode(section.OBJ_FromNode_REF);
            var downstreamNode = this.GetNode(section.OBJ_ToNode_REF);
            var job = m_model.Jobs.FirstOrDefault(f => f.JOB_PK == inspection.INS_Job_FK);
            

            // An explicit INS_IsImperial value wins. Only when it is null does the section unit
            // decide, and any unit other than exactly "m" counts as imperial: OBJ_Unit "mm" or
            // null gives true.
            m_isImperial = inspection.INS_IsImperial ?? section.OBJ_Unit != "m";

            // TotalLength and LengthSurveyed are rounded with the flag fixed to true, while the
            // node depths below use m_isImperial. The year fields use the four-digit year, or an
            // empty string when the date is missing. A missing operator gives an empty SurveyedBy
            // and a CertificateNumber of "000-000".
            var inspCreatorV4_2 = new InspectionsV4_2
            {
                InspectionId = m_keyMapping[inspection.GetType(), inspection.INS_PK],
                SurveyedBy = OperatorKey(inspection.INS_Operator_REF),
                CertificateNumber = OperatorNr(inspection.INS_Operator_REF),
                Customer = this.Customer(inspection.INS_Job_FK, inspection.INS_PK),
                Owner = section.OBJ_Ownership,
                DrainageArea = section.OBJ_DrainageArea,
                PoNumber = section.OBJ_CityKey,
                PipeSegmentReference = section.OBJ_Key,
                Date = inspection.INS_StartDate,
                Time = inspection.INS_StartTime,                
                Street = section.OBJ_Street,
                City = section.OBJ_City,
                LocationDetails = section.OBJ_Locality,

                SewerUse = ExportConverter.SewerUseToLabel(section.OBJ_Usage),
                Direction = ExportConverter.DirectionLabel(inspection.INS_InspectionDir),
                FlowControl = ExportConverter.MapFlowControlToLabel(inspection.INS_Drainage),
                Height = section.OBJ_Size1,
                Width = section.OBJ_Size2,
                Shape = ExportConverter.MapShapeToLabel(section.OBJ_Shape),
                Material = ExportConverter.MaterialToLabel(section.OBJ_Material),
                LiningMethod = ExportConverter.LiningTypeToLabel(section.OBJ_LiningType),
                PipeJointLength = section.OBJ_PipeJointLength,
                TotalLength = ExportConverter.RoundDecimal2(section.OBJ_Length, true),
                LengthSurveyed = ExportConverter.RoundDecimal2(inspection.INS_InspectedLength, true),
                YearLaid = section.OBJ_ConstructionDate?.ToString("yyyy") ?? string.Empty,
                YearRenewed = section.OBJ_RenewDate?.ToString("yyyy") ?? string.Empty,
                MediaLabel = inspection.INS_VideoRef,
                Purpose = ExportConverter.MapPurposeToLabel(inspection.INS_Purpose),
                SewerCategory = section.OBJ_FinalCategory,
                PreCleaning = ExportConverter.MapPreCleaning(inspection.INS_Cleaned),
                DateCleaned = inspection.INS_CleanedDate,
                Weather = ExportConverter.MapWeatherToLabel(inspection.INS_Weather),
                LocationCode = ExportConverter.SituationToLabel(section.OBJ_Situation),
                ReverseSetup = inspection.INS_ReverseSetup,
                SheetNumber = inspection.INS_SheetNumber,
                IsImperial = m_isImperial

            };

            // Each upstream depth is rounded using the unit flag set above for this inspection.
            if (upstreamNode != null)
            {
                inspCreatorV4_2.UpstreamMh = upstreamNode.OBJ_Key;
                inspCreatorV4_2.UpRimToInvert = ExportConverter.RoundDecimal2(upstreamNode.OBJ_DepthToInvert, m_isImperial);
                inspCreatorV4_2.UpGradeToInvert = ExportConverter.RoundDecimal2(upstreamNode.OBJ_GradeToInvert, m_isImperial);
                inspCreatorV4_2.UpRimToGrade = ExportConverter.RoundDecimal2(upstreamNode.OBJ_RimToGrade, m_isImperial);
            }

            // This mirrors the upstream block for the downstream node. Both blocks are
            // independent, so a record may have one end filled and the other blank.
            if (downstreamNode != null)
            {
                inspCreatorV4_2.DownstreamMh = downstreamNode.OBJ_Key;
                inspCreatorV4_2.DownRimToInvert = ExportConverter.RoundDecimal2(downstreamNode.OBJ_DepthToInvert, m_isImperial);
                inspCreatorV4_2.DownGradeToInvert = ExportConverter.RoundDecimal2(downstreamNode.OBJ_GradeToInvert, m_isImperial);
                inspCreatorV4_2.DownRimToGrade = ExportConverter.RoundDecimal2(downstreamNode.OBJ_RimToGrade, m_isImperial);
            }

            return inspCreatorV4_2;
        }

	    /// <summary>
		/// Получение пользовательского поля для инспекции
		/// </summary>
		/// <param name="inspection">Объект непрерывной инспекции</param>
	    public virtual PacpCustomField MapPacpCustomField(SECINSP inspection)
	    {
	        // CustomId and InspectionId receive the same mapped key, so each inspection yields one
	        // custom-field row tied to it by that id. The ten spare fields are copied unchanged.
	        return new PacpCustomField()
	               {
	                   CustomId = m_keyMapping[inspection.GetType(), inspection.INS_PK],
	                   InspectionId = m_keyMapping[inspection.GetType(), inspection.INS_PK],
	                   CustomFieldOne = inspection.INS_Spare1,
	                   CustomFieldTwo = inspection.INS_Spare2,
	                   CustomFieldThree = inspection.INS_Spare3,
	                   CustomFieldFour = inspection.INS_Spare4,
	                   CustomFieldFive = inspection.INS_Spare5,
	                   CustomFieldSix = inspection.INS_Spare6,
	                   CustomFieldSeven = inspection.INS_Spare7,
	                   CustomFieldEight = inspection.INS_Spare8,
	                   CustomFieldNine = inspection.INS_Spare9,
	                   CustomFieldTen = inspection.INS_Spare10
	               };
	    }

	    /// <summary>
	    /// Maps a document record to a media row. The inspection id is always looked up under the
	    /// SECINSP type. A null DOC_Record_REF is looked up as Guid.Empty. VideoLocation is the
	    /// fixed text "InspectionMedia".
	    /// </summary>
	    public virtual PacpMediaInspections MapInspectionMedia(DOCU doc)
	    {
		    return new PacpMediaInspections()
		           {
			           InspectionId = m_keyMapping[typeof(SECINSP), doc.DOC_Record_REF ?? Guid.Empty],
			           MediaId = m_keyMapping[doc.GetType(), doc.DOC_PK],
			           VideoName = doc.DOC_FileName,
			           VideoLocation = "InspectionMedia"
		           };
	    }


        /// <summary>
        /// Получить узел по его идентификатору в модели ValvaRia
        /// </summary>
        /// <param name="nodeId">Идентификатор узла</param>
        /// <returns>Возвращает данные узла в ValvaRia модели</returns>
        public NODE GetNode(Guid? nodeId)
        {
            // A null id returns null without scanning. Otherwise the result is the first node
            // whose OBJ_PK matches, or null.
            if (!nodeId.HasValue)
                return null;
            return m_model.Nodes.FirstOrDefault(f => f.OBJ_PK == nodeId.Value);
        }

        /// <summary>
        /// Получить клиента
        /// </summary>
        /// <param name="jobFk">Идентификатор работы</param>
        /// <returns>Возвращает имя клиента</returns>
        private string Customer(Guid? jobFk, Guid insPk)
        {
            // The first source is the job's participant link of type "CLI". With a null jobFk, the
            // lifted Guid? comparison matches only links whose JPX_Job_FK is also null.
            var jobPartCustomer = m_model.Jobpxs.FirstOrDefault(f => f.JPX_Job_FK == jobFk && f.JPX_Type == "CLI");

            if (jobPartCustomer != null)
            {
                // A job link with no participant, or with a participant absent from the model,
                // does not end the search. Control falls through to the inspection-level link
                // below.
                if (jobPartCustomer.JPX_Participant_REF != null)
                {
                    var participant = m_model.Participants.FirstOrDefault(f => f.P_PK == jobPartCustomer.JPX_Participant_REF);
                    if (participant != null)
                        return participant.P_Name1.SubstringSafe(0, 30);
                }
            }
            // The fallback is a "CLI" link attached directly to the inspection record by its
            // primary key.
            var secPx = m_model.Secpx.FirstOrDefault(f => f.OPX_Record_REF == insPk && f.OPX_Type == "CLI");
            if (secPx != null)
            {
                var participant = m_model.Participants.FirstOrDefault(f => f.P_PK == secPx.OPX_Participant_REF);
                if (participant != null)
                    return participant.P_Name1.SubstringSafe(0, 30);
            }
            // Neither the job nor the inspection gave a known participant.
            return string.Empty;
        }

        /// <summary>
        /// Получить ключ оператора
        /// </summary>
        /// <param name="insOperatorRef">Идентификатор оператора</param>
        /// <returns>Возвращает номер оператора</returns>
        private string OperatorKey(Guid? insOperatorRef)
        {
            // A missing reference or an unknown operator gives an empty string. Otherwise OP_Key
            // is returned as stored.
            if (!insOperatorRef.HasValue)
                return string.Empty;
            var op = m_model.Operators.FirstOrDefault(f => f.OP_PK == insOperatorRef.Value);
            if (op == null)
                return string.Empty;
            return op.OP_Key;
        }

        /// <summary>
        /// Получить номер сертификата оператора
        /// </summary>
        /// <param name="insOperatorRef">Идентификатор оператора</param>
        /// <returns>Возвращает номер сервификата оператора</returns>
        private string OperatorNr(Guid? insOperatorRef)
        {
            // This has the same lookup as OperatorKey, but the fallback is "000-000" rather than
            // empty. A found operator's OP_CertificateNo is returned as stored, even when it is
            // null or empty.
            if (!insOperatorRef.HasValue)
                return "000-000";

            var op = m_model.Operators.FirstOrDefault(f => f.OP_PK == insOperatorRef.Value);
            if (op == null)
                return "000-000";
            return op.OP_CertificateNo;
        }
    }
}
