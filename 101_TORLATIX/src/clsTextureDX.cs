/*
 * Holds one cache slot for cls3DDX: a Direct3D texture in the default pool, the bitmap it was
 * built from, and the image index it stands for, where -1 means the slot is free. Changing the
 * index drops the texture. CreateFromBmp copies a bitmap's pixels into a new A8R8G8B8 texture,
 * keeping both the bitmap and the texture locked during the copy.
 */
using System;
using System.Drawing;
using D3D = Microsoft.DirectX.Direct3D;
using D3DX = Microsoft.DirectX.Direct3D;

public class clsTextureDX : IDisposable
{
    #region Private Data

    private D3D.Device m_oDev;
    private D3D.Caps m_oCaps;

    private D3D.Texture m_oTex;
    private Bitmap m_oBmp;
    /// <summary>
    /// -1 marks a free slot; GetCurrentTexture looks for it when placing a new image.
    /// </summary>
    private int m_iSSIndex = -1;

    #endregion

    #region Constructor

    public clsTextureDX(D3D.Device oDev, D3D.Caps oCaps)
    {
        m_oDev = oDev;
        m_oCaps = oCaps;
    }

    #endregion

    #region Public Methods and Properties

    public int SSIndex
    {
        get
        {
            return m_iSSIndex;
        }
        set
        {
            // Assigning a different index, or -1, disposes and clears the texture; assigning the
            // same index keeps it.
            if (value == -1 || value != m_iSSIndex)
            {
                if (m_oTex != null)
                {
                    m_oTex.Dispose();
                    m_oTex = null;
                }
            }
            m_iSSIndex = value;
        }
    }
    public D3D.Texture Tex
    {
        get
        {
            return m_oTex;
        }
    }
    public Bitmap Bmp
    {
        get
        {
            return m_oBmp;
        }
    }
    /// <summary>
    /// Builds a texture unless a live one already exists for this very bitmap instance. Returns
    /// true only when a texture was built, and false both when nothing was done and on failure;
    /// failures are shown in a message box.
    /// </summary>
    public bool CreateFromBmp(Bitmap oBmp)
    {
        if (m_oTex == null || m_oTex.Disposed || oBmp != m_oBmp)
        {
            if (m_oTex != null && !m_oTex.Disposed)
                m_oTex.Dispose();
            m_oBmp = oBmp;
            try
            {
                Rectangle oR = new Rectangle(0, 0, m_oBmp.Width, m_oBmp.Height);
                System.Drawing.Imaging.BitmapData oData = m_oBmp.LockBits(oR, System.Drawing.Imaging.ImageLockMode.ReadOnly,
                    m_oBmp.PixelFormat);
                try
                {
                    m_oTex = new D3D.Texture(m_oDev, m_oBmp.Width, m_oBmp.Height, 1, D3D.Usage.Dynamic, D3D.Format.A8R8G8B8, D3D.Pool.Default);
                }
                catch (Exception e)
                {
                    m_oBmp.UnlockBits(oData);
                    System.Windows.Forms.MessageBox.Show(null, "Exception in clsTextureDX.CreateFromBmp: new D3D.Texture failed." + e.Message, "Error");
                    return false;
                }

                // Bytes per source pixel: 1 selects the palette path, and otherwise the first
                // three bytes of each pixel are copied as they are.
                int iPixelSize = System.Drawing.Image.GetPixelFormatSize(m_oBmp.PixelFormat) / 8;
                int iStartLine = 0;
                int iStartTexture = 0;
                int iPixel, iPixelTex;
                int iHeight = m_oBmp.Height;
                int iWidth = m_oBmp.Width;
                // Source rows advance by the bitmap stride and texture rows by the pitch from
                // LockRectangle, since both may be padded; e.g. a 3 pixel 24-bit row holds 9 bytes
                // but has a stride of 12.
                int iDeltaLine = oData.Stride;
                int iStride = 0;
                int iEntry;
                int iR;
                Microsoft.DirectX.GraphicsStream oGS = null;
                try
                {
                oGS = m_oTex.LockRectangle(0, D3D.LockFlags.None, out iStride);
                unsafe
                {
                    byte* pbyTex = (byte*)oGS.InternalDataPointer;
                    byte* pby1 = (byte*)oData.Scan0.ToPointer();
                    if (iPixelSize == 1)
                    {
                        System.Drawing.Imaging.ColorPalette oPalette = m_oBmp.Palette;
                        for (iR = 0; iR < iHeight; iR++)
                        {
                            iPixel = iStartLine;
                            iPixelTex = iStartTexture;
                            for (int iC = 0; iC < iWidth; iC++)
                            {
                                iEntry = pby1[iPixel];
                                // Each texel gets blue, green and red in that byte order, which is
                                // how A8R8G8B8 lies in memory; the alpha byte is not written.
                                pbyTex[iPixelTex] = oPalette.Entries[iEntry].B;
                                pbyTex[iPixelTex + 1] = oPalette.Entries[iEntry].G;
                                pbyTex[iPixelTex + 2] = oPalette.Entries[iEntry].R;
                                iPixel++;
                                iPixelTex += 4;
                            }
                            iStartLine += iDeltaLine;
                            iStartTexture += iStride;
                        }
                    }
                    else
                    {
                        byte* pby = (byte*)oData.Scan0.ToPointer();
                        for (iR = 0; iR < iHeight; iR++)
                        {
                            iPixel = iStartLine;
                            iPixelTex = iStartTexture;
                            for (int iC = 0; iC < iWidth; iC++)
                            {
                                // GDI+ stores these formats in memory as blue, green, red, so a
                                // straight three-byte copy needs no swap.
                                pbyTex[iPixelTex] = pby[iPixel];
                                pbyTex[iPixelTex + 1] = pby[iPixel + 1];
                                pbyTex[iPixelTex + 2] = pby[iPixel + 2];
                                iPixel += iPixelSize;
                                iPixelTex += 4;
                            }
                            iStartLine += iDeltaLine;
                            iStartTexture += iStride;
                        }
                    }
                }
                }
                finally
                {
                    // Both locks are released on every path.
                    if (oGS != null)
                        m_oTex.UnlockRectangle(0);
                    m_oBmp.UnlockBits(oData);
                }
                return true;
            }
            catch (Exception e)
            {
                System.Windows.Forms.MessageBox.Show(null, "Exception in clsTextureDX.CreateFromBmp: " + e.Message, "Error");
                return false;
            }
        }
        else
        {
            return false;
        }
    }
    /// <summary>
    /// Frees only the texture; the bitmap is left to whoever supplied it.
    /// </summary>
    public void Dispose()
    {
        if (m_oTex != null)
        {
            m_oTex.Dispose();
            m_oTex = null;
        }
    }

    #endregion
}
