/*
 * Delegate type for callbacks that return a Bitmap for an image index.
 */
using System.Drawing;

public delegate Bitmap GetBitmap3DDXEvent(int curImgIndex);
