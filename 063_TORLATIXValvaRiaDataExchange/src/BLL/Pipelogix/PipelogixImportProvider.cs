/*
 * Abstract base for import providers. It exposes the same default template and catalog keys as the
 * importer, in a metric set and a feet set. The constructor builds a catalog helper chosen by the
 * imperial flag. The base also writes timestamped lines to the error log.
 */
using System;
using TORLATIX.ValvaRia.Database;
using static TORLATIX.ValvaRia.Database.TORLATIXCommon.Application;
using TORLATIX.ValvaRia.Standards;

namespace TORLATIX.ValvaRia.DataExchange.BLL.Pipelogix
{
    public abstract class PipelogixImportProvider
    {
        /// <summary>
        /// Stored only to choose the catalog helper key in the constructor. The properties below do
        /// not depend on it.
        /// </summary>
        private readonly Boolean m_isImperial;
        private readonly ErrorLogger m_errorLogger;
        private const String ERROR          = "ERROR";
        private const String INFO           = "INFO";
        private readonly Guid m_ResultCreatedProjectPk = Guid.Empty;
        private CatalogHelper m_catalogHelper;

        /// <summary>
        /// Same values as the importer's default fields, so the project and its jobs share the same
        /// template and catalog keys.
        /// </summary>
        private readonly Guid m_defaultSecTemplate       = Guid.Parse("1de0d100-37b3-4a5e-97de-7b5c9a4fbf72");
        private readonly Guid m_defaultSecCatalog        = Guid.Parse("a19dcefa-8415-48fa-8ef2-2da423a3c027");
        private readonly Guid m_defaultLatTemplate       = Guid.Parse("fc9be12a-d1e2-48fd-a8f4-158b9145e8b9");
        private readonly Guid m_defaultLatCatalog        = Guid.Parse("3bb8008f-1e22-485d-8c5f-ae57f8c66bcf");
        private readonly Guid m_defaultNodTemplate       = Guid.Parse("df64e11e-356c-4645-9a70-229aed7293e2");
        private readonly Guid m_defaultNodCatalog        = Guid.Parse("ca5ad7bf-ff1d-4923-abb7-098ee6fb9806");
        private readonly Guid m_defaultSecFeetTemplate   = Guid.Parse("baf77bee-01ab-42be-a121-3ff47d32aa90");
        private readonly Guid m_defaultSecFeetCatalog    = Guid.Parse("eff8006b-5422-44ab-a8f9-362ff3b2dfca");
        private readonly Guid m_defaultLatFeetTemplate   = Guid.Parse("2bd9f86a-2b98-4b41-a803-6cec89fb296a");
        private readonly Guid m_defaultLatFeetCatolog    = Guid.Parse("da7b0755-9603-4f03-ad88-f883a9825ddb");
        private readonly Guid m_defaultNodFeetTemplate   = Guid.Parse("a46520a4-3f8f-4780-b420-70afdb5a3c01");
        private readonly Guid m_defaultNodFeetCatalog    = Guid.Parse("dc04ffbb-87a0-4035-a5c0-329df774b5ee");


        /// <summary>
        /// The base returns both sets unchanged; a subclass picks the metric or the feet property
        /// itself.
        /// </summary>
        public Guid DefaultSecTemplate
        {
            get { return m_defaultSecTemplate; }
        }

        public Guid DefaultSecCatalog
        {
            get { return m_defaultSecCatalog; }
        }

        public Guid DefaultLatTemplate
        {
            get { return m_defaultLatTemplate; }
        }

        public Guid DefaultLatCatalog
        {
            get { return m_defaultLatCatalog; }
        }

        public Guid DefaultNodTemplate
        {
            get { return m_defaultNodTemplate; }
        }

        public Guid DefaultNodCatalog
        {
            get { return m_defaultNodCatalog; }
        }

        public Guid DefaultSecFeetTemplate
        {
            get { return m_defaultSecFeetTemplate; }
        }

        public Guid DefaultSecFeetCatalog
        {
            get { return m_defaultSecFeetCatalog; }
        }

        public Guid DefaultLatFeetTemplate
        {
            get { return m_defaultLatFeetTemplate; }
        }

        public Guid DefaultLatFeetCatolog
        {
            get { return m_defaultLatFeetCatolog; }
        }

        public Guid DefaultNodFeetTemplate
        {
            get { return m_defaultNodFeetTemplate; }
        }

        public Guid DefaultNodFeetCatalog
        {
            get { return m_defaultNodFeetCatalog; }
        }

        /// <summary>
        /// Created once in the constructor and never replaced, so every call returns the same
        /// helper.
        /// </summary>
        public CatalogHelper ImportCatalogHelper
        {
            get { return m_catalogHelper; }
        }

        /// <summary>
        /// The catalog key choice matches the one in PipeLogixImporter, so both classes use the
        /// same catalog for a given unit system.
        /// </summary>
        public PipelogixImportProvider(Boolean isImperial, ErrorLogger errorLogger)
        {
            m_isImperial = isImperial;
            m_errorLogger = errorLogger;

            if (m_isImperial)
            {
                m_catalogHelper = new CatalogHelper(@"BRAREZA_PACP-6_USA_ENG_SEC", TORLATIXCommon.Application.Environment.CatalogPath, TORLATIXCommon.Application.Environment.SchemaPath, TORLATIXCommon.Application.Environment.MemoPath, false);
            }
            else
            {
                m_catalogHelper = new CatalogHelper(@"BRAREZA_PACP-6m_USA_ENG_SEC", TORLATIXCommon.Application.Environment.CatalogPath, TORLATIXCommon.Application.Environment.SchemaPath, TORLATIXCommon.Application.Environment.MemoPath, false);
            }
        }

        

        /// <summary>
        /// This method allow to write error to a external file. Not shown to the end user.
        /// </summary>
        public void WriteError(String message)
        {
            // Each line starts with a timestamp: year-month-day and 24-hour time with seven
            // fractional-second digits, with the colons escaped so they stay literal. Flush
            // follows every line.
            m_errorLogger.WriteTextLine(String.Format("{0} {1}", DateTime.Now.ToString(@"yyyy-MM-dd HH\:mm\:ss\:fffffff"), message));
            m_errorLogger.Flush();
        }

    }
}
