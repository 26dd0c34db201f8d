namespace TORLATIX.ValvaRia.Scoring
{
    /// <summary>
    /// The rating families Evaluator.CatalogType returns from a catalog's style bits (1 DIN 31051,
    /// 2 EN 13508, 3 English (WRC, WSA, PACP/MACP, NZPIM, HADDMS), 4 Danish (DAS, DanDas), 5 JSWA,
    /// 6 Medellin, 7 Rapport 145, 99 a custom catalog with ratings), as RateObjects switches on them.
    /// </summary>
    internal enum CatalogFamily
    {
        DIN = 1,
        EN13508 = 2,
        MACP = 3,
        RAPPORT201 = 4,
        JSWA = 5,
        MEDELLIN = 6,
        RAPPORT145 = 7,
        CUSTOM = 99
    }

    /// <summary>The positions of the interim score lists of the NZPIM and HADDMS ratings (Evaluator's INTERIM_SCORE, three entries).</summary>
    internal enum CalcType
    {
        Hydraulic = 0,
        Structural = 1,
        Operating = 2
    }

    /// <summary>The error numbers ValvaRiaScoring.GenerateError knows (6: the catalog has no rating capabilities).</summary>
    internal static class ValvaRiaScoringErrors
    {
        internal const int NOT_SUPPORTED = 6;
    }
}
