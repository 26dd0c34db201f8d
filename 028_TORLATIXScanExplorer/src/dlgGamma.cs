using System;
using System.Windows.Forms;
using TORLATIX.ScanEx.Base.CS;

    namespace TORLATIX.ScanExplorer
    {
        partial class dlgGamma
        {
            internal frmBase m_oFrm;
            internal float m_fOldExponent;
            internal float m_fOldContrast;

            internal dlgGamma(ref frmBase oFrm) : base()
            {
                InitializeComponent();
                Icon = My.Resources.Resources.ScanEx;
                m_oFrm = oFrm;
                // Captured before any slider moves, because changes apply live while dragging and
                // Cancel must restore these.
                m_fOldExponent = m_oFrm.GammaExp;
                m_fOldContrast = m_oFrm.Contrast;
            }

            protected override void OnLoad(EventArgs e)
            {
                base.OnLoad(e);

                double dblExp;
                double dblCntr;
                
                dblExp = m_oFrm.GammaExp;
                dblCntr = m_oFrm.Contrast;
                
                // StartPosition is Manual: the dialog's bottom lines up with the owner's bottom
                // edge, centered horizontally.
                Top = checked(m_oFrm.Top + m_oFrm.Height - Height);
                Left = checked(m_oFrm.Left + ((m_oFrm.Width / 2) - (Width / 2)));
                // set slider as well as text label to correct values corresponding to exponent
                if (dblExp >= 1d)
                {
                    // Inverse of the scroll mapping for exponents of 1 or more: 1.0 gives 12, 4.0
                    // gives 0. A value outside 0..25 makes the TrackBar throw.
                    gammaSlider.Value = checked((int)Math.Round(4d - ((dblExp / 0.25d) - 12d)));
                }
                else
                {
                    // Below 1 the slider is 4/exp + 8, so 0.5 gives 16 and 1/4.25 gives 25.
                    gammaSlider.Value = checked((int)Math.Round((1d / dblExp) / 0.25d + 8d));
                }

                // The label shows the reciprocal of the exponent, so exponent 4.0 reads 0.25.
                strGammaExp.Text = (1d / dblExp).ToString("0.00");

                // Contrast 1.0..3.0 maps to slider 10..30; any other contrast makes the TrackBar
                // throw.
                contrastSlider.Value = checked((int)Math.Round(dblCntr * 10d));
                lblContrast.Text = dblCntr.ToString("0.0");
               
            }
            // user moved the scroll bar
            private void Gamma_Scroll(object sender, EventArgs e)
            {
                float fExp;
                float fContr;

                // get slider position, corresponding exponent
                if (gammaSlider.Value <= 12)
                {
                    // Positions 12 down to 0 give exponents 1.0 up to 4.0; 8 gives 2.0.
                    fExp = (float)((12 - gammaSlider.Value) * 0.25d + 1d);
                }
                else
                {
                    // Positions above 12 give reciprocals: 16 gives 1/2.0 = 0.5, 25 gives 1/4.25.
                    fExp = (float)(1d / ((gammaSlider.Value - 12) * 0.25d + 1d));
                }

                // set text 
                strGammaExp.Text = (1f / fExp).ToString("0.00");
                fContr = (float)(contrastSlider.Value / 10d);
                lblContrast.Text = fContr.ToString("0.0");

                // apply the Gamma value
                SetGammaContrast(fExp, fContr);
            }
            // user moved the scroll bar
            private void contrast_Scroll(object sender, EventArgs e)
            {
                float fExp;
                float fContr;

                // get slider position, corresponding exponent
                if (gammaSlider.Value <= 12)
                {
                    // Same mapping as Gamma_Scroll, so either slider always applies both values
                    // together.
                    fExp = (float)((12 - gammaSlider.Value) * 0.25d + 1d);
                }
                else
                {
                    fExp = (float)(1d / ((gammaSlider.Value - 12) * 0.25d + 1d));
                }


                // set text 
                strGammaExp.Text = (1f / fExp).ToString("0.00");
                fContr = (float)(contrastSlider.Value / 10d);
                lblContrast.Text = fContr.ToString("0.0");

                // apply the new values
                SetGammaContrast(fExp, fContr);
            }

            private void btnCancel_Click(object sender, EventArgs e)
            {
                // restore previous value
                SetGammaContrast(m_fOldExponent, m_fOldContrast);
                // btnCancel has no DialogResult, so the dialog is closed here after restoring.
                Close();
            }

            /// <summary>
            /// sets new values for gamma exponent and contrast, controls update of thumbnails and 3D view (if open)
            /// </summary>
            /// <param name="gammaExp"></param>
            /// <param name="contrast"></param>
            private void SetGammaContrast(float gammaExp, float contrast)
            {
                // update variables and cached thumbnails
                m_oFrm.GammaExp = gammaExp;
                m_oFrm.Contrast = contrast;

                // Reference checks on the owning window decide which caches and views need
                // refreshing.
                if (m_oFrm == m_oFrm.MyMain)
                {
                    // Update thumbnails in frmOverview resp. CachedThumbnail images
                    m_oFrm.MyMain.ImgCache.Clear();

                    // update images in 3D viewer
                    frm3DGL frm_3D = m_oFrm.MyMain.Frm3DView;

                    if (frm_3D != null && frm_3D.IsOpen)
                    {
                        frm_3D.ReloadTextures();
                        frm_3D.Render();
                    }
                }
                else if (m_oFrm == m_oFrm.MyMain.Frm3DView)
                {
                    // user is in 3DView, update main form as well
                    // Update thumbnails in frmOverview resp. CachedThumbnail images
                    m_oFrm.MyMain.GammaExp = gammaExp;
                    m_oFrm.MyMain.Contrast = contrast;
                    // Clearing ImgCache makes thumbnails rebuild with the new values.
                    m_oFrm.MyMain.ImgCache.Clear();

                    // update images in 3D viewer
                    frm3DGL frm_3D = m_oFrm.MyMain.Frm3DView;
                    // Here the 3D view is the current form, so it is not null.
                    frm_3D.ReloadTextures();
                    frm_3D.Render();
                }
                else if (m_oFrm == m_oFrm.MyMain.FrmOverview)
                {
                    // update curve view if it is open
                    m_oFrm.MyMain.Insp.ReloadThumbnails();
                }

                // if "Set-All" checkbox is checked, also update other views
                if (frmBase.SE.Prefs.bSetBrightnessTogether)
                {
                    // update composite view if open
                    if (m_oFrm.MyMain.FrmPanoramo != null)
                        m_oFrm.MyMain.FrmPanoramo.SetGammaCorr(1f / m_oFrm.GammaExp);

                    // update overview (ribbon view) if open
                    if (m_oFrm != m_oFrm.MyMain.FrmOverview)
                    {
                        // The overview takes the raw exponent; the composite view above takes its
                        // reciprocal, the figure the label shows.
                        m_oFrm.MyMain.FrmOverview.GammaExp = gammaExp;
                        m_oFrm.MyMain.FrmOverview.Contrast = contrast;

                        // update curve view if it is open
                        m_oFrm.MyMain.Insp.ReloadThumbnails();
                    }

                    // update front view if open
                    if (m_oFrm != m_oFrm.MyMain.FrmFront)
                    {
                        m_oFrm.MyMain.FrmFront.GammaExp = gammaExp;
                        m_oFrm.MyMain.FrmFront.Contrast = contrast;
                    }

                    // now sync other frmScanView (and 3D view) if open and not the current form
                    if (m_oFrm != m_oFrm.MyMain & m_oFrm != m_oFrm.MyMain.Frm3DView)
                    {
                        // The main form and 3D view already got the values above when they own the
                        // dialog, so they are pushed here only for other views.
                        m_oFrm.MyMain.GammaExp = gammaExp;
                        m_oFrm.MyMain.Contrast = contrast;
                        m_oFrm.MyMain.ImgCache.Clear();

                        frm3DGL frm_3D = m_oFrm.MyMain.Frm3DView;
                        if (frm_3D != null)
                        {
                            // Values reach the 3D form even when closed; textures reload only
                            // while it is open.
                            frm_3D.GammaExp = gammaExp;
                            frm_3D.Contrast = contrast;

                            if (frm_3D.IsOpen)
                            {
                                frm_3D.ReloadTextures();
                                frm_3D.Render();
                            }
                        }
                    }
                    frmBase.SE.SyncForms(m_oFrm, true, true);
                }
                else
                {
                    // With Set-all off, only the current form is repainted here.
                    m_oFrm.Invalidate();
                }
            }


        }
    }
