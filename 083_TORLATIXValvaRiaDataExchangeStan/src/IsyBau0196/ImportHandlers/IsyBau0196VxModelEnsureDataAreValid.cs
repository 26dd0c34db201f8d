/*
 * Checks each part of the ISYBAU 0196 standard model that has been parsed and logs the problems
 * found as warnings. It does not stop the import. Parts run in a fixed order (K, LK, S, H, LH),
 * and parts that are absent are skipped. Each part's own Validate supplies the messages. Every
 * message is prefixed with a translated "Type" label and the file type, for example "[Type H]
 * message".
 */
using TORLATIX.Core;
using TORLATIX.ValvaRia.DataExchange.Base.Infrastructure;
using TORLATIX.ValvaRia.DataExchange.Standards.IsyBau0196.Entities;
using TORLATIX.ValvaRia.DataExchange.Standards.IsyBauCommon.Entities;
using TORLATIX.ValvaRia.DataExchange.Standards.IsyBauCommon.Entities.FileH;
using TORLATIX.ValvaRia.DataExchange.Standards.IsyBauCommon.Entities.FileK;
using TORLATIX.ValvaRia.DataExchange.Standards.IsyBauCommon.Entities.FileLh;
using TORLATIX.ValvaRia.DataExchange.Standards.IsyBauCommon.Entities.FileLk;
using TORLATIX.ValvaRia.DataExchange.Standards.IsyBauCommon.Entities.FileS;


namespace TORLATIX.ValvaRia.DataExchange.Standards.IsyBau0196.ImportHandlers
{
    public class IsyBau0196VxModelEnsureDataAreValid : DataExchangeHandler
    {
        /// <summary>
        /// Set at the start of each request so that ValidateFile can log to it.
        /// </summary>
        private DataExchangeContext m_context;
        private const string CLASS_NAME = "TORLATIX.ValvaRia.DataExchange.Exchange.IsyBau0196.ImportHandlers.IsyBau0196VxModelEnsureDataAreValid";

        public IsyBau0196VxModelEnsureDataAreValid(DataExchangeHandler successor)
            : base(successor)
        {
        }

        protected override void HandleRequestInternal(DataExchangeContext context)
        {
            m_context = context;
            EnsureStandardIsValid(context, "ISYBAU 0196");
            // No null check is made here, so a standard model must already be in the context.
            var standardModel = context.GetStandardModel<IsyBau0196StandardModel>();

            if (standardModel.FileK != null)
                EnsureFileK(standardModel);

            if (standardModel.FileLk != null)
                EnsureFileLk(standardModel);

            if (standardModel.FileS != null)
                EnsureFileS(standardModel);

            if (standardModel.FileH != null)
                EnsureFileH(standardModel);

            if (standardModel.FileLh != null)
                EnsureFileLh(standardModel);
        }

        private void EnsureFileS(IsyBau0196StandardModel standardModel)
        {
            ValidateFile(standardModel.FileS);
        }

        private void EnsureFileH(IsyBau0196StandardModel standardModel)
        {
            ValidateFile(standardModel.FileH);
        }

        private void EnsureFileLh(IsyBau0196StandardModel standardModel)
        {
            ValidateFile(standardModel.FileLh);
        }

        private void EnsureFileLk(IsyBau0196StandardModel standardModel)
        {
            ValidateFile(standardModel.FileLk);
        }

        private void EnsureFileK(IsyBau0196StandardModel standardModel)
        {
            ValidateFile(standardModel.FileK);
        }

        private void ValidateFile<T>(T fileModel)
            where T : IsyBauFileBase
        {
            // The label is translated once per file, before the null check.
            string typeText = Translation.Txt(CLASS_NAME, "Type", "Type");

            if (null == fileModel)
                return;

            // Each message returned by the file's Validate becomes its own warning.
            foreach (string warning in fileModel.Validate())
            {
                m_context.LogWarning(string.Format("[{0} {1}] {2}", typeText, fileModel.FileType, warning));
            }
        }
    }
}
