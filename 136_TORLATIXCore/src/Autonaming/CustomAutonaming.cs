/*
 * Adapts an AutoNamingFormatsModel to the AutoNamingBase contract. Each override reads from or
 * writes to the one model passed to the constructor, so this object holds no naming state of its
 * own and every change lands in that model. The naming format enum is kept in the model as an int
 * and is cast on the way in and out.
 */
using TORLATIX.Core.Autonaming;
using static TORLATIX.Core.AutoNaming;

namespace TORLATIX.Core.Autonaming
{
    public class CustomAutonaming : AutoNamingBase
    {
        private AutoNamingFormatsModel _model;
        /// <summary>
        /// There is no null check here, so a null model only surfaces as a NullReferenceException
        /// on the first getter or setter call.
        /// </summary>
        public CustomAutonaming(AutoNamingFormatsModel model) 
        {
            _model = model;
        }

        public override AutoNaming.AutoNameFormat GetAutonamingFormat()
        {
            // The cast does not validate, so an int in the model with no matching AutoNameFormat
            // member comes back as that raw number.
            return (AutoNaming.AutoNameFormat)_model.AutoNamingFormat;
        }

        public override string GetNodeCustomFormat()
        {
            return _model.GetNodeCustomKeyFormat();
        }

        public override string GetSectionAssetNumberCustomFormat()
        {
            return _model.GetSectionCustomAssetNumberFormat();
        }

        public override string GetSectionCustomFormat()
        {
            return _model.GetSectionCustomKeyFormat();
        }

        public override string GetLateralAssetNumberCustomFormat()
        {
            return _model.GetLateralCustomAssetNumberFormat();
        }

        public override string GetLateralCustomFormat()
        {
            return _model.GetLateralCustomKeyFormat();
        }

        public override void SetAutonamingFormat(AutoNaming.AutoNameFormat autoNameFormat)
        {
            _model.AutoNamingFormat = (int)autoNameFormat;
        }

        public override void SetNodeCustomFormat(string format)
        {
            _model.NodeCustomKey = format;
        }

        public override void SetSectionAssetNumberCustomFormat(string format)
        {
            _model.SectionCustomAssetNumber = format;
        }

        public override void SetLateralAssetNumberCustomFormat(string format)
        {
            _model.LateralCustomAssetNumber = format;
        }

        public override void SetSectionCustomFormat(string format)
        {
            _model.SectionCustomKey = format;
        }

        public override void SetLateralCustomFormat(string format)
        {
            _model.LateralCustomKey = format;
        }
    }
}
