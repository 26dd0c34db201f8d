namespace TORLATIX.ValvaRia.DataExchange.Standards.BEFDSS.Import
{
    // The codes the BEFDSS 2.0 data-provider import writes where the file gives none (their
    // names are the stored text): Z for an unknown shape, material, locality, usage, camera and
    // axial location; the entity types of the sections and nodes it creates.

    internal enum PipeShape { Z }

    internal enum PipeMaterialCode { Z }

    internal enum LocalityCode { Z }

    internal enum PipeusageCode { Z }

    internal enum CameraCode { Z }

    internal enum AxialLocation { Z }

    internal enum EntityT { SEC, NOD }
}
