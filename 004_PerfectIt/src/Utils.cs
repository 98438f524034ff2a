namespace IxvoTro
{
    /// <summary>
    /// Scales pixel values from the 96 DPI design base to the system DPI, which is read once and
    /// cached.
    /// </summary>
    public class Utils
    {
        static int dpi = 0;

        public static int DPI
        {
            get
            {
                // Zero means not yet read.
                if (dpi == 0) dpi = WinAPI.GetSystemDpi();

                return dpi;
            }
        }


        internal static int ScaleInt(int w)
        {
            if (DPI == 96) return w;

            // Math.Round rounds halves to even, so at 120 DPI the value 10 becomes 12.5 and then
            // 12.
            return (int)System.Math.Round(w * (DPI / 96f));
        }

        internal static float ScaleFloat(float w)
        {
            if (DPI == 96) return w;

            return w * (DPI / 96f);
        }
    }
}
