/*
 * Holds the display preferences of the 3D view (colours, line weights, transparency percentages,
 * text height, camera size, print DPI and fonts) together with four devDept materials built from
 * them. The parameterless constructor sets built-in defaults, and the copy constructor duplicates
 * another instance with cloned fonts. Load fills every field from the "Preferences" section of a
 * clsConfiguration, falling back either to fixed values or to a second clsPrefs instance key by
 * key, and Save writes the same keys back. Neither constructor builds the materials; Load and Save
 * both rebuild them from the current colours and transparencies, so field edits reach the
 * materials only after one of those calls.
 */
using TORLATIX.Core;
using System;
using System.Drawing;


namespace TORLATIX.AlnoLor
{
    class clsPrefs
    {
        #region --> Field-Variables

        /// <summary>
        /// Colour of matSelectedPipe when the materials are rebuilt.
        /// </summary>
        internal Color colPipeCurrent;
        /// <summary>
        /// Colour of matUnselectedPipe when the materials are rebuilt.
        /// </summary>
        internal Color colPipe;
        /// <summary>
        /// Supplies the RGB of matManhole, whose alpha is replaced by a value derived from
        /// transpManholesPC.
        /// </summary>
        internal Color colManhole;
        /// <summary>
        /// Supplies the RGB of matCrawler, whose alpha is replaced by a value derived from
        /// transpCrawlerPC.
        /// </summary>
        internal Color colCamera;
        internal Color colObsCode;
        internal Color colObsText;
        internal Color colPipeName;
        internal Color colBackTop;
        internal Color colBackBot;
        internal Color colShadowLines;
        internal Color colDXFLines;
        internal Color colMHInfo;
        internal Color colDXFBright;
        internal int weightDXFLines;
        internal int weightShadowLines;
        /// <summary>
        /// A percentage where 0 is opaque and 100 is fully transparent, converted to alpha as 255
        /// minus round(pc/100*255). For example, 50 gives 127.5, which Math.Round rounds to the
        /// even 128, so the alpha is 127. A value outside 0 to 100 gives an alpha outside 0 to 255,
        /// and Color.FromArgb then throws.
        /// </summary>
        internal int transpCrawlerPC;
        /// <summary>
        /// With the default 40, 40/100*255 is 102, so manholes get alpha 153.
        /// </summary>
        internal int transpManholesPC;
        internal double text3DHeight;
        /// <summary>
        /// Both constructors default this to 5, while Load without progPrefs falls back to 3.
        /// </summary>
        internal int camSizeFactor;
        internal bool applyToAll;
        internal int printDPI;
        internal float dxfBrightness;

        /// <summary>
        /// Each instance owns its fonts: the copy constructor and Load clone them from another
        /// instance, so disposing one instance's fonts leaves the other's usable.
        /// </summary>
        internal Font fontObs;
        internal Font fontPipe;
        internal Font fontMH;

        /// <summary>
        /// These stay null until Load or Save runs, because neither constructor assigns them.
        /// </summary>
        internal devDept.Graphics.Material matSelectedPipe;
        internal devDept.Graphics.Material matUnselectedPipe;
        internal devDept.Graphics.Material matManhole;
        internal devDept.Graphics.Material matCrawler;
        #endregion
        #region --> Constructors/Deconstructors

        /// <summary>
        /// These defaults differ from Load's own fallbacks, for example Cyan here against RGB
        /// 70,140,0 for colPipeCurrent. They matter mainly for the fonts, which Load without
        /// progPrefs falls back to.
        /// </summary>
        internal clsPrefs()
        {

            colPipeCurrent = Color.Cyan;
            colPipe = Color.Black;
            colManhole = Color.Black;
            colCamera = Color.Red;
            colObsCode = Color.FromArgb(255, 0, 255, 0);
            colObsText = Color.Yellow;
            colPipeName = Color.Orange;
            colBackTop = Color.FromArgb(200, 200, 255);
            colBackBot = Color.FromArgb(255, 255, 255);
            colShadowLines = Color.Black;
            colDXFLines = Color.Black;
            colMHInfo = Color.Black;
            colDXFBright = Color.DarkGray;

            weightDXFLines = 3;
            weightShadowLines = 2;
            transpCrawlerPC = 50;
            transpManholesPC = 40;
            text3DHeight = 0.2;
            camSizeFactor = 5;
            applyToAll = true;
            printDPI = 600;
            dxfBrightness = 0.9f;

            fontObs = new Font(new FontFamily("Arial"), 10, FontStyle.Bold);
            fontPipe = new Font(new FontFamily("Arial"), 10, FontStyle.Bold);
            fontMH = new Font(new FontFamily("Arial"), 10, FontStyle.Bold);

        }
        /// <summary>
        /// Every field assigned from the defaults is then overwritten from p. p and its three fonts
        /// must not be null, and the materials are not copied, so they stay null until Load or
        /// Save.
        /// </summary>
        internal clsPrefs(clsPrefs p)
        {

            colPipeCurrent = Color.Cyan;
            colPipe = Color.Black;
            colManhole = Color.Black;
            colCamera = Color.Red;
            colObsCode = Color.FromArgb(255, 0, 255, 0);
            colObsText = Color.Yellow;
            colPipeName = Color.Orange;
            colBackTop = Color.FromArgb(200, 200, 255);
            colBackBot = Color.FromArgb(255, 255, 255);
            colShadowLines = Color.Black;
            colDXFLines = Color.Black;

            colMHInfo = Color.Black;
            colDXFBright = Color.DarkGray;

            weightDXFLines = 3;
            weightShadowLines = 2;
            transpCrawlerPC = 50;
            transpManholesPC = 40;
            text3DHeight = 0.2;
            camSizeFactor = 5;
            applyToAll = true;
            printDPI = 600;
            dxfBrightness = 0.9f;

            // Color is a value type, so each assignment copies the colour, and later changes to p
            // do not reach this instance.
            colPipeCurrent = p.colPipeCurrent;
            colPipe = p.colPipe;
            colManhole = p.colManhole;
            colCamera = p.colCamera;
            colObsCode = p.colObsCode;
            colObsText = p.colObsText;
            colPipeName = p.colPipeName;
            colBackTop = p.colBackTop;
            colBackBot = p.colBackBot;
            colShadowLines = p.colShadowLines;
            colDXFLines = p.colDXFLines;
            colMHInfo = p.colMHInfo;
            colDXFBright = p.colDXFBright;

            weightDXFLines = p.weightDXFLines;
            weightShadowLines = p.weightShadowLines;
            transpCrawlerPC = p.transpCrawlerPC;
            transpManholesPC = p.transpManholesPC;

            text3DHeight = p.text3DHeight;
            camSizeFactor = p.camSizeFactor;
            applyToAll = p.applyToAll;
            printDPI = p.printDPI;
            dxfBrightness = p.dxfBrightness;

            // The fonts are cloned rather than shared, so this copy keeps working fonts even if
            // p's are disposed.
            fontObs = (Font)p.fontObs.Clone();
            fontPipe = (Font)p.fontPipe.Clone();
            fontMH = (Font)p.fontMH.Clone();
        }

        /// <summary>
        /// Every field is read from "Preferences", and a missing key takes a fallback. With
        /// progPrefs null the fallbacks are fixed values, except that the fonts fall back to this
        /// instance's current fonts. Otherwise progPrefs supplies each fallback, so any key absent
        /// from config is inherited from progPrefs.
        /// </summary>
        internal void Load(clsConfiguration config, clsPrefs progPrefs)
        {
            if (progPrefs == null)
            {
                // Colours are stored as signed 32-bit ARGB integers, and FromArgb(int) restores
                // the alpha too; for example, Color.Black.ToArgb() is -16777216, which is
                // 0xFF000000.
                colPipeCurrent = Color.FromArgb(config.GetInt("Preferences", "colPipeCurrent", Color.FromArgb(70, 140, 0).ToArgb()));
                colPipe = Color.FromArgb(config.GetInt("Preferences", "colPipe", Color.FromArgb(136, 68, 13).ToArgb()));
                colManhole = Color.FromArgb(config.GetInt("Preferences", "colManhole", Color.Black.ToArgb()));
                colCamera = Color.FromArgb(config.GetInt("Preferences", "colCamera", Color.Red.ToArgb()));
                colObsCode = Color.FromArgb(config.GetInt("Preferences", "colObsCode", Color.Black.ToArgb()));
                colObsText = Color.FromArgb(config.GetInt("Preferences", "colObsText", Color.Red.ToArgb()));
                colPipeName = Color.FromArgb(config.GetInt("Preferences", "colPipeName", Color.Blue.ToArgb()));
                colBackTop = Color.FromArgb(config.GetInt("Preferences", "colBackTop", Color.FromArgb(200, 200, 255).ToArgb()));
                colBackBot = Color.FromArgb(config.GetInt("Preferences", "colBackBot", Color.FromArgb(255, 255, 255).ToArgb()));
                colShadowLines = Color.FromArgb(config.GetInt("Preferences", "colShadowLines", Color.Black.ToArgb()));
                colDXFLines = Color.FromArgb(config.GetInt("Preferences", "colDXFLines", Color.Black.ToArgb()));
                colMHInfo = Color.FromArgb(config.GetInt("Preferences", "colMHInfo", Color.Black.ToArgb()));
                colDXFBright = Color.FromArgb(config.GetInt("Preferences", "colDXFBright", Color.DarkGray.ToArgb()));

                weightDXFLines = config.GetInt("Preferences", "weightDXFLines", 3);
                weightShadowLines = config.GetInt("Preferences", "weightShadowLines", 2);
                transpCrawlerPC = config.GetInt("Preferences", "transpCrawlerPC", 50);
                transpManholesPC = config.GetInt("Preferences", "transpManholesPC", 40);
                text3DHeight = config.GetDouble("Preferences", "text3DHeight", 0.2);
                camSizeFactor = config.GetInt("Preferences", "camSizeFactor", 3);
                applyToAll = config.GetBool("Preferences", "applyToAll", true);
                printDPI = config.GetInt("Preferences", "printDPI", 600);
                dxfBrightness = config.GetFloat("Preferences", "dxfBrightness", 0.9f);

                // Fonts come back through the untyped Get and are cast, so config must hand back a
                // Font object for these keys or the cast throws.
                fontObs = (Font)config.Get("Preferences", "fontObs", fontObs);
                fontPipe = (Font)config.Get("Preferences", "fontPipe", fontPipe);
                fontMH = (Font)config.Get("Preferences", "fontMH", fontMH);
            }
            else
            {
                // The progPrefs branch reads the same keys but converts progPrefs' current values
                // to fallbacks, so progPrefs must already be loaded.
                colPipeCurrent = Color.FromArgb(config.GetInt("Preferences", "colPipeCurrent", progPrefs.colPipeCurrent.ToArgb()));
                colPipe = Color.FromArgb(config.GetInt("Preferences", "colPipe", progPrefs.colPipe.ToArgb()));
                colManhole = Color.FromArgb(config.GetInt("Preferences", "colManhole", progPrefs.colManhole.ToArgb()));
                colCamera = Color.FromArgb(config.GetInt("Preferences", "colCamera", progPrefs.colCamera.ToArgb()));
                colObsCode = Color.FromArgb(config.GetInt("Preferences", "colObsCode", progPrefs.colObsCode.ToArgb()));
                colObsText = Color.FromArgb(config.GetInt("Preferences", "colObsText", progPrefs.colObsText.ToArgb()));
                colPipeName = Color.FromArgb(config.GetInt("Preferences", "colPipeName", progPrefs.colPipeName.ToArgb()));
                colBackTop = Color.FromArgb(config.GetInt("Preferences", "colBackTop", progPrefs.colBackTop.ToArgb()));
                colBackBot = Color.FromArgb(config.GetInt("Preferences", "colBackBot", progPrefs.colBackBot.ToArgb()));
                colShadowLines = Color.FromArgb(config.GetInt("Preferences", "colShadowLines", progPrefs.colShadowLines.ToArgb()));
                colDXFLines = Color.FromArgb(config.GetInt("Preferences", "colDXFLines", progPrefs.colDXFLines.ToArgb()));
                colMHInfo = Color.FromArgb(config.GetInt("Preferences", "colMHInfo", progPrefs.colMHInfo.ToArgb()));
                colDXFBright = Color.FromArgb(config.GetInt("Preferences", "colDXFBright", progPrefs.colDXFBright.ToArgb()));

                weightDXFLines = config.GetInt("Preferences", "weightDXFLines", progPrefs.weightDXFLines);
                weightShadowLines = config.GetInt("Preferences", "weightShadowLines", progPrefs.weightShadowLines);
                transpCrawlerPC = config.GetInt("Preferences", "transpCrawlerPC", progPrefs.transpCrawlerPC);
                transpManholesPC = config.GetInt("Preferences", "transpManholesPC", progPrefs.transpManholesPC);
                text3DHeight = config.GetDouble("Preferences", "text3DHeight", progPrefs.text3DHeight);
                camSizeFactor = config.GetInt("Preferences", "camSizeFactor", progPrefs.camSizeFactor);
                applyToAll = config.GetBool("Preferences", "applyToAll", progPrefs.applyToAll);
                printDPI = config.GetInt("Preferences", "printDPI", progPrefs.printDPI);
                dxfBrightness = config.GetFloat("Preferences", "dxfBrightness", progPrefs.dxfBrightness);
                // The fallback fonts are cloned so this instance never holds the same Font objects
                // as progPrefs.
                fontObs = (Font)config.Get("Preferences", "fontObs", progPrefs.fontObs.Clone());
                fontPipe = (Font)config.Get("Preferences", "fontPipe", progPrefs.fontPipe.Clone());
                fontMH = (Font)config.Get("Preferences", "fontMH", progPrefs.fontMH.Clone());
                
            }
            // The materials are rebuilt from the values just loaded. For example, with
            // transpCrawlerPC 50 and colCamera red, matCrawler gets ARGB 127,255,0,0.
            matSelectedPipe = new devDept.Graphics.Material("MatSelectedPipe", colPipeCurrent);
            matUnselectedPipe = new devDept.Graphics.Material("MatUnselectedPipe", colPipe);
            matManhole = new devDept.Graphics.Material("MatManhole", Color.FromArgb(255 - (int)(Math.Round(transpManholesPC / 100.0 * 255.0)), colManhole));
            matCrawler = new devDept.Graphics.Material("MatCrawler", Color.FromArgb(255 - (int)(Math.Round(transpCrawlerPC / 100.0 * 255.0)), colCamera));


        }
        /// <summary>
        /// Writes every field under the same section and key names that Load reads. Colours are
        /// written as ARGB integers and fonts as Font objects, matching Load's conversions back.
        /// </summary>
        internal void Save(clsConfiguration config)
        {

            config.Set("Preferences", "colPipeCurrent", colPipeCurrent.ToArgb());
            config.Set("Preferences", "colPipe", colPipe.ToArgb());
            config.Set("Preferences", "colManhole", colManhole.ToArgb());
            config.Set("Preferences", "colCamera", colCamera.ToArgb());
            config.Set("Preferences", "colObsCode", colObsCode.ToArgb());
            config.Set("Preferences", "colObsText", colObsText.ToArgb());
            config.Set("Preferences", "colPipeName", colPipeName.ToArgb());
            config.Set("Preferences", "colBackTop", colBackTop.ToArgb());
            config.Set("Preferences", "colBackBot", colBackBot.ToArgb());
            config.Set("Preferences", "colShadowLines", colShadowLines.ToArgb());
            config.Set("Preferences", "colDXFLines", colDXFLines.ToArgb());
            config.Set("Preferences", "colMHInfo", colMHInfo.ToArgb());
            config.Set("Preferences", "colDXFBright", colDXFBright.ToArgb());

            config.Set("Preferences", "weightDXFLines", weightDXFLines);
            config.Set("Preferences", "weightShadowLines", weightShadowLines);
            config.Set("Preferences", "transpCrawlerPC", transpCrawlerPC);
            config.Set("Preferences", "transpManholesPC", transpManholesPC);
            config.Set("Preferences", "text3DHeight", text3DHeight);
            config.Set("Preferences", "camSizeFactor", camSizeFactor);
            config.Set("Preferences", "applyToAll", applyToAll);
            config.Set("Preferences", "printDPI", printDPI);
            config.Set("Preferences", "dxfBrightness", dxfBrightness);

            config.Set("Preferences", "fontObs", fontObs);
            config.Set("Preferences", "fontPipe", fontPipe);
            config.Set("Preferences", "fontMH", fontMH);


            // The materials are rebuilt exactly as in Load, so colours or percentages edited
            // before saving also take effect in the rendering materials.
            matSelectedPipe = new devDept.Graphics.Material("MatSelectedPipe", colPipeCurrent);
            matUnselectedPipe = new devDept.Graphics.Material("MatUnselectedPipe", colPipe);
            matManhole = new devDept.Graphics.Material("MatManhole", Color.FromArgb(255 - (int)(Math.Round(transpManholesPC / 100.0 * 255.0)), colManhole));
            matCrawler = new devDept.Graphics.Material("MatCrawler", Color.FromArgb(255 - (int)(Math.Round(transpCrawlerPC / 100.0 * 255.0)), colCamera));


        }
        #endregion
    }
}
