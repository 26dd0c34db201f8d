/*
 * Matches an imported image to a sewer asset by its key, using the GDMS form "number^key", with
 * the asset number before the caret and the asset key after it. Sections are searched first, and
 * nodes only when no section matches. An empty number part matches only assets without a number. A
 * key with no caret is matched on the asset key alone, after a one-time naming warning. One match
 * is returned as is, several give a warning and the first, and none gives null.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.Data.Extensions;
using TORLATIX.ValvaRia.Data.Interfaces;
using TORLATIX.ValvaRia.Database;
using TORLATIX.ValvaRia.DataExchange.Standards.FromShapeFiles.Entities;
using TORLATIX.ValvaRia.DataExchange.Base.Infrastructure;
using TORLATIX.ValvaRia.DataExchange.Standards.Common;
using TORLATIX.ValvaRia.DataExchange.Standards.FromShapeFiles.ImportHandler;
using TORLATIX.ValvaRia.Standards;
using TORLATIX.ValvaRia.Template;
using TORLATIX.ValvaRia.DataExchange.Standards.FromShapeFiles;

namespace TORLATIX.ValvaRia.DataExchange.Standards.GDMS.ImportHandlers
{
    public class GdmsFilesImportImages : FromShapeFilesImportImages
    {
        /// <summary>
        /// Set after the first naming warning, so the warning is logged once per handler instance,
        /// not once per image.
        /// </summary>
        private bool _warningAboutNamingConventionRaised;

        public GdmsFilesImportImages(DataExchangeHandler successor) : base(successor)
        {
        }


        protected override IMainSewerObject GetAssetByKey(string key)
        {
            var item = new List<IMainSewerObject>();

            if (key?.Contains("^") == true)
            {
                // Only the first two parts are used: "12^MH1" gives number "12" and key "MH1",
                // while "^MH1" gives an empty number and takes the branch below.
                var splitArray = key.Split('^');

                var objNumber = splitArray[0];
                var objKey = splitArray[1];

                if (string.IsNullOrWhiteSpace(objNumber))
                {
                    item = _model.Sections
                        .Where(x =>
                            x.OBJ_Key.ToLower() == objKey &&
                            x.OBJ_Number == null)
                        .Cast<IMainSewerObject>()
                        .ToList();

                    if (item.Count == 0)
                    {
                        item = _model.Nodes
                            .Where(x =>
                                x.OBJ_Key.ToLower() == objKey &&
                                x.OBJ_Number == null)
                            .Cast<IMainSewerObject>()
                            .ToList();
                    }
                }
                else
                {
                    // Both stored values are lowercased before comparison; the ?. on OBJ_Number
                    // means assets without a number never match in this branch.
                    item = _model.Sections
                        .Where(x =>
                            x.OBJ_Key.ToLower() == objKey &&
                            x.OBJ_Number?.ToLower() == objNumber)
                        .Cast<IMainSewerObject>()
                        .ToList();

                    if (item.Count == 0)
                    {
                        item = _model.Nodes
                            .Where(x =>
                                x.OBJ_Key.ToLower() == objKey &&
                                x.OBJ_Number?.ToLower() == objNumber)
                            .Cast<IMainSewerObject>()
                            .ToList();
                    }
                }
            }
            else
            {
                // A null key also ends up here, because key?.Contains yields null rather than
                // true.
                LogWarningImageKeyNaming();

                item = _model.Sections
                    .Where(x => x.OBJ_Key.ToLower() == key)
                    .Cast<IMainSewerObject>()
                    .ToList();

                if (item.Count == 0)
                {
                    item = _model.Nodes
                        .Where(x => x.OBJ_Key.ToLower() == key)
                        .Cast<IMainSewerObject>()
                        .ToList();
                }

            }

            if (item.Count == 1)
            {
                return item[0];
            }

            if (item.Count > 1)
            {
                // Several matches are not treated as an error: the image goes to whichever asset
                // the model listed first.
                _context.LogWarning(
                    "More than 1 asset has been found for the image with asset key \"" +
                    key +
                    "\". Attaching image to the first one.");
                return item[0];
            }

            return null;
        }

        private void LogWarningImageKeyNaming()
        {
            if (!_warningAboutNamingConventionRaised)
            {
                _context.LogWarning("For GDMS, image names should start with \"[ASSET_REF]^[SUPP_REF]\"");
                _warningAboutNamingConventionRaised = true;
            }
        }
    }
}
