using System.Xml.Serialization;

namespace TORLATIX.ValvaRia.Template
{
    /// <summary>
    /// the enumeration of the used view types
    /// </summary>
    public enum TemplateViewType
    {
        /// <summary>
        /// Members have implicit values by position. If template data stores the numbers, insert
        /// new names only at the end. The names do not follow a strict grid/detail pairing, so look
        /// each one up rather than deriving it from a pattern.
        /// </summary>
        grid_equipment,
        detail_equipment,
        grid_operator,
        detail_operator,
        detail_participant,
        grid_participant,
        detail_workgroup,
        grid_workgroup,
        detail_workprocess,
        grid_workprocess,
        grid_pdir,
        detail_document,
        detail_job_workorder,
        grid_job,
        detail_job,
        grid_job_workorder,
        detail_job_position,
        grid_job_position,
        detail_rehab_kt,
        detail_jobposcost,
        detail_rehab_ha,
        detail_rehab_hs,
        detail_rehab_eds,
        detail_rehab_GLOBAL,
        detail_rehab_kl,
        detail_rehab_uv,
        detail_rehab_cp,
        detail_rehab_qul,
        grid_jobposcost,
        detail_rehab_ql,
        detail_rehab_shl,
        detail_rehab_hut,
        detail_j_participant,
        grid_j_participant,
        detail_jobvar_workorder,
        grid_jobvar_workorder,
        detail_location,
        detail_n,
        grid_n,
        detail_n_entry,
        grid_n_entry,
        detail_n_inspection,
        grid_n_inspection,
        grid_no,
        detail_n_part_fra,
        detail_n_part_ins,
        detail_n_part_acc,
        detail_n_part_tra,
        detail_n_part_tap,
        detail_n_part_loz,
        detail_n_part_bea,
        detail_n_part_res,
        detail_n_part_ben,
        grid_n_part,
        detail_n_part_ukn,
        detail_n_part_top,
        detail_n_part_cha,
        detail_n_part_sea,
        detail_n_part_chn,
        detail_n_part_val,
        detail_n_part_lan,
        detail_n_part_inv,
        detail_n_part_sha,
        detail_n_part_oth,
        detail_n_part,
        detail_n_part_cov,
        detail_n_participant,
        grid_n_statistics,
        project_creation_detail,
        detail_p,
        detail_s_history,
        grid_s_inspection,
        detail_s_inspection,
        grid_so,
        detail_s_participant,
        grid_s_statistics,
        detail_s_statistic,
        grid_s,
        detail_s,
        grid_s_hist,
        grid_n_hist,
        grid_p_hist
    }

    /// <summary>
    /// the enumeration of the used view kinds
    /// </summary>
    public enum TemplateViewKind
    {
        /// <summary>
        /// Unknown is 0, the default for an unset field.
        /// </summary>
        Unknown,//unknown equipment view kind
        Detail, //Stammdaten
        List //Stammdatenliste
    }

    /// <summary>
    /// the enumeration of the available management template column control types
    /// </summary>
    public enum TemplateColumnControlType
    {
        /// <summary>
        /// Unknown is 0, so a column without a control type reads as Unknown. Values come from
        /// position, so append new control types at the end.
        /// </summary>
        Unknown,            //Unbekannter Typ
        SimpleTextbox,      //einfache Texteingabe
        MaskedTextbox,      //begrenzte Texteingabe
        ComboList,          //begrenzte Mehrfachauswahl
        NumericUpDown,      //nummerische Eingabe
        DateOnlyPicker,     //Datumswahl
        TimeOnlyPicker,     //Zeitwahl
        CheckBox,           //True/False Auswahl
        TextButton,         //Texteingabe und Button
        ComboTextBox,       //Combobox mit Texteingabe
        BitMask,            //Bitmaskenauswahl
        DirectoryPicker,    //Verzeichniswahl
        FilePicker,         //Dateiwahl
        ColorPicker,        //Farbwahl
        FontPicker,         //Schriftartwahl
        SectionTitle,       //Abschnittsüberschrift
        PictureBox,         //Bildbox
        CommandButton,      //Command Button
        MultiChoiceList,    //Multiple choice list (CheckedListBox)
        MultiLineTextbox    //Mehrzeilige Textbox
    }

    /// <summary>
    /// the enumeration of the used management template column data types
    /// </summary>
    public enum TemplateColumnDataType
    {
        /// <summary>
        /// Unknown is 0 and is the default. Boolean is noted as stored in a varchar rather than a
        /// native bit type.
        /// </summary>
        Unknown,    //unbekannter Typ
        Text,       //Text, var char
        Integer,    //Zahl, int
        Decimal,    //Zahl, decimal
        Date,       //Datum, datetime
        Time,       //Zeit, datetime
        Boolean,    //Wahrheitswert, varchar
        Guid,       //Guid
        // The database column types the rehabilitation query builder and the report field lists name.
        Int,
        BigInt,
        Float,
        Double,
        Numeric,
        VarChar,
        DateTime
    }

    /// <summary>
    /// the enumeration of the available management template column alignments
    /// </summary>
    public enum TemplateColumnAlignment
    {
        /// <summary>
        /// Unknown is 0, so an unset alignment is Unknown rather than Left.
        /// </summary>
        Unknown,    //Unbekannt
        Left,       //links ausgerichtet
        Center,     //zentriert
        Right       //rechts ausgerichtet
    }

    /// <summary>
    /// the enumeration of the available management template system of units
    /// </summary>
    public enum TemplateSystemOfUnits
    {
        /// <summary>
        /// Unknown is 0, the default when no system of units is given.
        /// </summary>
        Unknown,    //unbekannt
        Metric,     //metrisch
        Imperial    //imperial
    }

    /// <summary>
    /// the enumeration of the available management template classification chater value list types
    /// </summary>
    public enum TemplateClassificationColorChapter
    {
        /// <summary>
        /// Unknown is 0, the default for an unset chapter.
        /// </summary>
        Unknown,
        /// <summary>
        /// Classification chapter
        /// </summary>
        Classification, 
        /// <summary>
        /// Rehabilitation chapter
        /// </summary>
        Rehab,          
        /// <summary>
        /// Color chapter
        /// </summary>
        Color
    }
}
