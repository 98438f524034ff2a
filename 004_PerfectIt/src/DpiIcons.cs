using System;
using System.Drawing;

// the small ribbon icons, each in four sizes (96, 120, 144 and 192 dots per inch); the size is chosen once
// (no icon 4, 9 or 10: nothing shows them)
internal sealed class DpiIcons
{
    private readonly Image[] icons = new Image[12];

    private DpiIcons()
    {
        int dpi = IxvoTro.Utils.DPI;
        int size = dpi >= 192 ? 3 : dpi >= 144 ? 2 : dpi >= 120 ? 1 : 0;
        Func<Bitmap>[][] sets =
        {
            null,
            new Func<Bitmap>[] { ResourceImages.GetBitmap01, ResourceImages.GetBitmap02, ResourceImages.GetBitmap03, ResourceImages.GetBitmap04 },
            new Func<Bitmap>[] { ResourceImages.GetBitmap05, ResourceImages.GetBitmap06, ResourceImages.GetBitmap07, ResourceImages.GetBitmap08 },
            new Func<Bitmap>[] { ResourceImages.GetBitmap09, ResourceImages.GetBitmap10, ResourceImages.GetBitmap23, ResourceImages.GetBitmap24 },
            null,
            new Func<Bitmap>[] { ResourceImages.GetBitmap29, ResourceImages.GetBitmap30, ResourceImages.GetBitmap31, ResourceImages.GetBitmap32 },
            new Func<Bitmap>[] { ResourceImages.GetBitmap37, ResourceImages.GetBitmap38, ResourceImages.GetBitmap39, ResourceImages.GetBitmap40 },
            new Func<Bitmap>[] { ResourceImages.GetBitmap41, ResourceImages.GetBitmap42, ResourceImages.GetBitmap43, ResourceImages.GetBitmap44 },
            new Func<Bitmap>[] { ResourceImages.GetBitmap45, ResourceImages.GetBitmap46, ResourceImages.GetBitmap47, ResourceImages.GetBitmap48 },
            null,
            null,
            new Func<Bitmap>[] { ResourceImages.GetBitmap57, ResourceImages.GetBitmap58, ResourceImages.GetBitmap59, ResourceImages.GetBitmap60 }
        };
        for (int i = 1; i < sets.Length; i++)
            icons[i] = sets[i]?[size]();
    }

    internal static DpiIcons Instance = new DpiIcons();

    internal Image GetIcon1() { return icons[1]; }
    internal Image GetIcon2() { return icons[2]; }
    internal Image GetIcon3() { return icons[3]; }
    internal Image GetIcon5() { return icons[5]; }
    internal Image GetIcon6() { return icons[6]; }
    internal Image GetIcon7() { return icons[7]; }
    internal Image GetIcon8() { return icons[8]; }
    internal Image GetIcon11() { return icons[11]; }
}
