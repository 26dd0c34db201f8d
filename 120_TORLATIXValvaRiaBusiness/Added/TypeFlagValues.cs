namespace TORLATIX.ValvaRia.Business
{
    /// <summary>Values of the code type bits of a catalog code (CodeTypeFlags; the same bits as the standards' CodeTypeFlag): option _NN_ of the class is bit NN-1.</summary>
    public enum VALVARIA_CODE_TYPE_FLAG
    {
        abandonedCode = 0x00000001,
        inspectionStartCode = 0x00000002,
        inspectionEndCode = 0x00000004,
        intrudingPipeCode = 0x00000008,
        lateralPipeCode = 0x00000010,
        manholeCodeWithinSection = 0x00000020,
        cdMustBeClosedForThisCode = 0x00000040,
        continuousDefectCode = 0x00000080,
        summitCode = 0x00000100,
        invertCode = 0x00000200,
        bendingCodeFor3D = 0x00000400,
        notClassifiedForRating = 0x00000800,
        customerCode = 0x00001000,
        lateralCodeWithinSection = 0x00002000
    }

    /// <summary>Values of the category number of a column (ColumnTypeFlags; one category, not bits): option _NN_ of the class is the number NN.</summary>
    public enum VALVARIA_COLUMN_TYPE_FLAG
    {
        systemColumn = 1,
        referenceColumn = 2,
        namingColumn = 3,
        typingColumn = 4,
        locationColumn = 5,
        geometryColumn = 6,
        operatingColumn = 7,
        gisColumn = 8,
        propertyColumn = 9,
        statisticColumn = 10,
        wrc4Column = 99
    }

    /// <summary>Values of the construction type bits of a material (ConstructionTypeFlags): option _NN_ of the class is bit NN-1.</summary>
    public enum VALVARIA_CONSTRUCTION_TYPE_FLAG
    {
        pipeSegments = 0x00000001,
        brickStone = 0x00000002,
        ofPlasticMaterial = 0x00000004,
        ofSteelMaterial = 0x00000008,
        flexibleMaterial = 0x00000010,
        bendingResistant = 0x00000020
    }

    /// <summary>Values of the data array a column belongs to (DataArrayTypeFlags; one number, not bits): option _NN_ of the class is the number NN.</summary>
    public enum VALVARIA_DATA_ARRAY_TYPE_FLAG
    {
        coreDataPipe = 1,
        inspectionDataPipe = 2,
        observationDataPipe = 3,
        coreDataManhole = 4,
        inspectionDataManhole = 5,
        observationDataManhole = 6,
        coreDataConnection = 7,
        coreDataCover = 8,
        coreDataConstruction = 9,
        coreDataManholePart = 10,
        coreDataLateralConnection = 11,
        inspectionDataLateral = 12,
        observationDataLateral = 13,
        positionDataPipe = 14,
        positionDataManhole = 15,
        positionDataCover = 16,
        coreDataEntry = 17,
        jobData = 18,
        technicalAssetData = 28,
        _29_projectAndCommonData = 29,
        _99_metaData = 99
    }

    /// <summary>Values of the type bits of a list class (ListClassTypeFlags): option _NN_ of the class is bit NN-1.</summary>
    public enum VALVARIA_LIST_CLASS_TYPE_FLAG
    {
        simpleList = 0x00000001,
        translatedList = 0x00000002,
        notLimitedList = 0x00000004,
        needsEmptyRecord = 0x00000008,
        dasTypeList = 0x00000010,
        hasInternalValues = 0x00000020,
        addCounter10 = 0x00000040,
        addCounter100 = 0x00000080,
        addCounter1000 = 0x00000100,
        addUnlimitedCounter = 0x00000200,
        ratingOnlyList = 0x00008000,
        systemDataSource = 0x00010000,
        externalDataSource = 0x00020000,
        otherDataSource = 0x00040000
    }

    /// <summary>Values of the type bits of a code parameter (ParamTypeFlags): option _NN_ of the class is bit NN-1.</summary>
    public enum VALVARIA_PARAM_TYPE_FLAG
    {
        bakzMemoPlaceholder = 0x00000001,
        subParamPlaceholder = 0x00000002,
        materialChange = 0x00000004,
        profileChange = 0x00000008,
        dasDoubleParameter = 0x00000010,
        dasOptionalParameter = 0x00000020,
        dasTypeListParameter = 0x00000080,
        fromClockParameter = 0x00000100,
        toClockParameter = 0x00000200,
        atJointParameter = 0x00000400,
        continuousDefectParameter = 0x00000800,
        extension1Parameter = 0x00001000,
        other1Parameter = 0x00002000,
        quant1Parameter = 0x00004000,
        quant2Parameter = 0x00008000,
        quant3Parameter = 0x00010000,
        remarksParameter = 0x00020000,
        valvariaStyleParameter = 0x00080000,
        extension2Parameter = 0x00100000,
        other2Parameter = 0x00200000,
        other3Parameter = 0x00400000,
        unit1Parameter = 0x00800000,
        unit2Parameter = 0x01000000,
        unit3Parameter = 0x02000000
    }
}
