/*
 * Picks one set of three bitmaps based on the screen DPI reported by IxvoTro.Utils.DPI and hands
 * them out through getters. The choice is made once, in the private constructor, when the static
 * Instance is created. The setters are private, so callers can read the images but cannot replace
 * them.
 */
using System.Drawing;

internal sealed class DpiAwareImages
{
    [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    private Image primaryImage;
    [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    private Image secondaryImage;
    [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    private Image tertiaryImage;

    private DpiAwareImages()
    {
        int dpi = IxvoTro.Utils.DPI;
        // The thresholds are tested from highest to lowest, so the first match wins. For example,
        // 144 takes the second branch, 130 the third, and 96 falls to the last.
        if (dpi >= 192)
        {
            SetPrimaryImage(ResourceImages.GetBitmap66());
            SetSecondaryImage(ResourceImages.GetBitmap36());
            SetTertiaryImage(ResourceImages.GetBitmap76());
        }
        else if (dpi >= 144)
        {
            SetPrimaryImage(ResourceImages.GetBitmap65());
            SetSecondaryImage(ResourceImages.GetBitmap35());
            SetTertiaryImage(ResourceImages.GetBitmap75());
        }
        else if (dpi >= 120)
        {
            SetPrimaryImage(ResourceImages.GetBitmap64());
            SetSecondaryImage(ResourceImages.GetBitmap34());
            SetTertiaryImage(ResourceImages.GetBitmap74());
        }
        else
        {
            SetPrimaryImage(ResourceImages.GetBitmap63());
            SetSecondaryImage(ResourceImages.GetBitmap33());
            SetTertiaryImage(ResourceImages.GetBitmap73());
        }
    }

    /// <summary>
    /// Created during static initialization, so the DPI is read at that moment and a later DPI
    /// change does not alter the chosen images.
    /// </summary>
    internal static DpiAwareImages Instance = new DpiAwareImages();

    internal Image GetPrimaryImage()
    {
        return primaryImage;
    }

    private void SetPrimaryImage(Image image)
    {
        primaryImage = image;
    }

    internal Image GetSecondaryImage()
    {
        return secondaryImage;
    }

    private void SetSecondaryImage(Image image)
    {
        secondaryImage = image;
    }

    internal Image GetTertiaryImage()
    {
        return tertiaryImage;
    }

    private void SetTertiaryImage(Image image)
    {
        tertiaryImage = image;
    }
}
